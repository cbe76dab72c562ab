/*
 * One saved-profile button: ok copies its login and stored password into the login inputs found by
 * object name, closes the Login profil panel and has SaveProfil store this entry as the one to
 * play. It uses id+1 as the 1-based number that SaveProfil.Start compares against.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveProfilObj : MonoBehaviour
{
    public SaveProfil _SaveProfil;
    public InputField _login, _password;
    public Text login;
    public string pass;
    public int id;

    public void ok()
    {
        // Set before playid, which writes this value to the file.
        _SaveProfil._id = id+1;
        GameObject.Find("InputField_Login_").GetComponent<InputField>().text = login.text;
        GameObject.Find("InputField_Password_").GetComponent<InputField>().text = pass;
        GameObject.Find("Login profil").GetComponent<CanvasGroupActivator>().Deactivate();
        _SaveProfil.playid();
    }

    void Awake()
    {
        if (_SaveProfil == null)
        {
            // Found by object name when not assigned in the Inspector, since these buttons are
            // instantiated at runtime.
            _SaveProfil = GameObject.Find("SaveProfil").GetComponent<SaveProfil>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
