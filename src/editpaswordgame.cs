/*
 * In-game password change without a login field: after checking that all three fields are filled
 * and the new passwords match, it sends edit_pass_game|old|new; otherwise it shows a text on the
 * Errors panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class editpaswordgame : MonoBehaviour
{
    public Clients _Clients;
    public GameObject Errors;
    public Text error;
    public InputField pass, newpass, renewpass;

    public void editpas()
    {
        if (pass.text == string.Empty || newpass.text == string.Empty || renewpass.text == string.Empty)
        {
            Errors.gameObject.SetActive(true);
            error.text = "Заполните все поля!";
        }
        else {
            if (newpass.text != renewpass.text)
            {
                Errors.gameObject.SetActive(true);
                error.text = "Новый пароль не совпал!";
            }
            else
            {
                // renewpass is only compared locally and is not sent.
                _Clients.Send("edit_pass_game|"+pass.text+"|"+newpass.text);
            }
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
