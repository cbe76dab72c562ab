/*
 * Drives the login screen. Login checks that both fields are filled, shows the loading overlay and
 * sends the credentials through _Clients. The other public methods hide that overlay again and
 * switch panels: acctrue goes from the login panel to the account panel, and Slot1 to Slot3 each
 * swap a slot's create panel for its select panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logins : MonoBehaviour
{
    public Clients _Clients;
    public GameObject msg;
    public Text _msg;
    public InputField _login;
    public InputField _password;
    public Text error_msg;
    public GameObject _log;
    public GameObject _acc;
    public GameObject _slotCreate1;
    public GameObject _slotCreate2;
    public GameObject _slotCreate3;
    public GameObject _slotSel1;
    public GameObject _slotSel2;
    public GameObject _slotSel3;
    public string[] players;
    public void Login()
    {
        // An empty login or password only shows the message panel; nothing is sent.
        if (_login.text == string.Empty || _password.text == string.Empty)
        {
            msg.gameObject.SetActive(true);
            _msg.text = "Заполните все поля!";
        }
        else
        {
            _Clients.loading.SetActive(true);
            // Fields are joined with '|' in the order login, then password.
            _Clients.Send("Logins|" + _login.text + "|" + _password.text);
        }
    }

    public void acctrue()
    {
        _Clients.loading.SetActive(false);
        _acc.gameObject.SetActive(true);
        _log.gameObject.SetActive(false);
    }
    public void Slot1()
    {
        _Clients.loading.SetActive(false);
        _slotSel1.gameObject.SetActive(true);
        _slotCreate1.gameObject.SetActive(false);
    }

    public void Slot2()
    {
        _Clients.loading.SetActive(false);
        _slotSel2.gameObject.SetActive(true);
        _slotCreate2.gameObject.SetActive(false);
    }

    public void Slot3()
    {
        _Clients.loading.SetActive(false);
        _slotSel3.gameObject.SetActive(true);
        _slotCreate3.gameObject.SetActive(false);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
