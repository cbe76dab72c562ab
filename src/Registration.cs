/*
 * Checks the registration form and sends a Registration request with login and password through
 * Clients, showing the message panel with a text when a field is empty or the two passwords
 * differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class Registration : MonoBehaviour
{
    public Clients _Clients;
    public Logins _Logins;

    public GameObject msg;
    public Text _msg;
    public InputField _login;
    public InputField _password;
    public InputField _repassword;
    public GameObject _reg;
    public GameObject _acc;

    public GameObject _slotCreate1;
    public GameObject _slotCreate2;
    public GameObject _slotCreate3;
    public void Reg()
    {
        if (_login.text == string.Empty || _password.text == string.Empty || _repassword.text == string.Empty)
        {
            msg.gameObject.SetActive(true);
            _msg.text = "Заполните все поля!";
        }
        else
        {
            if(_password.text == _repassword.text)
            {
                // Copies the credentials into the Logins form before sending, so that form holds
                // the same login and password.
                _Logins._login.text = _login.text;
                _Logins._password.text = _password.text;
                // Message format is Registration|login|password; the repeated password is only
                // compared locally.
                this._Clients.Send("Registration|"+_login.text + "|"+_password.text);
            }
            else
            {
                msg.gameObject.SetActive(true);
                _msg.text = "Пароли не совпали!";
            }
        }
    }
    public void _MSG()
    {
        // Only shows the panel; the text stays as last set.
        msg.gameObject.SetActive(true);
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
