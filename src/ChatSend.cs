/*
 * Sends the input field's text through _Clients as a '|'-separated command, either to world chat
 * or to the player named in komy_nik, depending on ChatActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatSend : MonoBehaviour
{
    public Clients _Clients;
    public loadPlayer _loadPlayer;

    public InputField _text;
    public GameObject _menu;

    //0 - обший чат
    //1 - личные сообщения
    public int ChatActive;
    public Text ChatActiveText;
    public string komy_nik;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ChatActiveWorld()
    {
        ChatActiveText.text = "Мир";
        ChatActive = 0;
    }
    public void ChatActiveLs()
    {
        ChatActive = 1;
        // komy_nik is read at this moment, so chats.menu() must set it first, or the label shows
        // the previous name.
        ChatActiveText.text = "Сообщение " + komy_nik;
    }

    public void Chat_Send()
    {
        // For example, text "hi", floor 1, hairstyle 2 and lvl 5 send "ChatWorld|hi|1|2|5"; values
        // other than 0 and 1 send nothing.
        if (ChatActive == 0)
        {
            Debug.Log("сообщение в мир");
            _Clients.Send("ChatWorld" + "|" + _text.text + "|" + _loadPlayer.floor + "|" + _loadPlayer.hairstyle + "|" + _loadPlayer.lvl);
        }
        else if (ChatActive == 1)
        {
            Debug.Log("сообщение в личку");
            _Clients.Send("ChatLs" + "|" + komy_nik + "|" + _text.text + "|" + _loadPlayer.floor + "|" + _loadPlayer.hairstyle + "|" + _loadPlayer.lvl);
        }
    }

}
