/*
 * Shows the three character slots on the selection screen and records which nickname was picked.
 * Update redraws each slot's head and body images every frame from the floor, hairstyle and
 * clothing arrays. tonik1 to tonik3 copy the chosen slot's nickname into the label and into
 * loadPlayer.loadNik.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectedPlayer : MonoBehaviour
{
    public Image_control _Image_control;
    public Logins _Logins;
    public loadPlayer _loadPlayer;

    public Text nik;
    public string[] _nik;

    /// <summary>
    /// One entry per slot; 0 selects the men sprites, 1 the girl sprites, and any other value
    /// leaves that slot's images unchanged. weapon is not read here.
    /// </summary>
    public int[] floor;
    public int[] hairstyle;
    public int[] clothing;
    public int[] weapon;
    
    
    
    
    [Header("Выбор персонажа")]
    public Image _id2_SelectionImage;
    public Image _id3_SelectionImage; //голова
    public Image _id2_SelectionImage2;
    public Image _id3_SelectionImage2; 
    public Image _id2_SelectionImage3;
    public Image _id3_SelectionImage3;

    /// <summary>
    /// Indexes are fixed, tonik1 using _nik[0], so _nik must hold three names.
    /// </summary>
    public void tonik1()
    {
        nik.text = _nik[0];
        _loadPlayer.loadNik = _nik[0];
    }
    public void tonik2()
    {
        nik.text = _nik[1];
        _loadPlayer.loadNik = _nik[1];
    }
    public void tonik3()
    {
        nik.text = _nik[2];
        _loadPlayer.loadNik = _nik[2];
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // All three slots are read every frame, so floor, hairstyle and clothing each need three
        // entries within the sprite arrays' bounds; with floor[0] 1 and hairstyle[0] 2 the first
        // head shows Sprite_girl_golova[2].
        if (floor[0] == 0)
        {
            _id3_SelectionImage.sprite = _Image_control.Sprite_men_golova[hairstyle[0]];
            _id2_SelectionImage.sprite = _Image_control.Sprite_men_telo[clothing[0]];
        }
        if (floor[0] == 1)
        {
            _id3_SelectionImage.sprite = _Image_control.Sprite_girl_golova[hairstyle[0]];
            _id2_SelectionImage.sprite = _Image_control.Sprite_girl_telo[clothing[0]];
        }
        if (floor[1] == 0)
        {
            _id3_SelectionImage2.sprite = _Image_control.Sprite_men_golova[hairstyle[1]];
            _id2_SelectionImage2.sprite = _Image_control.Sprite_men_telo[clothing[1]];
        }
        if (floor[1] == 1)
        {
            _id3_SelectionImage2.sprite = _Image_control.Sprite_girl_golova[hairstyle[1]];
            _id2_SelectionImage2.sprite = _Image_control.Sprite_girl_telo[clothing[1]];
        }
        if (floor[2] == 0)
        {
            _id3_SelectionImage3.sprite = _Image_control.Sprite_men_golova[hairstyle[2]];
            _id2_SelectionImage3.sprite = _Image_control.Sprite_men_telo[clothing[2]];
        }
        if (floor[2] == 1)
        {
            _id3_SelectionImage3.sprite = _Image_control.Sprite_girl_golova[hairstyle[2]];
            _id2_SelectionImage3.sprite = _Image_control.Sprite_girl_telo[clothing[2]];
        }
    }
}
