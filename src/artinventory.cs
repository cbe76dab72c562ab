/*
 * One inventory slot: it shows an item icon and texts and, on click, offers an equip button.
 * Choosing equip sends the slot to the server and then requests an inventory refresh and a player
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class artinventory : MonoBehaviour
{
    public Clients _Clients;
	public Inventory _inv;
	public sait _sait;
	public loadPlayer lp;
    public GameObject menuPanel;
    public GameObject nadet;
    public Image item;
	public int itemid;
	public int itemslot;
	public string Item_name;
	public string Item_infa;
	public string Item_size;
	public Text nametext;
	public Text infatext;
	public Text sizetext;
	
    void Update()
    {
    // The sprite is reassigned every frame from itemsico by itemid, so an itemid outside the list
    // throws here.
    item.GetComponent<Image>().sprite = _inv._ic.itemsico[itemid];
     }
     
     public void Name(){
     nametext.text = Item_name;
	 infatext.text = Item_infa;
	sizetext.text = Item_size;
     }

	public void button(){
	// Only slots with itemid above 0 open the menu; clicking an empty slot does nothing.
	if(itemid > 0){
	nadet.GetComponent<Button>().onClick.RemoveAllListeners();
	nadet.GetComponent<Button>().onClick.AddListener(() =>{
	                    sett();
	});
	menuPanel.SetActive(true);
	}
	}
	
	public void sett(){
	Debug.Log(itemslot);
	// All listeners on the shared equip button are cleared, so the next slot's button() starts
	// from a clean button.
	nadet.GetComponent<Button>().onClick.RemoveAllListeners();
	menuPanel.SetActive(false);
	
	StartCoroutine(_nadet());
	}
	
	/// <summary>
	/// The requests go out in order, each one second after the last: equip this slot, reload the
	/// inventory, then reload the player.
	/// </summary>
	public IEnumerator _nadet(){
	_Clients.Send("inv_nadet|"+ itemslot);
	
	yield return new WaitForSeconds(1.0f);
	
	_Clients.Send("inventory_start|");
	
	yield return new WaitForSeconds(1.0f);
	
	_Clients.Send("ref_player|");
	}
}
