/*
 * Validates the menu's change-password form, requiring all four fields and matching new passwords,
 * then sends edit_pass_menu with login, old and new password; failures show a text on the Errors
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class editpasword : MonoBehaviour
{
    public Clients _Clients;
    public GameObject Errors;
    public Text error;
    public InputField login, pass, newpass, renewpass;

    public void editpas()
    {
        if (login.text == string.Empty || pass.text == string.Empty || newpass.text == string.Empty || renewpass.text == string.Empty)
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
                // Format edit_pass_menu|login|old|new; renewpass is only compared locally.
                _Clients.Send("edit_pass_menu|"+login.text+"|"+pass.text+"|"+newpass.text);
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
