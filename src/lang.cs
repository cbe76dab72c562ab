/*
 * Lets the player step through a list of language entries, showing the sprite and text for the
 * current index. The index is stored under the PlayerPrefs key "lang", which start_lang reads to
 * choose its label texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class lang : MonoBehaviour
{
    public List<Sprite> ItemList = new List<Sprite>();
    /// <summary>
    /// Indexed in step with ItemList, so it needs at least as many entries.
    /// </summary>
    public List<string> ItemListText = new List<string>(); 
    public Image SelectionImage;
    //selected itemSpot on initialization
    public int itemSpot;
    public Text SelectionText;
    
    public void RightSelection()
    {
        // Clamped at the last entry, so clicking past either end changes nothing and stores
        // nothing.
        if (itemSpot < ItemList.Count - 1)
        {

            itemSpot = itemSpot + 1;
            SelectionImage.sprite = ItemList[itemSpot];
            SelectionText.text = ItemListText[itemSpot];
            PlayerPrefs.SetInt("lang", itemSpot);

            PlayerPrefs.Save();

        }
    }
    public void LeftSelection()
    {
        if (itemSpot > 0)
        {
            itemSpot = itemSpot - 1;
            SelectionImage.sprite = ItemList[itemSpot];
            SelectionText.text = ItemListText[itemSpot];
            PlayerPrefs.SetInt("lang", itemSpot);

            PlayerPrefs.Save();

        }
    }
    
    public void Start()
    {
        // GetInt returns 0 when the key is absent, so the first run shows entry 0.
        itemSpot = PlayerPrefs.GetInt("lang");
        SelectionImage.sprite = ItemList[itemSpot];
        SelectionText.text = ItemListText[itemSpot];
    }
}
