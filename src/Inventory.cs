/*
 * Turns inventory text from the server into state on slot components. starts parses _invStart into
 * the 35 bag slots and starts2 parses _invProfileStart into the 5 profile slots, while inv_start
 * and inv_startProfil only send the matching requests through _Clients. In both strings, records
 * are separated by '▼' and fields by '/'. Neither parse method fetches data, so its string field
 * must be filled before it is called. The split arrays live in public fields and are overwritten
 * on every parse.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class Inventory : MonoBehaviour {

	public Clients _Clients;
    public Image_control _ic;
    public loadPlayer lp;
    [Header ("Профиль")]
    public string _invProfileStart;
    public string[] slot_infa_profile;
    public string[] slot_droped_profile;
    [Header("Инвентарь")]
    public string _invStart;
    public string[] slot_infa;
	public string[] slot_droped;
    /// <summary>
    /// Profile slot objects, read by position 0 to 4; each needs a slot_profil component.
    /// </summary>
    public List<GameObject> Playerslot = new List<GameObject>();
    /// <summary>
    /// Bag slot objects. A record with slot number n lands at index n - 1, so numbers 1 to 35 need
    /// at least 35 entries here.
    /// </summary>
    public List<GameObject> slot = new List<GameObject>();

	void Start () {

	}

	void Update () {

	}

    public void starts()
    {
        slot_infa = _invStart.Split(new char[] { '▼' });
        // Reads exactly records 0 to 34. A reply with fewer than 35 records throws
        // IndexOutOfRangeException, and extra records are ignored.
        for (int a = 0; a <= 34; a++)
        {
            // Field 0 is the 1-based slot number, e.g. "7" or "7/..." targets slot[6]. int.Parse
            // throws FormatException if it is not numeric.
            slot_droped = slot_infa[a].Split(new char[] { '/' });
            // A record without '/' is an empty slot: the item fields and size label are cleared
            // and only the slot number is set.
            if (slot_droped.Length == 1)
            {
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().itemslot = int.Parse(slot_droped[0]);
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().itemid = 0;
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_name = string.Empty;
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_size = string.Empty;
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().sizetext.text = string.Empty;
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_infa = string.Empty;
            }
            else
            {
                // Filled layout: field 1 is the item class, 2 the id, 3 the name and 4 the size
                // text shown on the slot.
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().itemslot = int.Parse(slot_droped[0]);
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().itemid = int.Parse(slot_droped[2]);
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_name = slot_droped[3];
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_size = slot_droped[4];
                slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().sizetext.text = slot_droped[4];
                // Equipment classes read fields up to index 15, so their records need at least 16
                // fields to avoid IndexOutOfRangeException.
                if ("shoulders" == slot_droped[1] ||
                    "bib" == slot_droped[1] ||
                    "bracers" == slot_droped[1] ||
                    "boots" == slot_droped[1] ||
                    "weapon" == slot_droped[1])
                {
                    slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_infa = "Класс: " + slot_droped[1] + "\n" +
                   "Id: " + slot_droped[2] + "\n" +
                   "Комплект: " + slot_droped[5] + "\n" +
                   "Уровень: " + slot_droped[7] + "\n" +
                   "Стать: " + slot_droped[6] + "\n" +
                   "Хп: " + slot_droped[8] + "\n" +    //бонус к характиристикам
                   "Мп: " + slot_droped[9] + "\n" +
                   "Физ: " + slot_droped[10] + "\n" +
                   "Маг: " + slot_droped[11] + "\n" +
                   "Баф: " + slot_droped[12] + "\n" +
                   "Лов: " + slot_droped[13] + "\n" +
                   "Физ,защита: " + slot_droped[14] + "\n" + //бонус к защите
                   "Маг,защита: " + slot_droped[15];
                }
                else if ("egg" == slot_droped[1])
                {
                    // An egg's tooltip uses only its name, so five fields are enough.
                    slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_infa = "Петомец: " + slot_droped[3];
                }
                else
                {
                    // Any other class gets no tooltip text.
                    slot[int.Parse(slot_droped[0]) - 1].GetComponent<artinventory>().Item_infa = string.Empty;
                }
       
            }
        }
    }

    public void inv_start()
    {
        _Clients.Send("inventory_start|");
    }

    public void inv_startProfil()
    {
        _Clients.Send("inventory_profile_start|");
    }

    public void starts2()
    {
        slot_infa_profile = _invProfileStart.Split(new char[] { '▼' });
        // Profile records map by position, so record a goes to Playerslot[a] and field 0 is never
        // read.
        for (int a = 0; a <= 4; a++)
        {
            slot_droped_profile = slot_infa_profile[a].Split(new char[] { '/' });
            if (slot_droped_profile.Length == 1)
            {
                // Clears id, name and tooltip but keeps the previous itemslot.
                Playerslot[a].GetComponent<slot_profil>().itemid = 0;
                Playerslot[a].GetComponent<slot_profil>().Item_name = string.Empty;
                Playerslot[a].GetComponent<slot_profil>().Item_infa = string.Empty;
            }
            else
            {
                // Here itemslot holds the class string from field 1, which slot_profil sends in
                // its inv_snat message. Every filled profile record builds the full tooltip, so it
                // needs 16 fields.
                Playerslot[a].GetComponent<slot_profil>().itemslot = slot_droped_profile[1];
                Playerslot[a].GetComponent<slot_profil>().itemid = int.Parse(slot_droped_profile[2]);
                Playerslot[a].GetComponent<slot_profil>().Item_name = slot_droped_profile[3];
                Playerslot[a].GetComponent<slot_profil>().Item_infa = "Класс: " + slot_droped_profile[1] + "\n" +
                   "Id: " + slot_droped_profile[2] + "\n" +
                   "Комплект: " + slot_droped_profile[5] + "\n" +
                   "Уровень: " + slot_droped_profile[7] + "\n" +
                   "Стать: " + slot_droped_profile[6] + "\n" +
                   "Хп: " + slot_droped_profile[8] + "\n" +    //бонус к характиристикам
                   "Мп: " + slot_droped_profile[9] + "\n" +
                   "Физ: " + slot_droped_profile[10] + "\n" +
                   "Маг: " + slot_droped_profile[11] + "\n" +
                   "Баф: " + slot_droped_profile[12] + "\n" +
                   "Лов: " + slot_droped_profile[13] + "\n" +
                   "Физ,защита: " + slot_droped_profile[14] + "\n" + //бонус к защите
                   "Маг,защита: " + slot_droped_profile[15];
            }
        }
    }
}
