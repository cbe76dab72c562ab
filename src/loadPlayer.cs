/*
 * Loads the player's character from a pipe-separated server record and keeps the HUD in step with
 * it. Login sends the load_player request for loadNik. Login1 splits itemsDataString, copies the
 * fields through _update, spawns a named player object and hides the account panel. Ref applies
 * itemsDataStringRef to the object already in the scene. Every frame, Update redraws the status
 * and stat panels, eases the HP, MP and experience bars toward their current ratios and picks the
 * portrait sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class loadPlayer : MonoBehaviour
{
    public string itemsDataString;
    public string itemsDataStringRef;
    public Clients _Clients;
    public Stats _stats;
    public string loadNik;
    public GameObject acc;
    public GameObject yostik;
    public GameObject _player;
    /// <summary>
    /// Last split record. Index 0 is not read, 1 to 31 feed _update and 32 to 35 hold equipment
    /// ids, so a record needs at least 36 fields.
    /// </summary>
    public string[] Player;
    [Header("Бар персонажа")]
    public Image BarRed;
    public Image ManaBar;
    public Image BarExp;
    public Text lvltext;
    public Image BarRedProfil;
    public Image ManaBarProfil;
    public Text Barhp;
    public Text Barmp;

    [Header("Иконка персонажа")]
    public GameObject panelimage;

    [Header("данние персонажа")]
    public int id;
    public int lvl;
    public string nik;
    public int nik_size;
    public int floor;
    public int hairstyle;
    public int clothing;
    public int weapon;
    public int online;
    public float pos_x;
    public float pos_y;
    public int location;
    public string group;
    public string clan_name;
    public int gold;
    public int real;
    public int max_exp;
    public int cur_exp;
    public int zsp;
    public int max_hp;
    public int cur_hp;
    public int max_mp;
    public int cur_mp;
    public int forse;
    public int magic;
    public int buff;
    public int lov;
    public int pdef;
    public int mdef;
    public int status_group;
    public int new_stat;
    /// <summary>
    /// Portrait sprites: for floor 0 the index is the hairstyle value, and floor 1 uses indices 3
    /// to 5.
    /// </summary>
    public List<Sprite> _pimage = new List<Sprite>();

    [Header("Панель статус персонажа")]
    public List<Text> _statusPanel = new List<Text>();

    /// <summary>
    /// Needs nine entries: 0 to 7 are refreshed in Update, and 8 is set only when a record loads.
    /// </summary>
    [Header("Панель стати персонажа")]
    public List<Text> _statuPanel = new List<Text>();

    // Use this for initialization
    void Start()
    {
        // yostik stays hidden until Login1 shows it.
        yostik.gameObject.SetActive(false);
    }

    /// <summary>
    /// Copies fields 1 to 31 in a fixed order. A non-numeric field throws part way through, leaving
    /// the earlier fields already updated. float.Parse uses the current culture, so the decimal
    /// separator in the record must match it.
    /// </summary>
    void _update()
    {
        id = int.Parse(Player[1]);
        lvl = int.Parse(Player[2]);
        nik = Player[3];
        nik_size = int.Parse(Player[4]);
        floor = int.Parse(Player[5]);
        hairstyle = int.Parse(Player[6]);
        clothing = int.Parse(Player[7]);
        weapon = int.Parse(Player[8]);
        online = int.Parse(Player[9]);
        pos_x = float.Parse(Player[10]);
        pos_y = float.Parse(Player[11]);
        location = int.Parse(Player[12]);
        group = Player[13];
        clan_name = Player[14];
        gold = int.Parse(Player[15]);
        real = int.Parse(Player[16]);
        max_exp = int.Parse(Player[17]);
        cur_exp = int.Parse(Player[18]);
        zsp = int.Parse(Player[19]);
        max_hp = int.Parse(Player[20]);
        cur_hp = int.Parse(Player[21]);
        max_mp = int.Parse(Player[22]);
        cur_mp = int.Parse(Player[23]);
        forse = int.Parse(Player[24]);
        magic = int.Parse(Player[25]);
        buff = int.Parse(Player[26]);
        lov = int.Parse(Player[27]);
        pdef = int.Parse(Player[28]);
        mdef = int.Parse(Player[29]);
        status_group = int.Parse(Player[30]);
        new_stat = int.Parse(Player[31]);
    }
    // Update is called once per frame
    void Update()
    {
        _statusPanel[0].text = nik;
        _statusPanel[1].text = clan_name;
        _statusPanel[2].text = gold.ToString();
        _statusPanel[3].text = real.ToString();
        _statusPanel[4].text = max_exp.ToString();
        _statusPanel[5].text = cur_exp.ToString();
        _statusPanel[6].text = zsp.ToString();

        _statuPanel[0].text = max_hp.ToString();
        _statuPanel[1].text = max_mp.ToString();
        _statuPanel[2].text = forse.ToString();
        _statuPanel[3].text = magic.ToString();
        _statuPanel[4].text = buff.ToString();
        _statuPanel[5].text = lov.ToString();
        _statuPanel[6].text = pdef.ToString();
        _statuPanel[7].text = mdef.ToString();

        if (BarExp != null)
        {
            // Adding 0.1 keeps the divisor nonzero and forces float division. For example, 50 of
            // 100 exp targets 50 / 100.1 ≈ 0.4995. Lerp by deltaTime * 2 closes about 3% of the
            // remaining gap per frame at 60 fps, so the bar glides rather than jumps.
            BarExp.fillAmount = Mathf.Lerp(BarExp.fillAmount, cur_exp / (max_exp + 0.1f), Time.deltaTime * 2);
        }
        if (BarRed != null)
        {
            BarRed.fillAmount = Mathf.Lerp(BarRed.fillAmount, cur_hp / (max_hp + 0.1f), Time.deltaTime * 2);
        }
        if (ManaBar != null)
        {
            ManaBar.fillAmount = Mathf.Lerp(ManaBar.fillAmount, cur_mp / (max_mp + 0.1f), Time.deltaTime * 2);
        }
        lvltext.text = lvl.ToString();

        if (BarRedProfil != null)
        {
            // Profile bars use the same easing as the HUD bars.
            BarRedProfil.fillAmount = Mathf.Lerp(BarRedProfil.fillAmount, cur_hp / (max_hp + 0.1f), Time.deltaTime * 2);
        }
        if (ManaBarProfil != null)
        {
            ManaBarProfil.fillAmount = Mathf.Lerp(ManaBarProfil.fillAmount, cur_mp / (max_mp + 0.1f), Time.deltaTime * 2);
        }
        Barhp.text = cur_hp.ToString() + "/" + max_hp.ToString();
        Barmp.text = cur_mp.ToString() + "/" + max_mp.ToString();

        // Floor 0 uses hairstyle directly as the _pimage index, and floor 1 shifts it by 3, e.g.
        // hairstyle 2 gives sprite 5. For floor 1 a hairstyle outside 0 to 2 leaves the sprite as
        // it was, and so does any other floor value.
        if (floor == 0)
        {
            panelimage.GetComponent<Image>().sprite = _pimage[hairstyle];
        }
        else if (floor == 1)
        {
            if (hairstyle == 0)
            {
                panelimage.GetComponent<Image>().sprite = _pimage[3];
            }
            if (hairstyle == 1)
            {
                panelimage.GetComponent<Image>().sprite = _pimage[4];
            }
            if (hairstyle == 2)
            {
                panelimage.GetComponent<Image>().sprite = _pimage[5];
            }
        }
    }

    public void Login()
    {
        // Only sends the request; Login1 does the parsing from itemsDataString.
        _Clients.Send("load_player|" + loadNik);
    }

    public void Login1()
    {
        Player = itemsDataString.Split(new char[] { '|' });
        _update();
        // Field 31 goes both to _statuPanel[8] and to _stats.point.
        _statuPanel[8].text = new_stat.ToString();
        _stats.point = int.Parse(Player[31]);
        acc.gameObject.SetActive(false);
        yostik.gameObject.SetActive(true);
        float x = float.Parse(Player[10]);
        float y = float.Parse(Player[11]);
        // An existing object with this name is destroyed before spawning, so one Player_<nick>
        // object remains; Ref finds the player by this name.
        Destroy(GameObject.Find("Player_" + Player[3]));
        GameObject Play = Instantiate(_player, new Vector3(x, y, 0), Quaternion.identity);
        Play.name = "Player_" + Player[3];
        Play.GetComponent<PlayerController>()._nik = Player[3];
        Play.GetComponent<PlayerController>().NIK.text = Player[3];
        // Fields 5 to 8 hold appearance: 5 is the floor value (menofwumen on the controller), 6
        // hairstyle, 7 clothes and 8 weapon. Fields 32 to 35 are the four equipment ids, kept as
        // strings.
        Play.GetComponent<PlayerController>().menofwumen = int.Parse(Player[5]);
        Play.GetComponent<PlayerController>().hairstyle = int.Parse(Player[6]);
        Play.GetComponent<PlayerController>().clothes = int.Parse(Player[7]);
        Play.GetComponent<PlayerController>().weapon = int.Parse(Player[8]);
        Play.GetComponent<PlayerController>().shoulders_id = Player[32];
        Play.GetComponent<PlayerController>().bib_id = Player[33];
        Play.GetComponent<PlayerController>().bracers_id = Player[34];
        Play.GetComponent<PlayerController>().boots_id = Player[35];

        // Field 30 picks the nickname colour. Values other than 0 to 3 keep whatever colour NIK
        // already has.
        if (int.Parse(Player[30]) == 0)
        {//без статуса
            Play.GetComponent<PlayerController>().NIK.color = new Color(255, 255, 255);
        }
        else if (int.Parse(Player[30]) == 1)
        {//голубой
            Play.GetComponent<PlayerController>().NIK.color = new Color(0, 191 / 255f, 255 / 255f);
        }
        else if (int.Parse(Player[30]) == 2)
        {//желтый
            Play.GetComponent<PlayerController>().NIK.color = new Color(255 / 255f, 215 / 255f, 0);
        }
        else if (int.Parse(Player[30]) == 3)
        {//розовый
            Play.GetComponent<PlayerController>().NIK.color = new Color(255, 0, 255);
        }
        Play = null;
        Debug.Log("1");
    }
    public void Ref()
    {
        Debug.Log("10");
        Player = itemsDataStringRef.Split(new char[] { '|' });
        _update();
        _statuPanel[8].text = new_stat.ToString();
        _stats.point = int.Parse(Player[31]);
        // GameObject.Find returns null if no Player_<nick> exists, so Login1 must have run for
        // this nick before Ref.
        GameObject player = GameObject.Find("Player_" + Player[3]);
        player.GetComponent<PlayerController>()._nik = Player[3];
        player.GetComponent<PlayerController>().NIK.text = Player[3];
        player.GetComponent<PlayerController>().menofwumen = int.Parse(Player[5]);
        player.GetComponent<PlayerController>().hairstyle = int.Parse(Player[6]);
        player.GetComponent<PlayerController>().clothes = int.Parse(Player[7]);
        player.GetComponent<PlayerController>().weapon = int.Parse(Player[8]);
        player.GetComponent<PlayerController>().shoulders_id = Player[32];
        player.GetComponent<PlayerController>().bib_id = Player[33];
        player.GetComponent<PlayerController>().bracers_id = Player[34];
        player.GetComponent<PlayerController>().boots_id = Player[35];
        // Same colour mapping as in Login1.
        if (int.Parse(Player[30]) == 0)
        {//без статуса
            player.GetComponent<PlayerController>().NIK.color = new Color(255, 255, 255);
        }
        else if (int.Parse(Player[30]) == 1)
        {//голубой
            player.GetComponent<PlayerController>().NIK.color = new Color(0, 191 / 255f, 255 / 255f);
        }
        else if (int.Parse(Player[30]) == 2)
        {//желтый
            player.GetComponent<PlayerController>().NIK.color = new Color(255 / 255f, 215 / 255f, 0);
        }
        else if (int.Parse(Player[30]) == 3)
        {//розовый
            player.GetComponent<PlayerController>().NIK.color = new Color(255, 0, 255);
        }
        player = null;
    }
}
