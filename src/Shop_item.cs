/*
 * One shop slot: shows the item's icon every frame by itemid, fills the name, info and price texts
 * on Name, and on button opens a panel whose confirm button buys the item. The purchase coroutine
 * sends shop_buy with the shop id and slot, then requests the inventory and a player refresh, one
 * second apart.
 */
using System.Collections;
using System.Collections.Generic;
using PlayerIOClient;
using UnityEngine;
using UnityEngine.UI;

public class Shop_item : MonoBehaviour
{
    public Clients _Clients;
    public Shop _shop;
    public Inventory _inv;

	public GameObject menuPanel;
    public GameObject nadet;
    public Image item;
    public int itemid;
    public int itemslot;
    public string Item_name;
	public string Item_infa;
    public Text nametext;
	public Text infatext;
	public Text buytext;
    public int buy;


    void Update()
    {
		item.GetComponent<Image>().sprite = _inv._ic.itemsico[itemid];
    }

    public void Name()
    {
        nametext.text = Item_name;
		infatext.text = Item_infa;
		buytext.text = buy.ToString();
    }

    public void button()
	{
        // itemid 0 marks an empty slot, so nothing opens.
        if (itemid > 0)
        {
            // Cleared first so repeated opens do not stack several buy calls on one click.
            nadet.GetComponent<Button>().onClick.RemoveAllListeners();
            nadet.GetComponent<Button>().onClick.AddListener(() =>
            {
                sett();
            });
            menuPanel.SetActive(true);
        }
    }
    public void sett()
    {
        Debug.Log(itemslot);
        // Clearing here keeps a second click from starting another purchase.
        nadet.GetComponent<Button>().onClick.RemoveAllListeners();
        menuPanel.SetActive(false);
        StartCoroutine(_nadet());
    }
    public IEnumerator _nadet()
    {
        yield return new WaitForSeconds(1f);
        _Clients.Send("shop_buy|"+_shop.shop_id+"|"+itemslot);
        yield return new WaitForSeconds(1f);
        _Clients.Send("inventory_start|");
        yield return new WaitForSeconds(1f);
        _Clients.Send("ref_player|");
    }
}
