/*
 * Builds chat message rows in the UI from the sender fields held on this component. A caller fills
 * nik, text, lvl, floor and hairstyle, then calls chat() for the first panel or ChatLs() for the
 * second. Both methods clone the first chat_sms prefab under the matching chat_panel entry and
 * copy the fields into its chats component. They then pick a head sprite from _lp._pimage and
 * append a one-line copy to minichat. The fields are shared state, so they must be set before each
 * call, and the next call reads them again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class ChatAll : MonoBehaviour
{
    public loadPlayer _lp;
    [Header("чат")]
    public GameObject[] chat_panel;
    public GameObject[] chat_sms;

    public string nik;
    public string text;
    public string lvl;
    public string floor;
    public string hairstyle;

    public TextMeshProUGUI minichat;
    public TextMeshProUGUI systemchat;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void chat()
    {
        GameObject chats = Instantiate(chat_sms[0]);
        // Assigning transform.parent keeps the world transform, so the clone can inherit the
        // parent's scaling; the next two lines reset local scale to 1 and local position to the
        // panel origin.
        chats.transform.parent = chat_panel[0].gameObject.transform;
        chats.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        chats.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
        chats.GetComponent<chats>().nik.GetComponent<Text>().text = nik;
        chats.name = "msg_id_";
        chats.GetComponent<chats>().komy_nik = nik;
        chats.GetComponent<chats>().lvl.GetComponent<Text>().text = lvl;
        chats.GetComponent<chats>().text.GetComponent<TextMeshProUGUI>().text = text;

        // With floor "0", hairstyle is used directly as the sprite index, so "2" gives _pimage[2].
        // With floor "1" the index is offset by three, so "1" gives _pimage[4]. Any other floor or
        // hairstyle keeps the prefab's head sprite.
        if (floor == "0")
        {
            int headIndex;
            if (TryGetHeadIndex(out headIndex))
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[headIndex];
            }
        }
        else if (floor == "1")
        {

            if (hairstyle == "0")
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[3];
            }
            if (hairstyle == "1")
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[4];
            }
            if (hairstyle == "2")
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[5];
            }

        }
        minichat.text += nik + " " + text + "\n";
    }

    private bool TryGetHeadIndex(out int index)
    {
        // Returns false for non-numeric text or an index outside _pimage, such as "7" with six
        // sprites, so that branch never indexes past the array.
        return int.TryParse(hairstyle, out index) && index >= 0 && index < _lp._pimage.Count();
    }

    public void ChatLs()
    {
        GameObject chats = Instantiate(chat_sms[0]);
        // Same steps as chat(), but the row goes under the second panel and keeps the clone's
        // default name.
        chats.transform.parent = chat_panel[1].gameObject.transform;
        chats.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        chats.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
        chats.GetComponent<chats>().nik.GetComponent<Text>().text = nik;
        chats.GetComponent<chats>().komy_nik = nik;
        chats.GetComponent<chats>().lvl.GetComponent<Text>().text = lvl;
        chats.GetComponent<chats>().text.GetComponent<TextMeshProUGUI>().text = text;

        if (floor == "0")
        {
            int headIndex;
            if (TryGetHeadIndex(out headIndex))
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[headIndex];
            }
        }
        else if (floor == "1")
        {

            if (hairstyle == "0")
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[3];
            }
            if (hairstyle == "1")
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[4];
            }
            if (hairstyle == "2")
            {
                chats.GetComponent<chats>().head.GetComponent<Image>().sprite = _lp._pimage[5];
            }
        }
        minichat.text += nik + " " + text + "\n";
    }
}
