/*
 * Runs the whole game client as one Unity component. It connects through PlayerIO, joins a room
 * and subscribes a handler that only queues incoming messages; Update then drains that queue once
 * per frame and dispatches on each message's Type string. Those cases update the local player
 * record (_Info_), the list of known players, the farm component, inventory slots, chat, mail and
 * online-list rows, and spawn or move player objects. The public methods are UI button targets
 * that switch entries of _objectPanel on and off or send a request whose reply comes back through
 * the same queue. Every method that calls Send depends on _connect, which stays null until the
 * room-join callback has run.
 */
using System;
using UnityEngine;
using PlayerIOClient;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Single MonoBehaviour that owns the connection, the message queue, the local player state and
/// nearly all UI references; most arrays are filled in the Inspector and indexed by fixed positions
/// in the code below, so reordering them in the scene changes which object each case touches.
/// </summary>
[SerializeField]
public class PlayerClient : MonoBehaviour
{
    /// <summary>
    /// Forms and the farm component that receive server replies directly: the two error texts are
    /// overwritten by "setEmailRef" and "editpasref", and the farm fields are written by the farm
    /// message cases.
    /// </summary>
    public emailedit _emailedit;
    public editpasword _editpasword;
    public ferma _fermaOnline;

    /// <summary>
    /// Generic popup, shown with its text by "messagetext" and "DisconnectToServer".
    /// </summary>
    [Header("окно сообщений")]
    public GameObject mes;
    public Text textmes;

    /// <summary>
    /// chat_panel entries 0 and 1 receive public chat rows, and entries 2 and 3 receive private
    /// chat rows; chat_sms[0] is the visible row prefab carrying a chats component and chat_sms[1]
    /// is a second prefab instantiated alongside it and then deactivated.
    /// </summary>
    [Header("чат")]
    public GameObject[] chat_panel;
    public GameObject[] chat_sms;

    public string chatls;
    public GameObject _mails;

    public InputField InputFiledLs;
    /// <summary>
    /// Running text log of public chat; every "Chat" message appends one "nick: text." line and
    /// nothing in this class trims it.
    /// </summary>
    public TextMeshProUGUI minichat;

    /// <summary>
    /// panelimage shows the portrait chosen at Login from _pimage. _StatusText needs at least 18
    /// entries (indices 0 to 17): Login fills all of them, while Update rewrites 5, 6 and 8 to 17
    /// from _Info_ every frame.
    /// </summary>
    [Header("Персонаж")]
    public GameObject panelimage;
    public Text[] _StatusText;
    /// <summary>
    /// Holds whichever player GameObject was last spawned as the local player or last named in a
    /// "Move" message; Sjostik and Stouch act on it and fail while it is unset.
    /// </summary>
    public GameObject Test;
    /// <summary>
    /// Group UI: _GroupObj uses indices 0, 1, 6 and 7, and _GroupText uses 0 to 4, written by
    /// "Load_Group" and "Invite_to_Group".
    /// </summary>
    [Header("Отображение группи")]
    public GameObject[] _GroupObj;
    public Text[] _GroupText;

    [Header("Выбор персонажа")]
    public Text nik;
    public Image _id2_SelectionImage;
    public Image _id2_SelectionImage2;
    public Image _id2_SelectionImage3;
    public Image _id3_SelectionImage;
    public Image _id3_SelectionImage2;
    public Image _id3_SelectionImage3;

    [Header("Загрузка персонажа")]
    public Image _id3_SelectionImageS;

    /// <summary>
    /// Warning object shown or hidden by the "falsemail" and "truemail" replies.
    /// </summary>
    [Header("---")]
    public GameObject FalseMail;
    public GameObject slo;
    /// <summary>
    /// Battle component that receives mob id and hit points from the "artifact_pvp" cases and is
    /// told when a battle is won.
    /// </summary>
    public newtest _boj;

    /// <summary>
    /// Set in JoinRoom from the PlayerIO Connect callback.
    /// </summary>
    private Client _client;
    public inventorye _Inv;
    /// <summary>
    /// Room connection, assigned only inside the CreateJoinRoom success callback; until then every
    /// Send in this class would throw.
    /// </summary>
    [HideInInspector]
    public Connection _connect;
    public Toggle men;
    public Toggle women;
    /// <summary>
    /// infMesg is a status string copied into _infMesg every frame; it is set by the connect steps
    /// and by "ErrorMsg" and "ServerMsg". _infMesgReg shows registration checks and "MesgReg"
    /// replies, and _infMesgLogin shows "MesgLogin" replies.
    /// </summary>
    public string infMesg;
    public Text _infMesg, _infMesgReg, _infMesgLogin;
    /// <summary>
    /// _loadmob needs four entries, written by "loadmob".
    /// </summary>
    public Text[] _loadmob, _winBoj;

    /// <summary>
    /// Parents and prefabs for the online list. Login and OldLogin each instantiate one row
    /// (userObj under userPObj) together with a menu, submenu, second submenu, message panel, send
    /// button and party button, and store these on the row's msg component.
    /// </summary>
    [Header("онлайн")]
    public GameObject userPObj;
    public GameObject userObj;
    public GameObject menuOnline;
    public GameObject panelOnline;
    public GameObject podmenuOnline;
    public GameObject podmenuOnline2;
    public GameObject panelSend;
    public GameObject vpanelSend;
    public GameObject send;
    public GameObject pati;

    /// <summary>
    /// Parents and prefabs for mail. Each "loadmail" message builds one row with its menu, submenu,
    /// open button, message panel and reply panel.
    /// </summary>
    [Header("почто")]
    public GameObject mailPObj;
    public GameObject mailObj;
    public GameObject menuMail;
    public GameObject panelMail;
    public GameObject podmenuMail;
    public GameObject panelSMS;
    public GameObject open;
    public GameObject SMS;
    public GameObject panelOtvet;

    [Header("инвентарь")]
    public List<Sprite> itemsico = new List<Sprite>();
    /// <summary>
    /// Equipped slots (Playerslot) and bag slots (slot), indexed directly by the slot number in
    /// "Inventoryp" and "Inventoryc"; each element needs an artinventory component.
    /// </summary>
    public List<GameObject> Playerslot = new List<GameObject>();
    public List<GameObject> slot = new List<GameObject>();

    /// <summary>
    /// Portrait sprites. For sex 0 the hairstyle value is used as the index directly; for sex 1,
    /// hairstyles 1, 2 and 3 map to entries 3, 4 and 5.
    /// </summary>
    public List<Sprite> _pimage = new List<Sprite>();
    public List<Sprite> _id1_ItemList = new List<Sprite>();
    public List<Sprite> _id1_ItemList1 = new List<Sprite>();
    public List<Sprite> _id2_ItemList = new List<Sprite>();
    public List<Sprite> _id3_ItemList = new List<Sprite>();

    /// <summary>
    /// _listInputFiled uses index 2 (name), 5 and 6 (password and confirmation) in Registration,
    /// and index 8 for public chat. _objectPanel must hold at least 23 entries, since index 22 is
    /// used.
    /// </summary>
    public InputField[] _listInputMail;
    public InputField[] _listInputFiled;
    public GameObject[] _objectPanel;

    /// <summary>
    /// Tavern UI: _tavernaPanel uses 0 to 3, where 3 is the result window. In _tavernaObjectUi,
    /// even indices 0 to 10 are item panels and odd indices 1 to 11 are their detail panels.
    /// _tavernaText[0] shows the server's result and _tavernaText[1] shows HP.
    /// </summary>
    [Header("Таверна")]
    public GameObject[] _tavernaPanel;
    public GameObject[] _tavernaObjectUi;
    public Text[] _tavernaText;

    /// <summary>
    /// _objectUi[0] and [2] are opened by p1 and p2, and [1] and [3] are toggled by p1a and p2a.
    /// _playersObj[0] is the player prefab, and [2] is activated once the local player spawns.
    /// </summary>
    [Space(10)]
    public GameObject[] _objectUi;
    public GameObject[] _smots;

    public GameObject[] _playersObj;
    public GameObject msgsObj, msgObj;

    public int minShmot;
    public Text curShmot;
    /// <summary>
    /// Message queue: filled by _connect_OnMessage, then read and cleared by Update, so each
    /// message is handled exactly once on the frame after it arrives.
    /// </summary>
    private List<Message> _ms = new List<Message>();
    public int maxShmot = 20;
    public GameObject InventoryPanel, InventoryShmot;
    public GameObject menuPanel, menuShmot, menuSell, menuSell2, menuSellText, sell;
    /// <summary>
    /// Local player's record. Login fills it, several cases update parts of it, and Update redraws
    /// the bars and status texts from it every frame.
    /// </summary>
    public UserInfo _Info_ = new UserInfo();
    /// <summary>
    /// Known players. Login adds the local record itself, so later changes to _Info_ are seen
    /// through this list too. OldLogin adds one entry per other player; Spawn looks entries up by
    /// UserID and Disconnect removes them by nick.
    /// </summary>
    public List<UserInfo> _players = new List<UserInfo>();
    public string ChatString = string.Empty;
    public smot _smot;

    /// <summary>
    /// TimerDown counts down to zero in Update. While it is zero and itime is true, Update logs
    /// every frame; Start and Login set itime to false.
    /// </summary>
    public float Timer;
    public float TimerDown;
    public bool itime;
    public Text fps;

    /// <summary>
    /// Filled every frame in Update from the system clock.
    /// </summary>
    public Text time;
    public string actualTime;
    public string date;
    public Text _registrationTime;
    public Text _registrationDate;

    public Text _lvl;
    public Text _userGrup;
    public Text _damage;
    public Text[] xy;
    public float t;

    public Image BarRed;
    public Image BarRedProfil;
    public Image ManaBar;
    public Image ManaBarProfil;
    public Image BarExp;
    public Text Health;
    public Text cExp;
    public Text _Money;
    public Text _Money2;
    public Text _Money3;

    /// <summary>
    /// _ver is this client's build number and _vers the server's, received in "Version". "Text"
    /// opens the update panel when _ver is less than _vers; for example, 3 against 4 shows it. _url
    /// also comes from "Text".
    /// </summary>
    public Text _Version;
    public Text _Text;
    public int _ver = 3;
    public int _vers;
    public string _url;

    /// <summary>
    /// Last sets of mail objects found by tag in loadmail(), kept only until they are destroyed
    /// there.
    /// </summary>
    public GameObject[] respawns;
    public GameObject[] respawns1;
    /// <summary>
    /// Toggle flags for the six tavern detail panels (t1 to t6) and for _objectUi[1] and [3] (p1e
    /// and p2e); each flag records whether its panel is currently shown.
    /// </summary>
    public bool t1;
    public bool t2;
    public bool t3;
    public bool t4;
    public bool t5;
    public bool t6;
    public bool p1e = false;
    public bool smot1;
    public bool p2e = false;
    public bool smot2;

    /// <summary>
    /// Connecting is asynchronous, so the lines after ConnectServer run before any callback.
    /// </summary>
    void Start()
    {
        ConnectServer();
        itime = false;
        _objectPanel[3].SetActive(true);
    }

    /// <summary>
    /// Runs from PlayerIO's message dispatch and only appends to the queue; any exception from the
    /// add is swallowed, so a failure drops that message without a sign.
    /// </summary>
    private void _connect_OnMessage(object sender, Message e)
    {
        try
        {
            _ms.Add(e);
        }
        catch { }
    }

    /// <summary>
    /// Opens the link received in the last "Text" message.
    /// </summary>
    public void clientDownload()
    {
        Application.OpenURL(_url);
    }

    /// <summary>
    /// Per-frame loop. It counts timers down, updates the clock and FPS, eases the bars, redraws
    /// stats from _Info_, handles Escape, and then dispatches every queued message before clearing
    /// the queue.
    /// </summary>
    public void Update()
    {
        // Clamps the countdown at zero. For example, TimerDown 0.01 minus a deltaTime of 0.016
        // gives -0.006, which the next line resets to 0.
        if (TimerDown > 0) { TimerDown -= Time.deltaTime; }
        if (TimerDown < 0) { TimerDown = 0; }
        if (TimerDown == 0 && itime == true)
        {
            Debug.Log("login");
        }
        // "hh" is the 12-hour hour with no AM/PM marker, so 15:04:05 shows as 03:04:05.
        actualTime = DateTime.Now.ToString("hh:mm:ss");
        date = DateTime.Now.ToString("MM/dd/yyyy");
        time.text = actualTime;
        // Instantaneous rate from a single frame; a deltaTime of 0.02 s shows "fps 50".
        float FPSg = 1.0f / Time.deltaTime;
        fps.text = "fps " + FPSg;
        // Each bar moves a fraction of the way toward current/(max + 0.1) per frame. The 0.1 keeps
        // a zero maximum from dividing by zero, and the float addend makes the division floating
        // point. For example, CurExp 50 and MaxExp 100 give a target of about 0.4995; at deltaTime
        // 0.016 the fraction is 0.032, so about 3.2% of the remaining gap closes each frame.
        if (BarExp != null) { BarExp.fillAmount = Mathf.Lerp(BarExp.fillAmount, _Info_.CurExp / ((_Info_.MaxExp) + 0.1f), Time.deltaTime * 2); }
        if (BarRed != null) { BarRed.fillAmount = Mathf.Lerp(BarRed.fillAmount, _Info_.CurHp / ((_Info_.MaxHp) + 0.1f), Time.deltaTime * 2); }
        if (BarRedProfil != null) { BarRedProfil.fillAmount = Mathf.Lerp(BarRedProfil.fillAmount, _Info_.CurHp / ((_Info_.MaxHp) + 0.1f), Time.deltaTime * 2); }
        if (ManaBar != null) { ManaBar.fillAmount = Mathf.Lerp(ManaBar.fillAmount, _Info_.CurMp / ((_Info_.MaxMp) + 0.1f), Time.deltaTime * 2); }
        if (ManaBarProfil != null) { ManaBarProfil.fillAmount = Mathf.Lerp(ManaBarProfil.fillAmount, _Info_.CurMp / ((_Info_.MaxMp) + 0.1f), Time.deltaTime * 2); }
        // These texts are overwritten every frame, so values written to the same indices
        // elsewhere, as Login does, last only until the next Update.
        _StatusText[5].text = _Info_.CurExp.ToString();
        _StatusText[6].text = _Info_.MaxExp.ToString();
        _StatusText[8].text = _Info_.CurHp.ToString() + "/" + _Info_.MaxHp.ToString();
        _StatusText[9].text = _Info_.CurMp.ToString() + "/" + _Info_.MaxMp.ToString();
        _lvl.text = _Info_.CurLevel.ToString();
        _damage.text = _Info_.Damage.ToString();
        _StatusText[10].text = _Info_.Forse.ToString();
        _StatusText[11].text = _Info_.Magic.ToString();
        _StatusText[12].text = _Info_.Buff.ToString();
        _StatusText[13].text = _Info_.Lov.ToString();
        _StatusText[14].text = _Info_.Pdef.ToString();
        _StatusText[15].text = _Info_.Mdef.ToString();
        _StatusText[16].text = _Info_.MaxHp.ToString();
        _StatusText[17].text = _Info_.MaxMp.ToString();

        // Escape only opens panel 4; nothing here closes it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _objectPanel[4].SetActive(true);
        }
        _infMesg.text = infMesg;
        if (infMesg.Length > 0)
        {
            float T = 5;
            T = T - Time.deltaTime;
            if (T <= 0)
            {
                infMesg = string.Empty;
            }
        }
        // Dispatch on the message type. Argument positions are fixed by the server's layout, types
        // not listed fall through untouched, and a wrong index or type in any case throws out of
        // Update before the queue is cleared.
        foreach (var m in _ms)
        {
            switch (m.Type)
            {
                // Farm experience, next-level experience and farm level, in that order.
                case "ferma_exp_system":
                    _fermaOnline.exp = m.GetInt(0);
                    _fermaOnline._exp = m.GetInt(1);
                    _fermaOnline.lvl = m.GetInt(2);
                    break;

                // Growth refresh for 16 farm plots, three values per plot: growth status at 3k,
                // ready flag at 3k+1 and plant status at 3k+2. For example, plot 5 reads 15, 16
                // and 17. A true flag makes the plot's crop visible; a false flag does not hide it
                // again here.
                case "fermaDone":
                    _fermaOnline.growthStatusN[0] = m.GetInt(0);
                    _fermaOnline.plantsStatusSlotTrue[0] = m.GetBoolean(1);
                    _fermaOnline.plantsStatusN[0] = m.GetInt(2);
                    if (m.GetBoolean(1) == true) { _fermaOnline.plantsSlotN[0].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[1] = m.GetInt(3);
                    _fermaOnline.plantsStatusSlotTrue[1] = m.GetBoolean(4);
                    _fermaOnline.plantsStatusN[1] = m.GetInt(5);
                    if (m.GetBoolean(4) == true) { _fermaOnline.plantsSlotN[1].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[2] = m.GetInt(6);
                    _fermaOnline.plantsStatusSlotTrue[2] = m.GetBoolean(7);
                    _fermaOnline.plantsStatusN[2] = m.GetInt(8);
                    if (m.GetBoolean(7) == true) { _fermaOnline.plantsSlotN[2].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[3] = m.GetInt(9);
                    _fermaOnline.plantsStatusSlotTrue[3] = m.GetBoolean(10);
                    _fermaOnline.plantsStatusN[3] = m.GetInt(11);
                    if (m.GetBoolean(10) == true) { _fermaOnline.plantsSlotN[3].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[4] = m.GetInt(12);
                    _fermaOnline.plantsStatusSlotTrue[4] = m.GetBoolean(13);
                    _fermaOnline.plantsStatusN[4] = m.GetInt(14);
                    if (m.GetBoolean(13) == true) { _fermaOnline.plantsSlotN[4].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[5] = m.GetInt(15);
                    _fermaOnline.plantsStatusSlotTrue[5] = m.GetBoolean(16);
                    _fermaOnline.plantsStatusN[5] = m.GetInt(17);
                    if (m.GetBoolean(16) == true) { _fermaOnline.plantsSlotN[5].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[6] = m.GetInt(18);
                    _fermaOnline.plantsStatusSlotTrue[6] = m.GetBoolean(19);
                    _fermaOnline.plantsStatusN[6] = m.GetInt(20);
                    if (m.GetBoolean(19) == true) { _fermaOnline.plantsSlotN[6].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[7] = m.GetInt(21);
                    _fermaOnline.plantsStatusSlotTrue[7] = m.GetBoolean(22);
                    _fermaOnline.plantsStatusN[7] = m.GetInt(23);
                    if (m.GetBoolean(22) == true) { _fermaOnline.plantsSlotN[7].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[8] = m.GetInt(24);
                    _fermaOnline.plantsStatusSlotTrue[8] = m.GetBoolean(25);
                    _fermaOnline.plantsStatusN[8] = m.GetInt(26);
                    if (m.GetBoolean(25) == true) { _fermaOnline.plantsSlotN[8].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[9] = m.GetInt(27);
                    _fermaOnline.plantsStatusSlotTrue[9] = m.GetBoolean(28);
                    _fermaOnline.plantsStatusN[9] = m.GetInt(29);
                    if (m.GetBoolean(28) == true) { _fermaOnline.plantsSlotN[9].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[10] = m.GetInt(30);
                    _fermaOnline.plantsStatusSlotTrue[10] = m.GetBoolean(31);
                    _fermaOnline.plantsStatusN[10] = m.GetInt(32);
                    if (m.GetBoolean(31) == true) { _fermaOnline.plantsSlotN[10].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[11] = m.GetInt(33);
                    _fermaOnline.plantsStatusSlotTrue[11] = m.GetBoolean(34);
                    _fermaOnline.plantsStatusN[11] = m.GetInt(35);
                    if (m.GetBoolean(34) == true) { _fermaOnline.plantsSlotN[11].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[12] = m.GetInt(36);
                    _fermaOnline.plantsStatusSlotTrue[12] = m.GetBoolean(37);
                    _fermaOnline.plantsStatusN[12] = m.GetInt(38);
                    if (m.GetBoolean(37) == true) { _fermaOnline.plantsSlotN[12].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[13] = m.GetInt(39);
                    _fermaOnline.plantsStatusSlotTrue[13] = m.GetBoolean(40);
                    _fermaOnline.plantsStatusN[13] = m.GetInt(41);
                    if (m.GetBoolean(40) == true) { _fermaOnline.plantsSlotN[13].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[14] = m.GetInt(42);
                    _fermaOnline.plantsStatusSlotTrue[14] = m.GetBoolean(43);
                    _fermaOnline.plantsStatusN[14] = m.GetInt(44);
                    if (m.GetBoolean(43) == true) { _fermaOnline.plantsSlotN[14].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    _fermaOnline.growthStatusN[15] = m.GetInt(45);
                    _fermaOnline.plantsStatusSlotTrue[15] = m.GetBoolean(46);
                    _fermaOnline.plantsStatusN[15] = m.GetInt(47);
                    if (m.GetBoolean(46) == true) { _fermaOnline.plantsSlotN[15].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                    break;

                // Dig reply: argument 2 is a 1-based plot number (plot 1 is index 0), argument 0
                // is the new plot status and argument 1 the new farm experience. The dig button
                // for that plot is hidden, the farm's ticker text is set and its countdown
                // restarted from TickerTimer, and "ferma_exp" is sent back.
                case "vspah":
                    _fermaOnline.ToDigUpN[m.GetInt(2) - 1].GetComponent<CanvasGroup>().alpha = 0;
                    _fermaOnline.fermaSlotStatusN[m.GetInt(2) - 1] = m.GetInt(0);
                    _fermaOnline.Ticker.text = ("Земля Вскопана, опыт + 5");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    _fermaOnline.exp = m.GetInt(1);
                    _connect.Send("ferma_exp");
                    break;

                // Watering reply with the same layout as the dig reply; only the hidden control
                // (PourN) and the ticker text differ.
                case "pour":
                    _fermaOnline.PourN[m.GetInt(2) - 1].GetComponent<CanvasGroup>().alpha = 0;
                    _fermaOnline.fermaSlotStatusN[m.GetInt(2) - 1] = m.GetInt(0);
                    _fermaOnline.Ticker.text = ("Земля полита, опыт + 5");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    _fermaOnline.exp = m.GetInt(1);
                    _connect.Send("ferma_exp");
                    break;

                // Harvest reply: argument 3 is the 1-based plot. Arguments 0 and 1 are the new
                // ready flag and plant status, and argument 2 is the farm experience; both the
                // ripe-plant control and the crop image for that plot are hidden.
                case "sobrat":
                    _fermaOnline.Plant2N[m.GetInt(3) - 1].GetComponent<CanvasGroup>().alpha = 0;
                    _fermaOnline.plantsSlotN[m.GetInt(3) - 1].GetComponent<CanvasGroup>().alpha = 0;
                    _fermaOnline.plantsStatusSlotTrue[m.GetInt(3) - 1] = m.GetBoolean(0);
                    _fermaOnline.plantsStatusN[m.GetInt(3) - 1] = m.GetInt(1);
                    _fermaOnline.Ticker.text = ("Урожай собран, опыт + 20");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    _fermaOnline.exp = m.GetInt(2);
                    _connect.Send("ferma_exp");
                    break;

                // Planting reply: argument 3 is the 1-based plot. The plant control is hidden and
                // the growth image shown; argument 0 is growth status, 1 the remaining seed count
                // and 2 the experience.
                case "plant":
                    _fermaOnline.PlantN[m.GetInt(3) - 1].GetComponent<CanvasGroup>().alpha = 0;
                    _fermaOnline.growthSlotN[m.GetInt(3) - 1].GetComponent<CanvasGroup>().alpha = 1;
                    _fermaOnline.growthStatusN[m.GetInt(3) - 1] = m.GetInt(0);
                    _fermaOnline.semena = m.GetInt(1);
                    _fermaOnline.Ticker.text = ("Вы успешно посадили, опыт + 5");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    _fermaOnline.exp = m.GetInt(2);
                    _connect.Send("ferma_exp");
                    break;

                // Plot purchase: argument 0 is the new gold total and argument 1 the plot's block
                // flag, stored at the 1-based plot in argument 2 minus one. The ticker text is a
                // fixed string and does not come from the message.
                case "buySlot":
                    _fermaOnline.gold = m.GetInt(0);
                    _fermaOnline.BlockSlotN[m.GetInt(2) - 1] = m.GetBoolean(1);
                    _fermaOnline.Ticker.text = ("Земля куплена -10000");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    break;

                // Full farm load, applied only when argument 0 is true. It reveals panel 6 by
                // setting alpha, interactable and raycast blocking on its CanvasGroup and hides
                // panel 10. Arguments 1 to 5 are gold, level, experience, next-level experience
                // and the dog flag, argument 6 is the dog kind and 7 is seeds. Each of the 16
                // plots then takes five values from 8 + 5k: block flag, plot status, growth
                // status, ready flag and plant status. For example, plot 2 reads 18 to 22.
                case "Load_Ferma":
                    if (m.GetBoolean(0) == true)
                    {
                        _objectPanel[6].GetComponent<CanvasGroup>().alpha = 1;
                        _objectPanel[6].GetComponent<CanvasGroup>().interactable = true;
                        _objectPanel[6].GetComponent<CanvasGroup>().blocksRaycasts = true;
                        _objectPanel[10].SetActive(false);
                        _fermaOnline.gold = m.GetInt(1);
                        _fermaOnline.lvl = m.GetInt(2);
                        _fermaOnline.exp = m.GetInt(3);
                        _fermaOnline._exp = m.GetInt(4);
                        _fermaOnline.buyDog = m.GetBoolean(5);
                        _fermaOnline.semena = m.GetInt(7);
                        _fermaOnline.BlockSlotN[0] = m.GetBoolean(8);
                        _fermaOnline.fermaSlotStatusN[0] = m.GetInt(9);
                        _fermaOnline.growthStatusN[0] = m.GetInt(10);
                        _fermaOnline.growthSlotN[0].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[0] = m.GetBoolean(11);
                        if (m.GetBoolean(11) == true) { _fermaOnline.plantsSlotN[0].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[0] = m.GetInt(12);
                        _fermaOnline.BlockSlotN[1] = m.GetBoolean(13);
                        _fermaOnline.fermaSlotStatusN[1] = m.GetInt(14);
                        _fermaOnline.growthStatusN[1] = m.GetInt(15);
                        _fermaOnline.growthSlotN[1].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[1] = m.GetBoolean(16);
                        if (m.GetBoolean(16) == true) { _fermaOnline.plantsSlotN[1].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[1] = m.GetInt(17);
                        _fermaOnline.BlockSlotN[2] = m.GetBoolean(18);
                        _fermaOnline.fermaSlotStatusN[2] = m.GetInt(19);
                        _fermaOnline.growthStatusN[2] = m.GetInt(20);
                        _fermaOnline.growthSlotN[2].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[2] = m.GetBoolean(21);
                        if (m.GetBoolean(21) == true) { _fermaOnline.plantsSlotN[2].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[2] = m.GetInt(22);
                        _fermaOnline.BlockSlotN[3] = m.GetBoolean(23);
                        _fermaOnline.fermaSlotStatusN[3] = m.GetInt(24);
                        _fermaOnline.growthStatusN[3] = m.GetInt(25);
                        _fermaOnline.growthSlotN[3].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[3] = m.GetBoolean(26);
                        if (m.GetBoolean(26) == true) { _fermaOnline.plantsSlotN[3].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[3] = m.GetInt(27);
                        _fermaOnline.BlockSlotN[4] = m.GetBoolean(28);
                        _fermaOnline.fermaSlotStatusN[4] = m.GetInt(29);
                        _fermaOnline.growthStatusN[4] = m.GetInt(30);
                        _fermaOnline.growthSlotN[4].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[4] = m.GetBoolean(31);
                        if (m.GetBoolean(31) == true) { _fermaOnline.plantsSlotN[4].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[4] = m.GetInt(32);
                        _fermaOnline.BlockSlotN[5] = m.GetBoolean(33);
                        _fermaOnline.fermaSlotStatusN[5] = m.GetInt(34);
                        _fermaOnline.growthStatusN[5] = m.GetInt(35);
                        _fermaOnline.growthSlotN[5].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[5] = m.GetBoolean(36);
                        if (m.GetBoolean(36) == true) { _fermaOnline.plantsSlotN[5].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[5] = m.GetInt(37);
                        _fermaOnline.BlockSlotN[6] = m.GetBoolean(38);
                        _fermaOnline.fermaSlotStatusN[6] = m.GetInt(39);
                        _fermaOnline.growthStatusN[6] = m.GetInt(40);
                        _fermaOnline.growthSlotN[6].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[6] = m.GetBoolean(41);
                        if (m.GetBoolean(41) == true) { _fermaOnline.plantsSlotN[6].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[6] = m.GetInt(42);
                        _fermaOnline.BlockSlotN[7] = m.GetBoolean(43);
                        _fermaOnline.fermaSlotStatusN[7] = m.GetInt(44);
                        _fermaOnline.growthStatusN[7] = m.GetInt(45);
                        _fermaOnline.growthSlotN[7].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[7] = m.GetBoolean(46);
                        if (m.GetBoolean(46) == true) { _fermaOnline.plantsSlotN[7].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[7] = m.GetInt(47);
                        _fermaOnline.BlockSlotN[8] = m.GetBoolean(48);
                        _fermaOnline.fermaSlotStatusN[8] = m.GetInt(49);
                        _fermaOnline.growthStatusN[8] = m.GetInt(50);
                        _fermaOnline.growthSlotN[8].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[8] = m.GetBoolean(51);
                        if (m.GetBoolean(51) == true) { _fermaOnline.plantsSlotN[8].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[8] = m.GetInt(52);
                        _fermaOnline.BlockSlotN[9] = m.GetBoolean(53);
                        _fermaOnline.fermaSlotStatusN[9] = m.GetInt(54);
                        _fermaOnline.growthStatusN[9] = m.GetInt(55);
                        _fermaOnline.growthSlotN[9].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[9] = m.GetBoolean(56);
                        if (m.GetBoolean(56) == true) { _fermaOnline.plantsSlotN[9].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[9] = m.GetInt(57);
                        _fermaOnline.BlockSlotN[10] = m.GetBoolean(58);
                        _fermaOnline.fermaSlotStatusN[10] = m.GetInt(59);
                        _fermaOnline.growthStatusN[10] = m.GetInt(60);
                        _fermaOnline.growthSlotN[10].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[10] = m.GetBoolean(61);
                        if (m.GetBoolean(61) == true) { _fermaOnline.plantsSlotN[10].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[10] = m.GetInt(62);
                        _fermaOnline.BlockSlotN[11] = m.GetBoolean(63);
                        _fermaOnline.fermaSlotStatusN[11] = m.GetInt(64);
                        _fermaOnline.growthStatusN[11] = m.GetInt(65);
                        _fermaOnline.growthSlotN[11].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[11] = m.GetBoolean(66);
                        if (m.GetBoolean(66) == true) { _fermaOnline.plantsSlotN[11].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[11] = m.GetInt(67);
                        _fermaOnline.BlockSlotN[12] = m.GetBoolean(68);
                        _fermaOnline.fermaSlotStatusN[12] = m.GetInt(69);
                        _fermaOnline.growthStatusN[12] = m.GetInt(70);
                        _fermaOnline.growthSlotN[12].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[12] = m.GetBoolean(71);
                        if (m.GetBoolean(71) == true) { _fermaOnline.plantsSlotN[12].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[12] = m.GetInt(72);
                        _fermaOnline.BlockSlotN[13] = m.GetBoolean(73);
                        _fermaOnline.fermaSlotStatusN[13] = m.GetInt(74);
                        _fermaOnline.growthStatusN[13] = m.GetInt(75);
                        _fermaOnline.growthSlotN[13].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[13] = m.GetBoolean(76);
                        if (m.GetBoolean(76) == true) { _fermaOnline.plantsSlotN[13].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[13] = m.GetInt(77);
                        _fermaOnline.BlockSlotN[14] = m.GetBoolean(78);
                        _fermaOnline.fermaSlotStatusN[14] = m.GetInt(79);
                        _fermaOnline.growthStatusN[14] = m.GetInt(80);
                        _fermaOnline.growthSlotN[14].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[14] = m.GetBoolean(81);
                        if (m.GetBoolean(81) == true) { _fermaOnline.plantsSlotN[14].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[14] = m.GetInt(82);
                        _fermaOnline.BlockSlotN[15] = m.GetBoolean(83);
                        _fermaOnline.fermaSlotStatusN[15] = m.GetInt(84);
                        _fermaOnline.growthStatusN[15] = m.GetInt(85);
                        _fermaOnline.growthSlotN[15].GetComponent<CanvasGroup>().alpha = 1;
                        _fermaOnline.plantsStatusSlotTrue[15] = m.GetBoolean(86);
                        if (m.GetBoolean(86) == true) { _fermaOnline.plantsSlotN[15].gameObject.GetComponent<CanvasGroup>().alpha = 1; }
                        _fermaOnline.plantsStatusN[15] = m.GetInt(87);
                        // Dog kind is applied after all plots. Kind 1 shows dog1 and kind 2 shows
                        // dog2, both also show the feed control and force buyDog true; any other
                        // kind keeps the flag from argument 5.
                        if (m.GetInt(6) == 1) { _fermaOnline.dog1.SetActive(true); _fermaOnline.korm.SetActive(true); _fermaOnline.buyDog = true; }
                        else if (m.GetInt(6) == 2) { _fermaOnline.dog2.SetActive(true); _fermaOnline.korm.SetActive(true); _fermaOnline.buyDog = true; }
                    }
                    break;

                // Seed purchase: new gold total and seed count; the ticker shows a fixed cost
                // string.
                case "buySemena":
                    _fermaOnline.gold = m.GetInt(0);
                    _fermaOnline.semena = m.GetInt(1);
                    _fermaOnline.Ticker.text = ("Семена куплены -100");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    break;

                // Dog purchase. Argument 2 sets the flag first; then kind 1 or 2 in argument 1
                // shows that dog and feed control and forces the flag true.
                case "buyDog":
                    _fermaOnline.gold = m.GetInt(0);
                    _fermaOnline.buyDog = m.GetBoolean(2);
                    _fermaOnline.Ticker.text = ("Собака куплена -10000");
                    _fermaOnline._Ticker.SetActive(true);
                    _fermaOnline.TickerTimerDown = _fermaOnline.TickerTimer;
                    if (m.GetInt(1) == 1){ _fermaOnline.dog1.SetActive(true); _fermaOnline.korm.SetActive(true); _fermaOnline.buyDog = true; }
                    else if (m.GetInt(1) == 2){ _fermaOnline.dog2.SetActive(true); _fermaOnline.korm.SetActive(true); _fermaOnline.buyDog = true; }
                    break;

                case "setEmailRef":
                    _emailedit.error.text = m.GetString(0);
                    break;

                case "editpasref":
                    _editpasword.error.text = m.GetString(0);
                    break;

                // Stat refresh after equipment changes; current HP and MP, level and experience
                // are left as they were.
                case "smotref":
                    _Info_.MaxHp = m.GetInt(0);
                    _Info_.MaxMp = m.GetInt(1);
                    _Info_.Forse = m.GetInt(2);
                    _Info_.Magic = m.GetInt(3);
                    _Info_.Buff = m.GetInt(4);
                    _Info_.Lov = m.GetInt(5);
                    _Info_.Pdef = m.GetInt(6);
                    _Info_.Mdef = m.GetInt(7);
                    _Info_.Weapon = m.GetInt(8);
                    break;

                // The popup appears only when argument 0 is true, with argument 1 as its text.
                case "messagetext":
                    if (m.GetBoolean(0) == true)
                    {
                        textmes.text = m.GetString(1);
                        mes.SetActive(true);
                    }
                    break;

                // Group invite. It is acted on only when argument 1 equals the local nick and
                // argument 0 is true. It shows the invite window with the group name from argument
                // 2 and stores nick and group name on _GroupObj[7]'s group component for the
                // accept action.
                case "Invite_to_Group":
                    if (_Info_.UserNikName == m.GetString(1) && m.GetBoolean(0) == true)
                    {
                        _GroupText[4].text = m.GetString(2);
                        _GroupObj[6].SetActive(true);

                        _GroupObj[7].GetComponent<group>().nik = m.GetString(1);
                        _GroupObj[7].GetComponent<group>().groupname = m.GetString(2);
                    }
                    break;

                // Character created: hides panels 10 and 20 and shows panel 19.
                case "Create_player":
                    _objectPanel[10].SetActive(false);
                    _objectPanel[20].SetActive(false);
                    _objectPanel[19].SetActive(true);
                    break;

                // Shows the warning when argument 0 is false and hides it when true.
                case "falsemail":
                    if (m.GetBoolean(0) == false)
                    {
                        FalseMail.SetActive(true);
                    }
                    else if (m.GetBoolean(0) == true)
                    {
                        FalseMail.SetActive(false);
                    }
                    break;

                // Only ever hides the warning.
                case "truemail":
                    if (m.GetBoolean(0) == true)
                    {
                        FalseMail.SetActive(false);
                    }
                    break;

                // Builds one mail entry per message. Arguments are 0 sender, 1 date text, 2 flag,
                // 3 body and 4 id. Every object built is stored on the row's mail component so the
                // row can open its own menu and panels. Rows accumulate; loadmail() destroys
                // objects tagged "maild" and "maild1" before asking for a fresh list.
                case "loadmail":
                {
                    GameObject mailRow = Instantiate(mailObj);
                    // Assigning transform.parent keeps the world transform, so local scale and
                    // position are reset afterwards to fit the layout. The same pattern repeats
                    // for every instantiated UI object below.
                    mailRow.transform.parent = mailPObj.transform;
                    mailRow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    mailRow.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                    mailRow.GetComponent<mail>().username.GetComponent<Text>().text = m.GetString(0);
                    mailRow.GetComponent<mail>().data.GetComponent<Text>().text = m.GetString(1);
                    mailRow.GetComponent<mail>()._mail = m.GetBoolean(2);
                    mailRow.GetComponent<mail>().text = m.GetString(3);
                    mailRow.GetComponent<mail>().id = m.GetInt(4);

                    GameObject mailMenu = Instantiate(menuMail);
                    mailRow.GetComponent<mail>().menu = mailMenu;
                    mailMenu.transform.parent = panelMail.transform;
                    mailMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    mailMenu.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    mailMenu.name = "меню_почта";

                    GameObject mailSubmenu = Instantiate(podmenuMail);
                    mailSubmenu.transform.parent = mailMenu.transform;
                    mailSubmenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    mailSubmenu.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    mailRow.GetComponent<mail>().opend = mailSubmenu;

                    GameObject openButton = Instantiate(open);
                    openButton.transform.parent = mailSubmenu.transform;
                    openButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    // Places the open button 34.8 units below the submenu's origin.
                    openButton.GetComponent<RectTransform>().localPosition = new Vector3(0, -34.8f, 0);
                    mailRow.GetComponent<mail>()._open = openButton;

                    GameObject smsPanel = Instantiate(SMS);
                    mailRow.GetComponent<mail>()._sms = smsPanel;
                    smsPanel.transform.parent = panelSMS.transform;
                    smsPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    // Zero offsets make the panel's rect match its anchors exactly.
                    smsPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
                    smsPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                    smsPanel.name = "sms_почта";

                    GameObject replyPanel = Instantiate(vpanelSend);
                    mailRow.GetComponent<mail>().otvet = replyPanel;
                    replyPanel.transform.parent = smsPanel.transform;
                    replyPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    replyPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
                    replyPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                    replyPanel.name = "sms_ответ";
                    break;
                }

                // Four counters shown as plain integers in _loadmob[0] to [3].
                case "loadmob":
                    _loadmob[0].text = m.GetInt(0).ToString();
                    _loadmob[1].text = m.GetInt(1).ToString();
                    _loadmob[2].text = m.GetInt(2).ToString();
                    _loadmob[3].text = m.GetInt(3).ToString();
                    break;
                // These types are accepted and ignored.
                case "mobbojs":
                    break;

                case "mobbojlose":
                    break;

                // Battle start: argument 1 is the mob id and argument 2 is used for both current
                // and maximum mob HP. Loading panel 10, panels 22 and 5 are hidden and battle
                // panel 21 is shown.
                case "artifact_pvp":
                    _boj.MobId = m.GetInt(1);
                    _boj.MobHpCurrent = m.GetInt(2);
                    _boj.MobHpMax = m.GetInt(2);
                    _objectPanel[10].SetActive(false);
                    _objectPanel[21].SetActive(true);
                    _objectPanel[22].SetActive(false);
                    _objectPanel[5].SetActive(false);
                    break;

                // Mob HP update: current, then maximum.
                case "Artifact_pvp_1":
                    _boj.MobHpCurrent = m.GetInt(0);
                    _boj.MobHpMax = m.GetInt(1);
                    break;

                // Experience after a hit, and a number written straight into _StatusText[2], the
                // same text Login fills with gold.
                case "Artifact_pvp_2":
                    _Info_.CurExp = m.GetInt(0);
                    _StatusText[2].text = m.GetInt(1).ToString();
                    break;

                // Victory: asks for "artifact_exp", whose reply case below refreshes level and
                // stats, then lets the battle component finish.
                case "Artifact_pvp_win":
                    _connect.Send("artifact_exp");
                    _boj.OnBattleWon();
                    break;

                // Player HP inside the battle component: current, then maximum.
                case "Artifact_pvp_3":
                    _boj._hp_playerS = m.GetInt(0);
                    _boj._hpmax_playerS = m.GetInt(1);
                    break;

                case "Money":
                    _Info_.Copper = m.GetInt(0);
                    _Info_.Silver = m.GetInt(1);
                    _Info_.Gold = m.GetInt(2);
                    break;

                // Tavern result texts: HP restored from argument 0, or a fixed not-enough-money
                // text.
                case "taverna":
                    _tavernaText[0].text = ("Востановлено жизней: " + m.GetInt(0).ToString());
                    break;

                case "taverna2":
                    _tavernaText[0].text = ("Не хватает денег");
                    break;

                // Level-up data: experience, next-level experience, level, max HP and MP, and the
                // four attributes; defences and current HP are unchanged.
                case "artifact_exp":
                    _Info_.CurExp = m.GetInt(0);
                    _Info_.MaxExp = m.GetInt(1);
                    _Info_.CurLevel = m.GetInt(2);
                    _Info_.MaxHp = m.GetInt(3);
                    _Info_.MaxMp = m.GetInt(4);
                    _Info_.Forse = m.GetInt(5);
                    _Info_.Magic = m.GetInt(6);
                    _Info_.Buff = m.GetInt(7);
                    _Info_.Lov = m.GetInt(8);
                    break;

                case "hp":
                    _Info_.CurHp = m.GetInt(0);
                    break;

                // After equipping, the server sends new max HP and damage.
                case "invSend":
                    _Info_.MaxHp = m.GetInt(0);
                    _Info_.Damage = m.GetInt(1);
                    break;

                // Inventory changed elsewhere: asks for both the bag and the equipped lists again,
                // the same requests as inv().
                case "InventoryRef":
                    _connect.Send("Inventory");
                    _connect.Send("UsersInventoryProfil");
                    break;

                // One equipped slot. Argument 0 is the slot index, which is also the list index,
                // and argument 1 the item id. Id 0 writes only slot and id, leaving the old name
                // and description on the component. Id 1 or more with class "weapon" in argument
                // 12 also sets the name and builds the description from arguments 3 to 19. Any
                // other class is ignored.
                case "Inventoryp":

                    if (m.GetInt(1) == 0)
                    {
                        Playerslot[m.GetInt(0)].GetComponent<artinventory>().itemslot = m.GetInt(0);
                        Playerslot[m.GetInt(0)].GetComponent<artinventory>().itemid = m.GetInt(1);
                    }
                    if (m.GetInt(1) >= 1 && m.GetString(12) == "weapon")
                    {
                        Playerslot[m.GetInt(0)].GetComponent<artinventory>().itemslot = m.GetInt(0);
                        Playerslot[m.GetInt(0)].GetComponent<artinventory>().itemid = m.GetInt(1);
                        Playerslot[m.GetInt(0)].GetComponent<artinventory>().Item_name = m.GetString(2);
                        Playerslot[m.GetInt(0)].GetComponent<artinventory>().Item_infa = m.GetString(3) + " Хп [" + m.GetInt(4).ToString() + "] Мп [" + m.GetInt(5).ToString() + "] Сила [" + m.GetInt(6).ToString() + "] Магия [" + m.GetInt(7).ToString() + "] Баф [" + m.GetInt(8).ToString() + "] Ловкость [" + m.GetInt(9).ToString() + "] Физ, защита [" + m.GetInt(10).ToString() + "] Маг,защита [" + m.GetInt(11).ToString() + "] Клас [" + m.GetString(12) + "] Rang [" + m.GetString(13) + "] Уровень [" + m.GetInt(14).ToString() + "] Макс уровень [" + m.GetInt(15).ToString() + "] Опит [" + m.GetInt(16).ToString() + "/" + m.GetInt(17).ToString() + "] Дирок [" + m.GetInt(18).ToString() + "] Использовано дирок [" + m.GetInt(19).ToString() + "]";
                    }
                    break;

                // Same layout and rules as "Inventoryp", applied to the bag slots.
                case "Inventoryc":

                    if (m.GetInt(1) == 0)
                    {
                        slot[m.GetInt(0)].GetComponent<artinventory>().itemslot = m.GetInt(0);
                        slot[m.GetInt(0)].GetComponent<artinventory>().itemid = m.GetInt(1);
                    }
                    if (m.GetInt(1) >= 1 && m.GetString(12) == "weapon")
                    {
                        slot[m.GetInt(0)].GetComponent<artinventory>().itemslot = m.GetInt(0);
                        slot[m.GetInt(0)].GetComponent<artinventory>().itemid = m.GetInt(1);
                        slot[m.GetInt(0)].GetComponent<artinventory>().Item_name = m.GetString(2);
                        slot[m.GetInt(0)].GetComponent<artinventory>().Item_infa = m.GetString(3) + " Хп [" + m.GetInt(4).ToString() + "] Мп [" + m.GetInt(5).ToString() + "] Сила [" + m.GetInt(6).ToString() + "] Магия [" + m.GetInt(7).ToString() + "] Баф [" + m.GetInt(8).ToString() + "] Ловкость [" + m.GetInt(9).ToString() + "] Физ, защита [" + m.GetInt(10).ToString() + "] Маг,защита [" + m.GetInt(11).ToString() + "] Клас [" + m.GetString(12) + "] Rang [" + m.GetString(13) + "] Уровень [" + m.GetInt(14).ToString() + "] Макс уровень [" + m.GetInt(15).ToString() + "] Опит [" + m.GetInt(16).ToString() + "/" + m.GetInt(17).ToString() + "] Дирок [" + m.GetInt(18).ToString() + "] Использовано дирок [" + m.GetInt(19).ToString() + "]";
                    }
                    break;

                // The server's build number; it only takes effect when a later "Text" message
                // compares it, so "Version" must be handled before "Text".
                case "Version":
                    _vers = m.GetInt(0);
                    Debug.Log(_vers);
                    break;
                // Appends argument 1, a blank line and argument 0 to the update text, so several
                // "Text" messages pile up. It stores argument 2 as the download link and opens the
                // update panel when this build is older.
                case "Text":
                    _Text.text += m.GetString(1) + "\n\n" + m.GetString(0);
                    _url = m.GetString(2);
                    Debug.Log(m.GetString(0));
                    if (_ver < _vers)
                    {
                        Debug.Log("Окно обновления");
                        _objectPanel[11].SetActive(true);
                    }
                    break;

                case "Connect":
                    break;

                case "online":
                    break;

                // Both types only replace the status string that Update copies to _infMesg.
                case "ErrorMsg":
                    infMesg = m.GetString(0);
                    break;

                case "MesgReg":
                    _infMesgReg.text = m.GetString(0);
                    break;

                // Shows the login reply and hides the loading panel 10.
                case "MesgLogin":
                    _infMesgLogin.text = m.GetString(0);
                    _objectPanel[10].SetActive(false);
                    break;

                case "ServerMsg":
                    infMesg = m.GetString(0);
                    break;

                // False shows the no-group menu (_GroupObj[0]). True shows the group panel
                // (_GroupObj[1]) and lists four members from arguments 2 to 5 as " 1." to " 4.".
                // Both hide loading panel 10.
                case "Load_Group":
                    if (m.GetBoolean(0) == false)
                    {
                        Debug.Log("1 ");
                        _objectPanel[10].SetActive(false);
                        _GroupObj[0].SetActive(true);
                    }
                    else if (m.GetBoolean(0) == true)
                    {
                        Debug.Log("2 ");
                        _objectPanel[10].SetActive(false);
                        _GroupObj[1].SetActive(true);

                        _GroupText[0].GetComponent<Text>().text = (" 1." + m.GetString(2));
                        _GroupText[1].GetComponent<Text>().text = (" 2." + m.GetString(3));
                        _GroupText[2].GetComponent<Text>().text = (" 3." + m.GetString(4));
                        _GroupText[3].GetComponent<Text>().text = (" 4." + m.GetString(5));
                    }
                    break;

                // Local player's login. Argument layout: 0 id, 1 nick, 2 sex, 3 hairstyle, 4
                // clothing, 5 login, 7 clan, 8 gold, 9 second currency, 10 level, 11 and 12
                // experience, 13 another counter, 14 to 17 HP and MP, 18 to 21 attributes, 22 and
                // 23 defences, 24 weapon, 25 group status. It reports online, shows panel 10,
                // fills _Info_, picks the portrait, asks for "Spawn" and builds an online-list row
                // for itself.
                case "Login":
                {
                    _connect.Send("online");
                    itime = false;
                    _objectPanel[10].SetActive(true);

                    Debug.Log("This Login IS: " + m.GetString(1));
                    _Info_.StatusGrup = m.GetInt(25);
                    _Info_.UserID = m.GetInt(0);
                    _Info_.UserNikName = m.GetString(1);
                    _Info_.UserMenOrWomen = m.GetInt(2);
                    _Info_.Hairstyle = m.GetInt(3);
                    _Info_.Clothing = m.GetInt(4);
                    _Info_.Weapon = m.GetInt(24);
                    _Info_.UserPosition = Vector3.zero;
                    // Sex 0 indexes the portrait by hairstyle directly. Sex 1 maps hairstyles 1, 2
                    // and 3 to portraits 3, 4 and 5, so sex 1 with hairstyle 2 uses _pimage[4].
                    // Other values leave the sprite unchanged.
                    if (m.GetInt(2) == 0)
                    {
                        panelimage.GetComponent<Image>().sprite = _pimage[m.GetInt(3)];
                    }
                    else if (m.GetInt(2) == 1)
                    {
                        if (m.GetInt(3) == 1)
                        {
                            panelimage.GetComponent<Image>().sprite = _pimage[3];
                        }
                        if (m.GetInt(3) == 2)
                        {
                            panelimage.GetComponent<Image>().sprite = _pimage[4];
                        }
                        if (m.GetInt(3) == 3)
                        {
                            panelimage.GetComponent<Image>().sprite = _pimage[5];
                        }
                    }
                    _Info_.ClaneName = m.GetString(7);
                    _Info_.Gold = m.GetInt(8);
                    _Info_.Real = m.GetInt(9);
                    _Info_.CurLevel = m.GetInt(10);
                    _Info_.CurExp = m.GetInt(11);
                    _Info_.MaxExp = m.GetInt(12);
                    _Info_.Zsp = m.GetInt(13);
                    _Info_.CurHp = m.GetInt(14);
                    _Info_.MaxHp = m.GetInt(15);
                    _Info_.CurMp = m.GetInt(16);
                    _Info_.MaxMp = m.GetInt(17);
                    _Info_.Forse = m.GetInt(18);
                    _Info_.Magic = m.GetInt(19);
                    _Info_.Buff = m.GetInt(20);
                    _Info_.Lov = m.GetInt(21);
                    _Info_.Pdef = m.GetInt(22);
                    _Info_.Mdef = m.GetInt(23);

                    // Taken straight from the message; indices 5, 6 and 8 to 17 are replaced on
                    // the next frame by the _Info_ values, which hold the same numbers at this
                    // point.
                    _StatusText[0].text = m.GetString(1);
                    _StatusText[1].text = m.GetString(7);
                    _StatusText[2].text = m.GetInt(8).ToString();
                    _StatusText[3].text = m.GetInt(9).ToString();
                    _StatusText[4].text = m.GetInt(10).ToString();
                    _StatusText[5].text = m.GetInt(11).ToString();
                    _StatusText[6].text = m.GetInt(12).ToString();
                    _StatusText[7].text = m.GetInt(13).ToString();
                    _StatusText[8].text = m.GetInt(14).ToString() + "/" + m.GetInt(15).ToString();
                    _StatusText[9].text = m.GetInt(16).ToString() + "/" + m.GetInt(17).ToString();
                    _StatusText[10].text = m.GetInt(18).ToString();
                    _StatusText[11].text = m.GetInt(19).ToString();
                    _StatusText[12].text = m.GetInt(20).ToString();
                    _StatusText[13].text = m.GetInt(21).ToString();
                    _StatusText[14].text = m.GetInt(22).ToString();
                    _StatusText[15].text = m.GetInt(23).ToString();
                    _StatusText[16].text = m.GetInt(15).ToString();
                    _StatusText[17].text = m.GetInt(17).ToString();

                    // Adds the same object as _Info_, not a copy, and requests spawning; the
                    // "Spawn" reply creates the player object.
                    _players.Add(_Info_);
                    _connect.Send("Spawn");
                    // The row is named after the nick, so Login1, OldLogin1, Disconnect and delUs
                    // can find it with GameObject.Find.
                    GameObject row = Instantiate(userObj);
                    row.transform.parent = userPObj.transform;
                    row.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    row.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    row.name = m.GetString(1);
                    row.GetComponent<msg>()._name = m.GetString(1);
                    row.GetComponent<msg>()._login = m.GetString(5);
                    row.GetComponent<msg>().username.text = m.GetString(1);
                    GameObject rowMenu = Instantiate(menuOnline);
                    row.GetComponent<msg>().menu = rowMenu;
                    rowMenu.transform.parent = panelOnline.transform;
                    rowMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    rowMenu.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    rowMenu.name = "меню_онлайн";

                    // Here the submenu is parented to panelOnline with fixed offsets; the OldLogin
                    // branch parents its submenu under the row's menu instead.
                    GameObject submenu = Instantiate(podmenuOnline);
                    submenu.transform.parent = panelOnline.transform;
                    submenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    submenu.GetComponent<RectTransform>().offsetMin = new Vector2(-82.00003f, -130.5f);
                    submenu.GetComponent<RectTransform>().offsetMax = new Vector2(-312f, 170.5f);
                    row.GetComponent<msg>().opend = submenu;

                    GameObject submenu2 = Instantiate(podmenuOnline2);
                    submenu2.transform.parent = submenu.transform;
                    submenu2.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    submenu2.GetComponent<RectTransform>().offsetMin = new Vector2(-0.00001335144f, 29.99999f);
                    submenu2.GetComponent<RectTransform>().offsetMax = new Vector2(0.00001335144f, -34.81001f);

                    GameObject smsPanel = Instantiate(vpanelSend);
                    row.GetComponent<msg>()._sms = smsPanel;
                    smsPanel.transform.parent = panelSend.transform;
                    smsPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    smsPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
                    smsPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                    smsPanel.name = "sms_send";

                    GameObject sendButton = Instantiate(send);
                    sendButton.transform.parent = submenu2.transform;
                    sendButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    sendButton.GetComponent<RectTransform>().localPosition = new Vector3(0, 45f, 0);
                    row.GetComponent<msg>()._send = sendButton;

                    GameObject partyButton = Instantiate(pati);
                    partyButton.transform.parent = submenu2.transform;
                    partyButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    partyButton.GetComponent<RectTransform>().localPosition = new Vector3(0, 45f, 0);
                    row.GetComponent<msg>()._pati = partyButton;
                    break;
                }

                // Another player already online. Only identity fields are copied into a new
                // UserInfo, so their stats stay at defaults. Clearing the local variable
                // afterwards does not remove the entry from _players.
                case "OldLogin":
                    Debug.Log("2");
                    Debug.Log("Old Login IS: " + m.GetString(1));
                    UserInfo _oldInfo = new UserInfo();
                    _oldInfo.UserID = m.GetInt(0);
                    _oldInfo.UserNikName = m.GetString(1);
                    _oldInfo.Hairstyle = m.GetInt(3);
                    _oldInfo.Clothing = m.GetInt(4);
                    _oldInfo.Weapon = m.GetInt(24);
                    _oldInfo.StatusGrup = m.GetInt(25);
                    _oldInfo.UserMenOrWomen = m.GetInt(2);
                    _oldInfo.UserPosition = Vector3.zero;
                    _players.Add(_oldInfo);
                    _oldInfo = null;

                    // Builds the same set of row objects as Login, named after this player's nick.
                    GameObject oldRow = Instantiate(userObj);
                    oldRow.transform.parent = userPObj.transform;
                    oldRow.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldRow.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    oldRow.name = m.GetString(1);

                    oldRow.GetComponent<msg>()._name = m.GetString(1);
                    oldRow.GetComponent<msg>()._login = m.GetString(5);
                    oldRow.GetComponent<msg>().username.text = m.GetString(1);
                    GameObject oldRowMenu = Instantiate(menuOnline);
                    oldRow.GetComponent<msg>().menu = oldRowMenu;
                    oldRowMenu.transform.parent = panelOnline.transform;
                    oldRowMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldRowMenu.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    oldRowMenu.name = "меню_онлайн";

                    GameObject oldSubmenu = Instantiate(podmenuOnline);
                    oldSubmenu.transform.parent = oldRowMenu.transform;
                    oldSubmenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldSubmenu.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    oldRow.GetComponent<msg>().opend = oldSubmenu;

                    GameObject oldSubmenu2 = Instantiate(podmenuOnline2);
                    oldSubmenu2.transform.parent = oldSubmenu.transform;
                    oldSubmenu2.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldSubmenu2.GetComponent<RectTransform>().offsetMin = new Vector2(-0.00001335144f, 29.99999f);
                    oldSubmenu2.GetComponent<RectTransform>().offsetMax = new Vector2(0.00001335144f, -34.81001f);

                    GameObject oldSmsPanel = Instantiate(vpanelSend);
                    oldRow.GetComponent<msg>()._sms = oldSmsPanel;
                    oldSmsPanel.transform.parent = panelSend.transform;
                    oldSmsPanel.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldSmsPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
                    oldSmsPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
                    oldSmsPanel.name = "sms_send";

                    GameObject oldSendButton = Instantiate(send);
                    // This send button is parented to the first submenu, while the party button
                    // below goes to the second submenu.
                    oldSendButton.transform.parent = oldSubmenu.transform;
                    oldSendButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldSendButton.GetComponent<RectTransform>().localPosition = new Vector3(0, 45f, 0);
                    oldRow.GetComponent<msg>()._send = oldSendButton;

                    GameObject oldPartyButton = Instantiate(pati);
                    oldPartyButton.transform.parent = oldSubmenu2.transform;
                    oldPartyButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    oldPartyButton.GetComponent<RectTransform>().localPosition = new Vector3(0, 45f, 0);
                    oldRow.GetComponent<msg>()._pati = oldPartyButton;
                    break;

                // Login finished: requests inventory, the online list and mail, then switches
                // panels. It destroys the object named by argument 1, such as an online row built
                // under that name.
                case "Login1":
                    _connect.Send("Inventory");
                    _connect.Send("online");
                    _connect.Send("createMail");
                    _objectPanel[2].SetActive(true);
                    _objectPanel[0].SetActive(false);
                    _objectPanel[5].SetActive(true);

                    Destroy(GameObject.Find(m.GetString(1)));
                    break;

                // Removes the object named by argument 1.
                case "OldLogin1":
                    Destroy(GameObject.Find(m.GetString(1)));
                    break;

                // Public chat line. Arguments are 0 nick, 1 text, 2 sex, 3 hairstyle and 4 level,
                // and the portrait rule is the same as in Login. A visible row goes to
                // chat_panel[0], an inactive companion row goes to chat_panel[1], and the line is
                // also appended to minichat.
                case "Chat":
                    GameObject line = Instantiate(chat_sms[0]);
                    line.transform.parent = chat_panel[0].transform;
                    line.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    line.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    line.GetComponent<chats>().nik.GetComponent<Text>().text = m.GetString(0);
                    line.GetComponent<chats>().komy_nik = m.GetString(0);
                    line.GetComponent<chats>().lvl.GetComponent<Text>().text = m.GetInt(4).ToString();
                    line.GetComponent<chats>().text.GetComponent<TextMeshProUGUI>().text = m.GetString(1);
                    if (m.GetInt(2) == 0)
                    {
                        line.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[m.GetInt(3)];
                    }
                    else if (m.GetInt(2) == 1)
                    {
                        if (m.GetInt(3) == 1)
                        {
                            line.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[3];
                        }
                        if (m.GetInt(3) == 2)
                        {
                            line.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[4];
                        }
                        if (m.GetInt(3) == 3)
                        {
                            line.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[5];
                        }
                    }
                    GameObject panelLine = Instantiate(chat_sms[1]);
                    panelLine.transform.parent = chat_panel[1].transform;
                    panelLine.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    panelLine.GetComponent<RectTransform>().transform.localPosition = new Vector3(0, 0, 0);
                    panelLine.SetActive(false);

                    ChatString = m.GetString(0) + ": " + m.GetString(1) + ".\n";
                    minichat.text += ChatString;
                    break;

                // Private message, shown only when argument 5 equals the local nick. Rows go to
                // chat_panel[2] and [3] with the same argument layout and portrait rule as "Chat",
                // and nothing is added to minichat.
                case "ChatLs":
                    if (_Info_.UserNikName == m.GetString(5))
                    {
                        GameObject lsLine = Instantiate(chat_sms[0]);
                        lsLine.transform.parent = chat_panel[2].transform;
                        lsLine.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                        lsLine.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                        lsLine.GetComponent<chats>().nik.GetComponent<Text>().text = m.GetString(0);
                        lsLine.GetComponent<chats>().komy_nik = m.GetString(0);
                        lsLine.GetComponent<chats>().lvl.GetComponent<Text>().text = m.GetInt(4).ToString();
                        lsLine.GetComponent<chats>().text.GetComponent<TextMeshProUGUI>().text = m.GetString(1);
                        if (m.GetInt(2) == 0)
                        {
                            lsLine.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[m.GetInt(3)];
                        }
                        else if (m.GetInt(2) == 1)
                        {
                            if (m.GetInt(3) == 1)
                            {
                                lsLine.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[3];
                            }
                            if (m.GetInt(3) == 2)
                            {
                                lsLine.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[4];
                            }
                            if (m.GetInt(3) == 3)
                            {
                                lsLine.GetComponent<chats>().head.GetComponent<Image>().sprite = _pimage[5];
                            }
                        }
                        GameObject lsPanelLine = Instantiate(chat_sms[1]);
                        lsPanelLine.transform.parent = chat_panel[3].transform;
                        lsPanelLine.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                        lsPanelLine.GetComponent<RectTransform>().transform.localPosition = new Vector3(0, 0, 0);
                        lsPanelLine.SetActive(false);
                    }
                    break;

                // Argument 0 is the user id and arguments 1 to 3 the position. The local player is
                // handled first; otherwise every matching entry in _players gets its own object,
                // and an id with no entry spawns nothing.
                case "Spawn":
                    Vector3 position = new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
                    Debug.Log("Spawn: ID-" + m.GetInt(0) + " Position: " + position);
                    if (_Info_.UserID == m.GetInt(0))
                    {
                        Debug.Log("Spawn: ID-");
                        _Info_.UserPosition = position;
                        Debug.Log("Spawn: Men-");
                        GameObject o1 = Instantiate(_playersObj[0], _Info_.UserPosition, Quaternion.identity);
                        o1.GetComponent<PlayerController>().IsMain = true;
                        // The "Player_" prefix plus nick is the name "Move" and "Disconnect" use
                        // to find this object.
                        o1.name = "Player_" + (_Info_.UserNikName);
                        o1.GetComponent<PlayerController>()._nik = (_Info_.UserNikName);
                        o1.GetComponent<PlayerController>().NIK.text = (_Info_.UserNikName);
                        // Group status 0 to 3 each picks a name colour, for example 1 gives (0,
                        // 191/255, 1) and 2 gives (1, 215/255, 0); any other value keeps the
                        // prefab's colour.
                        if (_Info_.StatusGrup == 0)
                        {
                            o1.GetComponent<PlayerController>().NIK.color = new Color(255f, 255f, 255f);
                        }
                        else if (_Info_.StatusGrup == 1)
                        {
                            o1.GetComponent<PlayerController>().NIK.color = new Color(0f, 191f / 255f, 255f / 255f);
                        }
                        else if (_Info_.StatusGrup == 2)
                        {
                            o1.GetComponent<PlayerController>().NIK.color = new Color(255f / 255f, 215f / 255f, 0f);
                        }
                        else if (_Info_.StatusGrup == 3)
                        {
                            o1.GetComponent<PlayerController>().NIK.color = new Color(255f, 0f, 255f);
                        }
                        Test = o1;
                        o1 = null;
                        // Once the local player exists, the world UI is shown and the
                        // character-selection panels 18 and 19 are hidden.
                        _objectUi[0].SetActive(true);
                        _objectPanel[19].SetActive(false);
                        _objectPanel[18].SetActive(false);
                        _playersObj[2].SetActive(true);
                        _objectPanel[2].SetActive(true);
                        _objectPanel[5].SetActive(true);
                    }
                    else
                    {
                        foreach (UserInfo _Info in _players)
                        {
                            if (_Info.UserID == m.GetInt(0))
                            {
                                _Info.UserPosition = position;
                                
                                GameObject o = Instantiate(_playersObj[0], _Info.UserPosition, Quaternion.identity);
                                o.GetComponent<PlayerController>().IsMain = false;
                                // Only the local player's object keeps its camera enabled.
                                o.GetComponent<PlayerController>()._camera.enabled = false;
                                o.name = "Player_" + _Info.UserNikName;
                                o.GetComponent<PlayerController>()._nik = _Info.UserNikName;
                                o.GetComponent<PlayerController>().NIK.text = _Info.UserNikName;
                                if (_Info.StatusGrup == 0)
                                {
                                    o.GetComponent<PlayerController>().NIK.color = new Color(255f, 255f, 255f);
                                }
                                else if (_Info.StatusGrup == 1)
                                {
                                    o.GetComponent<PlayerController>().NIK.color = new Color(0f, 191f / 255f, 255f / 255f);
                                }
                                else if (_Info.StatusGrup == 2)
                                {
                                    o.GetComponent<PlayerController>().NIK.color = new Color(255f / 255f, 215f / 255f, 0f);
                                }
                                else if (_Info.StatusGrup == 3)
                                {
                                    o.GetComponent<PlayerController>().NIK.color = new Color(255f, 0f, 255f);
                                }
                                o = null;
                                Debug.Log("1");
                            }
                        }
                    }
                    break;

                // Only remote players are repositioned from the message; for the local nick the
                // object is only stored in Test, since its movement is not taken from here. An
                // unknown name ends the case.
                case "Move":
                    Debug.Log("User Move: " + m.GetString(0) + "New Position: " + m.GetFloat(1) + " : " + m.GetFloat(2) + " : " + m.GetFloat(3));
                    var P = GameObject.Find("Player_" + m.GetString(0));
                    if (P == null) break;
                    if (_Info_.UserNikName != m.GetString(0))
                    {
                        P.transform.position = new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
                        Test = P;
                        P = null;
                    }
                    else
                    {
                        Test = P;
                        Debug.Log("Move Msg");
                    }

                    break;

                // Shows the error popup, then reloads scene 0, which rebuilds this component and
                // reconnects through Start.
                case "DisconnectToServer":
                    textmes.text = ("Ошибка подключения");
                    mes.SetActive(true);
                    SceneManager.LoadScene(0);
                    Debug.Log("Move Msg");
                    break;

                // Iterates over a copy from ToArray so entries can be removed inside the loop;
                // every entry with the nick is removed. Then the player object ("Player_" plus
                // nick) and the online row (named by nick) are destroyed.
                case "Disconnect":
                    foreach (UserInfo player in _players.ToArray())
                    {
                        if (player.UserNikName == m.GetString(0))
                        {
                            _players.Remove(player);
                        }
                    }
                    Debug.Log("dis: " + m.GetString(0));
                    Destroy(GameObject.Find("Player_" + m.GetString(0)));
                    Destroy(GameObject.Find(m.GetString(0)));
                    break;

                case "Isconnect":
                    break;
            }
        }
        // Cleared only after every queued message has been handled this frame.
        _ms.Clear();
    }

    /// <summary>
    /// Tells the server the player is leaving before the application closes.
    /// </summary>
    public void OnApplicationQuit()
    {
        _connect.Send("exitgame");
        Application.Quit();
    }

    /// <summary>
    /// Waits one second of scaled game time, then quits.
    /// </summary>
    IEnumerator _Exit()
    {
        yield return new WaitForSeconds(1f);
        Application.Quit();
    }

    /// <summary>
    /// Requests a spawn; the reply is handled by the "Spawn" case.
    /// </summary>
    public void Spawn()
    {
        _connect.Send("Spawn");
    }

    /// <summary>
    /// Shows loading panel 10 before the request. Several reply cases, including "Load_Group", hide
    /// it again.
    /// </summary>
    public void _Group()
    {
        _objectPanel[10].SetActive(true);
        _connect.Send("Create_Group");
    }

    /// <summary>
    /// The "Load_Group" reply hides panel 10 and shows either the group panel or the no-group menu.
    /// </summary>
    public void load_Group()
    {
        _objectPanel[10].SetActive(true);
        _connect.Send("Load_Group");
    }

    public void back_Group()
    {
        _GroupObj[1].SetActive(false);
    }
    public void back_GroupMenu()
    {
        _GroupObj[0].SetActive(false);
    }

    /// <summary>
    /// The first connection step, started from Start. On success the Client is passed to JoinRoom;
    /// on failure only the status text changes and nothing retries.
    /// </summary>
    public void ConnectServer()
    {
        infMesg = "Проверка подключения";
        PlayerIO.Connect("YOUR_PLAYERIO_GAME_ID", "Public", "Player", null, null, null, (Client cl) =>
        {
            Debug.Log("Connect to Server");
            infMesg = "Установка подключения";
            JoinRoom(cl);
        },
        (PlayerIOError er) =>
        {
            Debug.LogError("CONNECT ERR: " + er.Message);
            infMesg = "Ошибка подключения";
        });
    }

    /// <summary>
    /// Creates or joins room "game" of type "s1" as visible, with no room or join data. In the
    /// success callback, the handler is subscribed before "Version" is sent, so its reply cannot be
    /// missed. On failure only the status text and the log change.
    /// </summary>
    public void JoinRoom(Client c)
    {
        _client = c;
        _client.Multiplayer.CreateJoinRoom("game", "s1", true, null, null, delegate
        (Connection con) {
            Debug.Log("Join to Room");
            infMesg = "Подключения к серверу.";
            mMenu();
            _connect = con;
            _connect.OnMessage += _connect_OnMessage;
            _connect.Send("Version");
        },
        (PlayerIOError er) =>
        {
            infMesg = "Нет подключения к серверу.";
            Debug.LogError("ERROR: Join Room| " + er.Message);
        });
    }

    /// <summary>
    /// Name (field 2) and password (field 5) must each be longer than 2 characters, so "ab" is
    /// rejected and "abc" accepted. The confirmation (field 6) must match the password exactly,
    /// case included. Only the name and password are sent; the reply arrives as "MesgReg".
    /// </summary>
    public void Registration()
    {
        if (_listInputFiled[2].text.Length > 2 && _listInputFiled[5].text.Length > 2)
        {
            if (_listInputFiled[5].text == _listInputFiled[6].text)
            {
                _connect.Send("Registration",
                _listInputFiled[2].text, _listInputFiled[5].text);
            }
            else
            {
                _infMesgReg.text = "Пароли не совпадают!";
            }
        }
        else
        {
            _infMesgReg.text = "Минимум 3 символа";
        }
    }

    /// <summary>
    /// Sends the online flag as false.
    /// </summary>
    public void onlinee()
    {
        Debug.Log("ffff");
        _connect.Send("IsOnline", false);
    }

    /// <summary>
    /// Destroys every existing object tagged "maild" or "maild1", then asks for the list again;
    /// each "loadmail" reply builds one row. Without this clearing, rows from earlier requests
    /// would stay next to the new ones.
    /// </summary>
    public void loadmail()
    {
        respawns = GameObject.FindGameObjectsWithTag("maild");
        respawns1 = GameObject.FindGameObjectsWithTag("maild1");

        Debug.Log(respawns.Length);
        for (int i = 0; i < respawns.Length; i++)
        {
            Destroy(respawns[i]);
        }
        for (int i = 0; i < respawns1.Length; i++)
        {
            Destroy(respawns1[i]);
        }
        _connect.Send("loadmail");
    }

    /// <summary>
    /// Leaves character selection (panel 19) for the login panel (0).
    /// </summary>
    public void select_login()
    {
        _objectPanel[19].SetActive(false);
        _objectPanel[0].SetActive(true);
        
    }

    /// <summary>
    /// Opens character selection (19) together with creation panel 20.
    /// </summary>
    public void create_select()
    {
        _objectPanel[19].SetActive(true);
        _objectPanel[20].SetActive(true);
    }

    /// <summary>
    /// Hide and show panel 5.
    /// </summary>
    public void PanelFalse()
    {
        _objectPanel[5].SetActive(false);
    }
    public void PanelTrue()
    {
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Returns to panel 18 and hides the login, registration and game panels.
    /// </summary>
    public void BackMainMenuIsReg()
    {
        _objectPanel[18].SetActive(true);
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(false);
    }
    public void exits()
    {
        Application.Quit();

    }

    /// <summary>
    /// Shows registration panel 1 and hides the others in the group.
    /// </summary>
    public void RegistrationMenu()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(true);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(false);
    }
    /// <summary>
    /// Also called from the room-join callback, so the menu appears as soon as the connection is
    /// ready.
    /// </summary>
    public void mMenu()
    {
        _objectPanel[18].SetActive(true);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[8].SetActive(false);
    }

    /// <summary>
    /// Shows inventory panel 4 with panel 14 and hides the rest. Panel 5 is switched off and on
    /// again, which runs OnDisable and then OnEnable on its components and restarts anything they
    /// begin on enable. The other menu methods below repeat this.
    /// </summary>
    public void mInventory()
    {
        GameObject u1 = GameObject.Find("PlayerPers");
        if (slo = u1)
            Debug.Log("Персонаж удален");
        else if (slo == u1)
        {
            Debug.Log("Перс Готов");
        }
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(true);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[13].SetActive(false);
        _objectPanel[14].SetActive(true);
        _objectPanel[15].SetActive(false);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(false);
    }
    /// <summary>
    /// Shows character panel 2 with panel 14 and hides the other menu panels.
    /// </summary>
    public void mPers()
    {
        GameObject u0 = GameObject.Find("PlayerPers");
        if (slo != u0)
            Debug.Log("Персонаж уже существует");
        else if (slo == u0)
        {
            Debug.Log("Перс добавлен");
        }
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(true);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[13].SetActive(false);
        _objectPanel[14].SetActive(true);
        _objectPanel[15].SetActive(false);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Shows panels 6 and 16 for mail and hides the other menu panels.
    /// </summary>
    public void mMail()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(true);
        _objectPanel[8].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(false);
        _objectPanel[16].SetActive(true);
        _objectPanel[17].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Shows panels 6 and 15 and hides the other menu panels.
    /// </summary>
    public void mZdanie()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(true);
        _objectPanel[8].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(true);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Shows online panel 7 with panel 15 and hides the other menu panels.
    /// </summary>
    public void mOnline()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[7].SetActive(true);
        _objectPanel[8].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(true);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Shows panel 8 with panel 15 and hides the other menu panels.
    /// </summary>
    public void mAbout()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(true);
        _objectPanel[9].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(true);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Shows settings panel 17 with panel 15 and hides the other menu panels.
    /// </summary>
    public void mSettings()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(true);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(true);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }
    /// <summary>
    /// Shows chat panel 9 with panel 15 and hides the other menu panels.
    /// </summary>
    public void mChat()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(true);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(true);
        _objectPanel[16].SetActive(false);
        _objectPanel[17].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[5].SetActive(true);
    }

    /// <summary>
    /// Shows shop panel 12 and hides the rest, panel 5 included.
    /// </summary>
    public void shopActive()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(true);
        _objectPanel[14].SetActive(false);
        _objectPanel[15].SetActive(false);
        _objectPanel[16].SetActive(false);
    }

    /// <summary>
    /// Shows tavern panel 13 and hides the rest, panel 5 included.
    /// </summary>
    public void tavernaActive()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[5].SetActive(false);
        _objectPanel[6].SetActive(false);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[13].SetActive(true);
        _objectPanel[16].SetActive(false);
    }

    /// <summary>
    /// Leaves the tavern: hides panel 13 and shows panels 6 and 5.
    /// </summary>
    public void tavernaDeactive()
    {
        _objectPanel[0].SetActive(false);
        _objectPanel[1].SetActive(false);
        _objectPanel[2].SetActive(false);
        _objectPanel[3].SetActive(false);
        _objectPanel[4].SetActive(false);
        _objectPanel[6].SetActive(true);
        _objectPanel[8].SetActive(false);
        _objectPanel[9].SetActive(false);
        _objectPanel[10].SetActive(false);
        _objectPanel[11].SetActive(false);
        _objectPanel[12].SetActive(false);
        _objectPanel[13].SetActive(false);
        _objectPanel[16].SetActive(false);
        _objectPanel[5].SetActive(true);
    }

    /// <summary>
    /// Step forward and back between tavern panels 0, 1 and 2.
    /// </summary>
    public void taverna1a()
    {
        _tavernaPanel[0].SetActive(false);
        _tavernaPanel[1].SetActive(true);
    }

    public void taverna1d()
    {
        _tavernaPanel[0].SetActive(true);
        _tavernaPanel[1].SetActive(false);
    }

    public void taverna2a()
    {
        _tavernaPanel[1].SetActive(false);
        _tavernaPanel[2].SetActive(true);
    }

    public void taverna2d()
    {
        _tavernaPanel[1].SetActive(true);
        _tavernaPanel[2].SetActive(false);
    }

    /// <summary>
    /// Selects the first item. Its panel (index 0) is shown, the other even-indexed item panels are
    /// hidden, and every odd-indexed detail panel is closed. The next five methods do the same for
    /// items 2, 4, 6, 8 and 10.
    /// </summary>
    public void tavernaYabloko()
    {
        _tavernaObjectUi[0].SetActive(true);
        _tavernaObjectUi[2].SetActive(false);
        _tavernaObjectUi[4].SetActive(false);
        _tavernaObjectUi[6].SetActive(false);
        _tavernaObjectUi[8].SetActive(false);
        _tavernaObjectUi[10].SetActive(false);
        _tavernaObjectUi[1].SetActive(false);
        _tavernaObjectUi[3].SetActive(false);
        _tavernaObjectUi[5].SetActive(false);
        _tavernaObjectUi[7].SetActive(false);
        _tavernaObjectUi[9].SetActive(false);
        _tavernaObjectUi[11].SetActive(false);
    }

    /// <summary>
    /// Flips the first item's detail panel (index 1) and its flag t1; each *Bool method below does
    /// the same for its own detail index and flag.
    /// </summary>
    public void tavernaYablokoBool()
    {
        if (t1 == false)
        {
            _tavernaObjectUi[1].SetActive(true);
            t1 = true;
        }
        else if (t1 == true)
        {
            _tavernaObjectUi[1].SetActive(false);
            t1 = false;
        }
    }

    public void tavernaHleb()
    {
        _tavernaObjectUi[0].SetActive(false);
        _tavernaObjectUi[2].SetActive(true);
        _tavernaObjectUi[4].SetActive(false);
        _tavernaObjectUi[6].SetActive(false);
        _tavernaObjectUi[8].SetActive(false);
        _tavernaObjectUi[10].SetActive(false);
        _tavernaObjectUi[1].SetActive(false);
        _tavernaObjectUi[3].SetActive(false);
        _tavernaObjectUi[5].SetActive(false);
        _tavernaObjectUi[7].SetActive(false);
        _tavernaObjectUi[9].SetActive(false);
        _tavernaObjectUi[11].SetActive(false);
    }

    public void tavernaHlebBool()
    {
        if (t2 == false)
        {
            _tavernaObjectUi[3].SetActive(true);
            t2 = true;
        }
        else if (t2 == true)
        {
            _tavernaObjectUi[3].SetActive(false);
            t2 = false;
        }
    }

    public void tavernaSup()
    {
        _tavernaObjectUi[0].SetActive(false);
        _tavernaObjectUi[2].SetActive(false);
        _tavernaObjectUi[4].SetActive(true);
        _tavernaObjectUi[6].SetActive(false);
        _tavernaObjectUi[8].SetActive(false);
        _tavernaObjectUi[10].SetActive(false);
        _tavernaObjectUi[1].SetActive(false);
        _tavernaObjectUi[3].SetActive(false);
        _tavernaObjectUi[5].SetActive(false);
        _tavernaObjectUi[7].SetActive(false);
        _tavernaObjectUi[9].SetActive(false);
        _tavernaObjectUi[11].SetActive(false);
    }

    public void tavernaSupBool()
    {
        if (t3 == false)
        {
            _tavernaObjectUi[5].SetActive(true);
            t3 = true;
        }
        else if (t3 == true)
        {
            _tavernaObjectUi[5].SetActive(false);
            t3 = false;
        }
    }

    public void tavernaKaha()
    {
        _tavernaObjectUi[0].SetActive(false);
        _tavernaObjectUi[2].SetActive(false);
        _tavernaObjectUi[4].SetActive(false);
        _tavernaObjectUi[6].SetActive(true);
        _tavernaObjectUi[8].SetActive(false);
        _tavernaObjectUi[10].SetActive(false);
        _tavernaObjectUi[1].SetActive(false);
        _tavernaObjectUi[3].SetActive(false);
        _tavernaObjectUi[5].SetActive(false);
        _tavernaObjectUi[7].SetActive(false);
        _tavernaObjectUi[9].SetActive(false);
        _tavernaObjectUi[11].SetActive(false);
    }

    public void tavernaKahaBool()
    {
        if (t4 == false)
        {
            _tavernaObjectUi[7].SetActive(true);
            t4 = true;
        }
        else if (t4 == true)
        {
            _tavernaObjectUi[7].SetActive(false);
            t4 = false;
        }
    }

    public void tavernaKurka()
    {
        _tavernaObjectUi[0].SetActive(false);
        _tavernaObjectUi[2].SetActive(false);
        _tavernaObjectUi[4].SetActive(false);
        _tavernaObjectUi[6].SetActive(false);
        _tavernaObjectUi[8].SetActive(true);
        _tavernaObjectUi[10].SetActive(false);
        _tavernaObjectUi[1].SetActive(false);
        _tavernaObjectUi[3].SetActive(false);
        _tavernaObjectUi[5].SetActive(false);
        _tavernaObjectUi[7].SetActive(false);
        _tavernaObjectUi[9].SetActive(false);
        _tavernaObjectUi[11].SetActive(false);
    }

    public void tavernaKurkaBool()
    {
        if (t5 == false)
        {
            _tavernaObjectUi[9].SetActive(true);
            t5 = true;
        }
        else if (t5 == true)
        {
            _tavernaObjectUi[9].SetActive(false);
            t5 = false;
        }
    }

    public void tavernaOkorok()
    {
        _tavernaObjectUi[0].SetActive(false);
        _tavernaObjectUi[2].SetActive(false);
        _tavernaObjectUi[4].SetActive(false);
        _tavernaObjectUi[6].SetActive(false);
        _tavernaObjectUi[8].SetActive(false);
        _tavernaObjectUi[10].SetActive(true);
        _tavernaObjectUi[1].SetActive(false);
        _tavernaObjectUi[3].SetActive(false);
        _tavernaObjectUi[5].SetActive(false);
        _tavernaObjectUi[7].SetActive(false);
        _tavernaObjectUi[9].SetActive(false);
        _tavernaObjectUi[11].SetActive(false);
    }

    public void tavernaOkorokBool()
    {
        if (t6 == false)
        {
            _tavernaObjectUi[11].SetActive(true);
            t6 = true;
        }
        else if (t6 == true)
        {
            _tavernaObjectUi[11].SetActive(false);
            t6 = false;
        }
    }

    /// <summary>
    /// Closes the tavern result window.
    /// </summary>
    public void tavernaOkno()
    {
        _tavernaPanel[3].SetActive(false);
    }

    /// <summary>
    /// Shows HP as current/max before asking the server, opens the result window and sends "T1";
    /// the "taverna" or "taverna2" reply writes the result text.
    /// </summary>
    public void T1()
    {
        _tavernaText[1].text = ("Всего " + _Info_.CurHp.ToString() + "/" + _Info_.MaxHp.ToString());
        _tavernaPanel[3].SetActive(true);
        _connect.Send("T1");
    }

    /// <summary>
    /// Sends the text of input field 8; the line is shown only when the server's "Chat" message
    /// comes back.
    /// </summary>
    public void SendMsgChat()
    {
        _connect.Send("Chat", _listInputFiled[8].text); // Send Chat Msg
    }

    /// <summary>
    /// Sends the private text together with the recipient nick stored on a ChatSend component. It
    /// requires an active object tagged "miniyu_tcp"; if there is none, FindGameObjectWithTag
    /// returns null and the GetComponent call throws.
    /// </summary>
    public void SendMsgChatLs()
    {
        _connect.Send("ChatLs", InputFiledLs.text, GameObject.FindGameObjectWithTag("miniyu_tcp").GetComponent<ChatSend>().komy_nik);
    }

    /// <summary>
    /// Destroys the object named exactly after the local nick, such as the online row built at
    /// Login.
    /// </summary>
    public void delUs()
    {
        Destroy(GameObject.Find(string.Empty + _Info_.UserNikName));
    }
    /// <summary>
    /// Closes update panel 11.
    /// </summary>
    public void versionFalse()
    {
        _objectPanel[11].SetActive(false);

    }
    public void vvvvv()
    {
        _connect.Send("qv2");

    }

    public void cas()
    {
        _connect.Send("time");
    }


    /// <summary>
    /// Opens _objectUi[0]; p1a then toggles _objectUi[1] with the flag p1e, and p2 and p2a do the
    /// same for indices 2 and 3 with p2e.
    /// </summary>
    public void p1()
    {
        _objectUi[0].SetActive(true);
    }

    public void p1a()
    {
        if (p1e == false)
        {
            Debug.Log("1");
            _objectUi[1].SetActive(true);
            p1e = true;
        }
        else if (p1e == true)
        {
            _objectUi[1].SetActive(false);
            p1e = false;
            Debug.Log("2");
        }
    }

    /// <summary>
    /// Each shop button sends its own fixed request type and nothing else.
    /// </summary>
    public void shop1()
    {
        _connect.Send("shop1");
    }

    public void p2()
    {
        _objectUi[2].SetActive(true);
    }

    public void p2a()
    {
        if (p2e == false)
        {
            Debug.Log("1");
            _objectUi[3].SetActive(true);
            p2e = true;
        }
        else if (p2e == true)
        {
            _objectUi[3].SetActive(false);
            p2e = false;
            Debug.Log("2");
        }
    }

    public void shop2()
    {
        _connect.Send("shop2");
    }
    public void shop3()
    {
        _connect.Send("shop3");
    }

    public void shop4()
    {
        _connect.Send("shop4");
    }

    /// <summary>
    /// Asks for both inventory lists; the replies arrive as "Inventoryc" and "Inventoryp" and fill
    /// the slot components.
    /// </summary>
    public void inv()
    {
        _connect.Send("Inventory");
        _connect.Send("UsersInventoryProfil");
    }
    public void inv2()
    {
        _connect.Send("tr");
    }
    /// <summary>
    /// Sends lowercase "spawn", a different type string from the "Spawn" that Spawn() sends.
    /// </summary>
    public void spawn()
    {
        _connect.Send("spawn");
    }
    /// <summary>
    /// Opens a fixed external page in the system browser.
    /// </summary>
    public void offsait()
    {
        Application.OpenURL("https://vk.com/example_community");

    }
    /// <summary>
    /// Switches Test's object to direct control by marking it the main player and turning off its
    /// tauch component; Stouch does the reverse. Both need Test to be set first.
    /// </summary>
    public void Sjostik()
    {
        Test.GetComponent<PlayerController>().IsMain = true;
        Test.GetComponent<tauch>().enabled = false;
    }
    public void Stouch()
    {
        Test.GetComponent<PlayerController>().IsMain = false;
        Test.GetComponent<tauch>().enabled = true;
    }
}
