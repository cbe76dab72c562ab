/*
 * Keeps one TCP connection to the game server and dispatches each text line it receives to the UI
 * and game components wired in the inspector. Start or ConnectToServer opens the socket and its
 * reader and writer. Update polls the stream and hands each line to OnIncomingData, which splits
 * it on '|' and switches on the first field. Send writes a line back. socketReady is shared by all
 * of these and gates reads, writes and closing. Many replies trigger further requests: load_player
 * and pet_update both send "pet|".
 */
using System;
using System.Net.Sockets;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Clients : MonoBehaviour
{
	public Text TitleText;
	public bool AndroidIsWindows;
	/// <summary>
	/// Platform tag rewritten every frame by Update: true gives "android", false gives "windows".
	/// moving_online compares it with the sender's tag.
	/// </summary>
	public string _AndroidIsWindows;
	public string host = "203.0.113.15";
	public int port = 7777;

	public GameObject loading;
	public GameObject msg;
	public Text _msg;
	public TextMeshProUGUI wapnet;
	public ChatAll _ChatAll;
	public player_online _player_online;
	public Registration _Registration;
	public Logins _Logins;
	public selectedPlayer _selectedPlayer;
	public createPlayers _createPlayers;
	public loadPlayer _loadPlayer;
	public editpasword _editpasword;
	public Stats _Stats;
	public Inventory _Inventorys;
	public Shop _shop;
	public PetPanel _pet;

  	/// <summary>
  	/// Becomes true only after the client, stream, writer and reader all exist. Send, Update and
  	/// CloseSocket check it first, and both connect methods return early once it is true.
  	/// </summary>
  	private bool socketReady;
  	private TcpClient socket;
  	private NetworkStream stream;
  	private StreamWriter writer;
  	private StreamReader reader;
  	
  	void Start()
    {
        if (socketReady) return;

        // On failure socketReady stays false, so Send silently drops messages and ConnectToServer
        // can still try again.
        try
        {
            socket = new TcpClient(host, port);
            stream = socket.GetStream();
            writer = new StreamWriter(stream);
            reader = new StreamReader(stream);
            socketReady = true;
            Send("Connected|");
            wapnet.text = "net";
        }
        catch (Exception e)
        {
            wapnet.text = "wap";
            Debug.Log("Socket error: " + e.Message);
        }
    }
    public void ConnectToServer() {
        if (socketReady) return;
        // An empty host field keeps the current host. A non-numeric or zero port leaves TryParse's
        // 0, so the current port is kept; for example, "abc" gives 0 and port stays unchanged.
        string hostInput = GameObject.Find("HostInput").GetComponent<InputField>().text;
        if (hostInput != string.Empty)
        host = hostInput;
        int portInput; int.TryParse(GameObject.Find("PortInput").GetComponent<InputField>().text, out portInput);
        if (portInput != 0)
        port = portInput;
        try {
            socket = new TcpClient(host, port);
            stream = socket.GetStream();
            writer = new StreamWriter(stream);
            reader = new StreamReader(stream);
            socketReady = true;
            Send("Connected|");
        }
        catch (Exception e) {
            Debug.Log("Socket error: " + e.Message);
        }
    }
    void Update()
    {
    	if(AndroidIsWindows){ 
    	_AndroidIsWindows = "android";
    	}else if(!AndroidIsWindows){
    	_AndroidIsWindows = "windows";
    	}
        // Handles at most one line per frame, and only when bytes are already waiting. A null from
        // ReadLine is skipped.
        if (socketReady && stream.DataAvailable)
        {
            string data = reader.ReadLine();
            if (data != null)
                OnIncomingData(data);
        }
    }

    public void Send(string data)
    {
        if (!socketReady)
            return;

        // Flush sends the line at once instead of leaving it in the StreamWriter buffer.
        writer.WriteLine(data);
        writer.Flush();
    }
	public void testsms(){
	Send("ChatSystem|артифакт тест");
	}
    void OnIncomingData(string data)
    {   
    	// The command is in s[0] and the following fields are positional. Commands not listed fall
    	// through the switch and are ignored.
    	string[] s = data.Split('|');
    	switch (s[0])
        {
        	case "Error":
		    msg.SetActive(true);
		    _msg.text = s[1];
			break;
			
			case "Connected":
			break;
			
			case "Registration":
			// Replies are matched against exact server text, so any change to these strings on
			// either side stops the branch from firing.
			if("Данный логин введен не корректно попробуйте другой." == s[1]){
			_Registration._MSG();
			_Registration._msg.text = s[1];
			}if("Успех" == s[1]){
			_Registration._acc.gameObject.SetActive(true);
			_Registration._reg.gameObject.SetActive(false);
			_Registration._slotCreate1.gameObject.SetActive(true);
			_Registration._slotCreate2.gameObject.SetActive(true);
			_Registration._slotCreate3.gameObject.SetActive(true);
			}
			break;
			
			case "Logins":
			if("не правильный логин или пароль." == s[1]){
			_Registration._MSG();
			_Registration._msg.text = s[1];
			}
			else{
			// Any Logins reply other than the error text counts as success, including each slot
			// reply below, so acctrue runs once per slot line.
			_Logins.acctrue();
			}
			// Slot replies carry floor, hairstyle, clothing, weapon and nick in s[2] to s[6].
			// "player_N" writes index N-1 of the _selectedPlayer arrays; for example, player_2
			// fills index 1.
			if("player_1" == s[1]){
				_Logins.Slot1();
				_selectedPlayer.floor[0] = (int.Parse(s[2]));
				_selectedPlayer.hairstyle[0] = (int.Parse(s[3]));
				_selectedPlayer.clothing[0] = (int.Parse(s[4]));
				_selectedPlayer.weapon[0] = (int.Parse(s[5]));
				_selectedPlayer._nik[0] = (s[6]);
			}if("player_2" == s[1]){
				_Logins.Slot2();
				_selectedPlayer.floor[1] = (int.Parse(s[2]));
				_selectedPlayer.hairstyle[1] = (int.Parse(s[3]));
				_selectedPlayer.clothing[1] = (int.Parse(s[4]));
				_selectedPlayer.weapon[1] = (int.Parse(s[5]));
				_selectedPlayer._nik[1] = (s[6]);
			}if("player_3" == s[1]){
				_Logins.Slot3();
				_selectedPlayer.floor[2] = (int.Parse(s[2]));   
				_selectedPlayer.hairstyle[2] = (int.Parse(s[3]));
				_selectedPlayer.clothing[2] = (int.Parse(s[4]));
				_selectedPlayer.weapon[2] = (int.Parse(s[5]));
				_selectedPlayer._nik[2] = (s[6]);
			}
			break;
			
			case "Create_player":
			Debug.Log("ok0");
			if("успешно" == s[1]){
			_createPlayers._createAcc.gameObject.SetActive(false);
			_createPlayers._acc.gameObject.SetActive(true);
			Debug.Log("ok");
			// s[2] is the slot number as "1" to "3" and s[3] is the new nick. That slot's create
			// button is hidden and its select button shown.
			if(s[2] == "1") {Debug.Log("ok1");_selectedPlayer._nik[0] = (s[3]);
			_Logins._slotCreate1.gameObject.SetActive(false);
			_Logins._slotSel1.gameObject.SetActive(true);}
			if(s[2] == "2") {Debug.Log("ok2");_selectedPlayer._nik[1] = (s[3]);
			_Logins._slotCreate2.gameObject.SetActive(false);
			_Logins._slotSel2.gameObject.SetActive(true);}
			if(s[2] == "3") {Debug.Log("ok3");_selectedPlayer._nik[2] = (s[3]);
			_Logins._slotCreate3.gameObject.SetActive(false);
			_Logins._slotSel3.gameObject.SetActive(true);}
			}if("Данный ник уже занят." == s[1]){
			_createPlayers._acc.gameObject.SetActive(false);
			_createPlayers._createAcc.gameObject.SetActive(true);
			_Registration._MSG();
			_Registration._msg.text = s[1];
			}
			break;
			
			case "load_player":
			// The whole unsplit line goes to _loadPlayer, which parses it itself. Pet data is
			// requested only after Login1 has run.
			_loadPlayer.itemsDataString = data;
			_loadPlayer.Login1();
			Send("pet|");
			testsms();
			msg.SetActive(true);
			_msg.text = "Я родился";
			break;
			
			case "load_online":
			_player_online._data = s[1];
			_player_online._spawn();
			break;
			
			case "moving_online":
			// Updates for the local player's own nick are skipped. s[1] names the object "Player_"
			// + nick, s[2] is the sender's platform tag, s[3] and s[4] are the position, and s[5]
			// and s[6] are the last move direction.
			if(s[1] != _loadPlayer.nik){
			var _player = GameObject.Find("Player_" + s[1]);
			if(_player == null) break;
			
			string[] _move_xA;
			string[] _move_yA;
			string _move_x_r;
			string _move_y_r;
			string[] _move_xAxis;
			string[] _move_yAxis;
			string _move_xAxis_r;
			string _move_yAxis_r;
			
			
			// When both sides are on the same platform, the numbers are parsed as they arrive.
			if(_AndroidIsWindows == s[2]){
			float _play_x = float.Parse(s[3]);
			float _play_y = float.Parse(s[4]);
			_player.transform.position = new Vector3(_play_x, _play_y, 0);
			_player.GetComponent<PlayerController>().lastMove = new Vector2(float.Parse(s[5]), float.Parse(s[6])); 
			_player.GetComponent<PlayerController>().moving_android();
			}
			// From a windows sender to an android receiver, each number is split on ',' and
			// rejoined with '.' before float.Parse, which uses the current culture's separator;
			// for example, "3,25" becomes "3.25".
			if(_AndroidIsWindows == "android" && s[2] == "windows"){
			_move_xA = s[3].Split(new char[] { ',' });
			_move_yA = s[4].Split(new char[] { ',' });
			_move_x_r = string.Join(".", _move_xA);
			_move_y_r = string.Join(".", _move_yA);
			_player.transform.position = new Vector3(float.Parse(_move_x_r), float.Parse(_move_y_r), 0);
			
			
			_move_xAxis = s[5].Split(new char[] { ',' });
			_move_yAxis = s[6].Split(new char[] { ',' });
			_move_xAxis_r = string.Join(".", _move_xAxis);
			_move_yAxis_r = string.Join(".", _move_yAxis);
			_player.GetComponent<PlayerController>().lastMove = new Vector2(float.Parse(_move_xAxis_r), float.Parse(_move_yAxis_r)); 
			_player.GetComponent<PlayerController>().moving_android();
			}
			// From an android sender to a windows receiver, the swap is reversed: "3.25" becomes
			// "3,25".
			if(_AndroidIsWindows == "windows" && s[2] == "android"){
			_move_xA = s[3].Split(new char[] { '.' });
			_move_yA = s[4].Split(new char[] { '.' });
			_move_x_r = string.Join(",", _move_xA);
			_move_y_r = string.Join(",", _move_yA);
			_player.transform.position = new Vector3(float.Parse(_move_x_r), float.Parse(_move_y_r), 0);
			
			
			_move_xAxis = s[5].Split(new char[] { '.' });
			_move_yAxis = s[6].Split(new char[] { '.' });
			_move_xAxis_r = string.Join(",", _move_xAxis);
			_move_yAxis_r = string.Join(",", _move_yAxis);
			_player.GetComponent<PlayerController>().lastMove = new Vector2(float.Parse(_move_xAxis_r), float.Parse(_move_yAxis_r)); 
			_player.GetComponent<PlayerController>().moving_android();
			}
			}
			break;
			
			case "ref_player":
			// As with load_player, the raw line is passed on and Ref parses it.
			_loadPlayer.itemsDataStringRef = data;
			_loadPlayer.Ref();
			testsms();
			break;
			
			case "ChatWorld":
			// World chat fields are s[1] nick, s[2] text, s[3] floor, s[4] hairstyle and s[5] lvl.
			// chat() reads them back from _ChatAll, so they must be set first.
			_ChatAll.text = s[2];
			_ChatAll.nik = s[1];
			_ChatAll.floor = s[3];
			_ChatAll.hairstyle = s[4];
			_ChatAll.lvl = s[5];
			_ChatAll.chat();
			break;
			
			case "ChatSystem":
			// Each system line is appended in yellow rich-text tags with its own newline, so the
			// text keeps growing with every message.
			_ChatAll.systemchat.text += "<color=#ffff00>"+ s[1] +"</color>\n";
			break;
			
			case "ChatLs":
			// For a private message, s[1] is the sender and s[2] the recipient. It is shown only
			// when the recipient equals this player's nick, with text, floor, hairstyle and lvl in
			// s[3] to s[6].
			if(s[2] == _loadPlayer.nik){
			_ChatAll.nik = s[1];
			_ChatAll.text = s[3];
			_ChatAll.floor = s[4];
			_ChatAll.hairstyle = s[5];
			_ChatAll.lvl = s[6];
			_ChatAll.ChatLs();
			}
			break;
			
			case "edit_pass_menu":
			// All three known replies show the same error panel with the reply text. Any other
			// reply leaves the panel untouched.
			if(s[1] == "Не правильный логин."){
			_editpasword.Errors.gameObject.SetActive(true);
			_editpasword.error.text = s[1];
			}else if(s[1] == "Не правильный пароль."){
			_editpasword.Errors.gameObject.SetActive(true);
			_editpasword.error.text = s[1];
			}else if(s[1] == "Пароль был успешно изменен."){
			_editpasword.Errors.gameObject.SetActive(true);
			_editpasword.error.text = s[1];
			}
			break;
			
			case "statu_save":
			_Stats.itemsDataString = s[1];
			_Stats.otvet();
			break;
			
			case "pet":
			int petid;
			// A pet line needs at least 28 fields, with the pet index in s[27]. Shorter lines or a
			// non-numeric index are dropped.
			if(s.Length < 28 || !int.TryParse(s[27], out petid)) break;
			int[] pv = new int[28];
			bool petFieldsOk = true;
			// Fields 2 to 25 are parsed into pv at the same index, except 22, which stays text.
			// Any parse failure drops the whole line, so no pet array is partly updated.
			for(int pi = 2; pi <= 25; pi++){
			if(pi == 22) continue;
			if(!int.TryParse(s[pi], out pv[pi])){ petFieldsOk = false; break; }
			}
			if(!petFieldsOk) break;
			// The index must fit every pet array, so a single null or short array rejects the
			// line. For example, petid 3 with a 3-element PetLove is dropped.
			if(!IndexFits(petid, _pet.PetNicks, _pet.PetIds, _pet.PetPvpFlags, _pet.PetLevels,
				_pet.pet_max_hp, _pet.pet_cur_hp, _pet.pet_max_mp, _pet.pet_cur_mp,
				_pet.pet_forse, _pet.pet_magic, _pet.pet_buff, _pet.PetLove,
				_pet.pet_pdef, _pet.pet_mdef, _pet.pet_new_stat, _pet.hp_new,
				_pet.mp_new, _pet.force_new, _pet.magic_new, _pet.buff_new,
				_pet.lov_new, _pet.pet_rost, _pet.pet_max_exp, _pet.pet_cur_exp,
				_pet.pet_kill, _pet.pet_haracter)) break;
			_pet.PetNicks[petid] = s[1];
			_pet.PetIds[petid] = pv[2];
			_pet.PetPvpFlags[petid] = pv[3];
			_pet.PetLevels[petid] = pv[4];
			_pet.pet_max_hp[petid] = pv[5];
			_pet.pet_cur_hp[petid] = pv[6];
			_pet.pet_max_mp[petid] = pv[7];
			_pet.pet_cur_mp[petid] = pv[8];
			_pet.pet_forse[petid] = pv[9];
			_pet.pet_magic[petid] = pv[10];
			_pet.pet_buff[petid] = pv[11];
			_pet.PetLove[petid] = pv[12];
			_pet.pet_pdef[petid] = pv[13];
			_pet.pet_mdef[petid] = pv[14];
			_pet.pet_new_stat[petid] = pv[15];
			_pet.hp_new[petid] = pv[16];
			_pet.mp_new[petid] = pv[17];
			_pet.force_new[petid] = pv[18];
			_pet.magic_new[petid] = pv[19];
			_pet.buff_new[petid] = pv[20];
			_pet.lov_new[petid] = pv[21];
			// s[1], s[22] and s[26] are stored as strings; every other field comes from pv.
			_pet.pet_rost[petid] = s[22];
			_pet.pet_max_exp[petid] = pv[23];
			_pet.pet_cur_exp[petid] = pv[24];
			_pet.pet_kill[petid] = pv[25];
			_pet.pet_haracter[petid] = s[26];
			break;
			
			case "pet_update":
			// Reloads the pet panel and then asks for pet data again.
			_pet.petload();
			Send("pet|");
			break;
			
			case "inventory_start":
			// The payload is the raw s[1] string; starts and starts2 read it from the field set
			// just before each call.
			_Inventorys._invStart = s[1];
			_Inventorys.starts();
			break;
			
			case "inventory_profile_start":
			_Inventorys._invProfileStart = s[1];
			_Inventorys.starts2();
			break;
			
			case "inventory_nadet":
			if("Ваш уровень слишком маленький" == s[1]){
			msg.SetActive(true);
			_msg.text = s[1];
			}
			break;
			
			case "shop_start":
			_shop._invStart = s[1];
			_shop.starts();
			break;
			
			case "shop_buy":
			// Each purchase result code maps to a fixed popup text. Unknown codes show nothing.
			if("money_error" == s[1]){
			msg.SetActive(true);
			_msg.text = "Не достаточно денег";
			}
			if("inv_error" == s[1]){
			msg.SetActive(true);
			_msg.text = "Нету места в инвентаре";
			}
			if("buy_yes" == s[1]){
			msg.SetActive(true);
			_msg.text = "Куплено";
			}
			break;
		}
    }
    /// <summary>
    /// Returns false if any collection is null, or the index is negative or not below its Count.
    /// With no collections passed it returns true, because the loop never runs.
    /// </summary>
    private static bool IndexFits(int index, params System.Collections.ICollection[] lists) {
        foreach (System.Collections.ICollection list in lists) {
            if (list == null || index < 0 || index >= list.Count) return false;
        }
        return true;
    }
    private void CloseSocket() {
        // The guard makes a second call return at once, since OnApplicationQuit and OnDisable can
        // both run.
        if (!socketReady) return;
        writer.Close();
        reader.Close();
        socket.Close();
        socketReady = false;
    }
    void OnApplicationQuit() {
        CloseSocket();
    }

    private void OnDisable() {
        CloseSocket();
    }
    
    /// <summary>
    /// The list that comes back is handled by the load_online case.
    /// </summary>
    public void onl(){
	Send("load_online|");
	}
}
