/*
 * Holds the character-creation choices and sends them to the server. The arrow handlers step
 * menofwumen, hairstyle and clothes through fixed ranges and show the matching label. Update
 * redraws the preview sprites from _Image_control every frame. cid1 to cid3 pick player_id, and
 * Create sends everything as one pipe-separated message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class createPlayers : MonoBehaviour
{
    public Image_control _Image_control;
    public Clients _Clients;
    public sait _sait;
    public Logins _Logins;
    public GameObject _acc;
    public GameObject _createAcc;
    public InputField nik;
    public int player_id;
    public int menofwumen;
    public int hairstyle;
    public int clothes;
    public Image _hairstyle;
    public Image _clothes;

    public Text _id1_SelectionText;
    public Text _id2_SelectionText;
    public Text _id3_SelectionText;
    public List<string> _id1_ItemListText = new List<string>();
    public List<string> _id2_ItemListText = new List<string>();
    public List<string> _id3_ItemListText = new List<string>();

    public void _id1_RightSelection()
    {
        // The bound comes from the label count, so two labels keep menofwumen at 0 or 1, the only
        // values Update draws.
        if (menofwumen < _id1_ItemListText.Count - 1)
        {
            menofwumen++;
            _id1_SelectionText.text = _id1_ItemListText[menofwumen];
        }             
    }

    public void _id1_LeftSelection()
    {    
        if (menofwumen > 0)
        {
            menofwumen--;
            _id1_SelectionText.text = _id1_ItemListText[menofwumen];
        }           
    }

    public void _id2_RightSelection()
    {
        // Capped at 2 by a literal, so the labels and both head sprite arrays need at least 3
        // entries.
        if (hairstyle < 2)
        {
            hairstyle++;
            _id2_SelectionText.text = _id2_ItemListText[hairstyle];
        }
    }

    public void _id2_LeftSelection()
    {
        if (hairstyle > 0)
        {
            hairstyle--;
            _id2_SelectionText.text = _id2_ItemListText[hairstyle];
        }
    }

    public void _id3_RightSelection()
    {
        // Range 0 to 1, so at least 2 labels and body sprites are needed.
        if (clothes < 1)
        {
            clothes++;
            _id3_SelectionText.text = _id3_ItemListText[clothes];
        }
    }

    public void _id3_LeftSelection()
    {
        if (clothes > 0)
        {
            clothes--;
            _id3_SelectionText.text = _id3_ItemListText[clothes];
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // Any other menofwumen value leaves the preview sprites unchanged.
        if (menofwumen == 0)
        {
            _hairstyle.sprite = _Image_control.Sprite_men_golova[hairstyle];
            _clothes.sprite = _Image_control.Sprite_men_telo[clothes];
        }

        if (menofwumen == 1)
        {
            _hairstyle.sprite = _Image_control.Sprite_girl_golova[hairstyle];
            _clothes.sprite = _Image_control.Sprite_girl_telo[clothes];
        }
    }

    public void cid1()
    {
        player_id = 1;
    }

    public void cid2()
    {
        player_id = 2;
    }

    public void cid3()
    {
        player_id = 3;
    }

    public void Create()
    {
        // Names of up to 5 characters are sent, an empty one included; longer ones show the
        // registration message instead.
        if (nik.text.Length > 5)
        {
            _Clients._Registration._MSG();
            _Clients._Registration._msg.text = "Ник не может быть длиной больше чем 5 символов.";
        }
        else
        {         
                // Field order is nick, player_id, menofwumen, hairstyle, clothes; player_id is
                // whatever a cid method last set.
                _Clients.Send("Create_player|" + nik.text + "|" + player_id.ToString() + "|" + menofwumen.ToString() + "|" + hairstyle.ToString() + "|" + clothes.ToString());
        }
    }   
}
