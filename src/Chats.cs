/*
 * Per-message row: Awake finds ChatSend by the "miniyu_tcp" tag when unassigned, and menu() passes
 * this row's komy_nik to it and shows its menu.
 */
using UnityEngine;

public class chats : MonoBehaviour
{
    public ChatSend _ChatSend;
    public GameObject head;
    public GameObject lvl;
    public GameObject nik;
    public GameObject text;

    public string komy_nik;

    private void Awake()
    {
        if (_ChatSend == null)
        {
            _ChatSend = GameObject.FindGameObjectWithTag("miniyu_tcp").GetComponent<ChatSend>();
        }
    }
    public void menu()
    {
        _ChatSend.komy_nik = komy_nik;
        _ChatSend._menu.SetActive(true);
    }
}
