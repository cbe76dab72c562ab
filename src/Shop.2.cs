/*
 * Fills up to six shop slots from a text record held in _invStart and shows the player's gold.
 * inv_start asks the server for the shop with shop_id. starts parses _invStart into the Shop_item
 * components in slot, whose fields Shop_item uses to show and buy items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public Clients _Clients;
    public Inventory _inv;
    public loadPlayer lp;

    public Text money;
    public int shop_id;

    
    [Header("Инвентарь")]
    public string _invStart;
	public string[] slot_infa;
	public string[] slot_droped;

    public List<GameObject> slot = new List<GameObject>();
    
    public void starts()
    {
         // Entries are split on '▼' and fields on '/'; the first six entries are read, so
         // _invStart needs at least six entries or indexing throws.
         for (int i = 0; i <= 5; i++) {
            slot_infa = _invStart.Split(new char[] {'▼'});
            // Field 0 is the 1-based slot number: an entry starting "3/" fills slot[2].
            slot_droped = slot_infa[i].Split(new char[] {'/'});
            // A two-field entry clears the slot to id 0, which Shop_item.button treats as empty;
            // any type other than the equipment kinds or egg leaves the slot unchanged.
            if (slot_droped.Length == 2) {
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().itemslot = int.Parse(slot_droped[0]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().itemid = 0;
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().Item_name = "";
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().buy = 0;
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().buytext.text = "";
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().Item_infa = "";
            }
            else if ($"{slot_droped[1]}" == "weapon" || $"{slot_droped[1]}" == "shoulders" || $"{slot_droped[1]}" == "bib" || $"{slot_droped[1]}" == "bracers" || $"{slot_droped[1]}" == "boots") {
                // Equipment entries: field 2 is the item id, 3 the name, 16 the price, and fields
                // 5 to 15 fill the info text.
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().itemslot = int.Parse(slot_droped[0]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().itemid = int.Parse(slot_droped[2]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().Item_name = slot_droped[3];
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().buy = int.Parse(slot_droped[16]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().buytext.text = slot_droped[16];
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().Item_infa = "Класс: " + slot_droped[1] + "\nУровень: " + slot_droped[7] + "\nКомплект: " + slot_droped[5] + "\nСтать: " + slot_droped[6] + "\nХп: " + slot_droped[8] + "\nМп: " + slot_droped[9] + "\nФиз: " + slot_droped[10] + "\nМаг: " + slot_droped[11] + "\nБаф: " + slot_droped[12] + "\nЛов: " + slot_droped[13] + "\nФиз,защита: " + slot_droped[14] + "\nМаг,защита: " + slot_droped[15];
            }
            else if ($"{slot_droped[1]}" == "egg") {
                // Egg entries read the price from field 30 and leave Item_infa as it was.
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().itemslot = int.Parse(slot_droped[0]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().itemid = int.Parse(slot_droped[2]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().Item_name = slot_droped[3];
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().buy = int.Parse(slot_droped[30]);
                slot[int.Parse(slot_droped[0])-1].GetComponent<Shop_item>().buytext.text = slot_droped[30];
            }
        }
    }
    
    public void inv_start()
    {
        // Message shop_start|shop_id.
        _Clients.Send("shop_start|"+shop_id);
        Debug.Log("test");
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Gold is copied from loadPlayer every frame.
        money.text = lp.gold.ToString();
    }
}
