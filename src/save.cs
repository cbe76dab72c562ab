/*
 * Restores the login, the password and a toggle state from ES2 keys at start, then writes them
 * back on every frame according to SavePass.
 */
using UnityEngine;
using UnityEngine.UI;

public class save : MonoBehaviour
{
    public InputField Login, Password;
    public string pd;
    public bool SavePass;
    public Toggle tg;
    void Start()
    {
        lll();
    }
    /// <summary>
    /// Flips SavePass, which decides in Update whether the password entry is kept.
    /// </summary>
    public void Toggles()
    {
        if (SavePass == true)
        {
            SavePass = false;
        }
        else
        {
            SavePass = true;
        }
    }
    public void lll()
    {
        if (ES2.Exists("tg.isOn"))
        {
            this.tg.isOn = ES2.Load<bool>("tg.isOn");
        }
        if (ES2.Exists("Login.dat"))
        {
            this.Login.text = ES2.Load<string>("Login.dat");
        }
        if (ES2.Exists("Password.dat"))
        {
            this.Password.text = ES2.Load<string>("Password.dat");
        }
    }
    public  void Update()
    {
        if (SavePass == true)
        {
            ES2.Save<bool>(this.tg.isOn, "tg.isOn");
            ES2.Save<string>(this.Login.text, "Login.dat");
            ES2.Save<string>(this.Password.text, "Password.dat");
        }
        else if (SavePass == false)
        {
            // Without SavePass, the stored password is overwritten with an empty string each
            // frame, while the stored login stays as it was.
            ES2.Save<bool>(this.tg.isOn, "tg.isOn");
            ES2.Save<string>(this.pd = string.Empty, "Password.dat");
        }
    }
}
