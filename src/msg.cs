/*
 * Drives a per-player UI card with three actions: a toggle button that opens or closes a panel, a
 * send button that shows a message dialog, and a party button that sends a group invite through
 * the client connection. Awake finds the PlayerClient by tag only when the inspector left it
 * empty. Start looks up scene objects by name and wires the button listeners, so those objects
 * must exist when Start runs. Update shows, each frame, one of three images chosen by userGrup.
 * smo holds whether the panel is open and is shared by test and test2.
 */
using UnityEngine;
using UnityEngine.UI;

public class msg : MonoBehaviour {
    public PlayerClient _managerClient;
    public string _name, _login;
    public Text username;
    public Text Msg;
    public int userGrup;
    public GameObject ug0;
    public GameObject ug1;
    public GameObject ug2;

    public GameObject menu;
    public GameObject opend;

    public GameObject _send;
    public GameObject _pati;
    public bool smo;

    public GameObject _sms;
    public GameObject _smsNide;
    public GameObject _smsNide2;
    public GameObject texts;

    void Awake() {
        if(_managerClient == null) {
            _managerClient = GameObject.FindGameObjectWithTag("ManagerClient").GetComponent<PlayerClient>();
        }
    }

    void Start() {
        opend.SetActive(false);
        var menus = GameObject.Find("меню_онлайн");
        // Keeps the inspector reference when no object with this name is found.
        if (menus != null) menu = menus;
        menu.SetActive(false);
        // The menu button itself becomes the toggle for the opend panel.
        menu.GetComponent<Button>().onClick.AddListener(() => { test2(); });

        _send.GetComponent<Button>().onClick.AddListener(() => { sms(); });
        // These lookups overwrite any inspector values and give null if no object has the name.
        _smsNide = GameObject.Find("send_nide");
        _smsNide2 = GameObject.Find("nide");
        texts = GameObject.Find("send_text");

        // The dialog stays hidden until sms() shows it.
        _sms.SetActive(false);

        _pati.GetComponent<Button>().onClick.AddListener(() => { send_pati(); });
    }

    public void sms() // сообщение картошка
    {
        _sms.SetActive(true);
        // Clearing before adding stops repeated openings from stacking handlers, so one click
        // sends one message.
        _smsNide2.GetComponent<Button>().onClick.RemoveAllListeners();
        _smsNide2.GetComponent<Button>().onClick.AddListener(() => { smsf(); }); // крестик
        _smsNide.GetComponent<Button>().onClick.RemoveAllListeners();
        _smsNide.GetComponent<Button>().onClick.AddListener(() => { send_sms(); }); // отправка
    }

    public void smsf() // отмена сообщения картошки
    {
        _sms.SetActive(false);
    }

    /// <summary>
    /// Sends a "mail" command with _name and the text from send_text, then hides the dialog; the ""
    /// + turns a null text into an empty string.
    /// </summary>
    public void send_sms() // отправка сообщения
    {
        //    мы в игре          /   отправляет        / кому    / сообщение
        _managerClient._connect.Send("mail", _name, "" + texts.GetComponent<Text>().text); _sms.SetActive(false);
    }

    /// <summary>
    /// Sends "Invite_to_Group" with _login, _name and the local player's nickname.
    /// </summary>
    public void send_pati() // отправление приглоса группу
    {
        //            мы в игре        /  отправляет  /    кому
        _managerClient._connect.Send("Invite_to_Group", _login, _name, _managerClient._Info_.UserNikName);
    }

    /* ------------------ группа --------------- */
    public void test() //Картошка меню игрока не в группы
    {   
        // Resetting smo means the next test2 call opens the panel.
        smo = false;
        if(menu)
        {
            menu.SetActive(true);
            var menus = GameObject.Find("меню_онлайн");
            if (menu)
            {
                menus.SetActive(false);
                if (menu)
                {
                    menu.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Each click flips the panel: the first click shows opend, the second hides it.
    /// </summary>
    public void test2() // Картошку кликнули первый раз
    {
        if (!smo)
        {
            Debug.Log("test");
            opend.SetActive(true);
            smo = true;
        }
        else if (smo)
        {
            opend.SetActive(false);
            smo = false;
            Debug.Log("test2");
        }
    }
    /// <summary>
    /// Only the values 0, 1 and 2 change the images; for example, 1 enables ug1 and disables ug0
    /// and ug2, while any other value leaves the images as they were.
    /// </summary>
    public void Update() {
        /* ----------- ГРУППЫ УВЕДОМЛЕНИЯ ------------ */
        if (userGrup == 0)
        {
            ug0.GetComponent<Image>().enabled = true;
            ug1.GetComponent<Image>().enabled = false;
            ug2.GetComponent<Image>().enabled = false;
        }
        if (userGrup == 1)
        {
            ug1.GetComponent<Image>().enabled = true;
            ug0.GetComponent<Image>().enabled = false;
            ug2.GetComponent<Image>().enabled = false;
        }
        if (userGrup == 2)
        {
            ug2.GetComponent<Image>().enabled = true;
            ug1.GetComponent<Image>().enabled = false;
            ug0.GetComponent<Image>().enabled = false;
        }
        /* ---------- ГРУППЫ УВЕДОМЛЕНИЯ ------------ */
    }

}
