/*
 * Backs one equipped-item slot on the profile screen. Inventory.starts2 fills its fields, and
 * Update shows the icon for itemid. The handlers either open the info panel or send inv_snat for
 * itemslot, then request the profile and player data one second apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class slot_profil : MonoBehaviour
{
    public Clients _Clients;
    public Inventory _inv;
    public sait _sait;
    public loadPlayer lp;
    public GameObject menuPanel;
    public GameObject infa;
    public GameObject snat;
    public Image item;
    public int itemid;
    public string itemslot;
    public string Item_name;
    public string Item_infa;
    public Text nametext;
    public Text infatext;
    void Update()
    {
        // itemid 0 marks an empty slot but still indexes itemsico, so that array needs an entry at
        // 0.
        item.GetComponent<Image>().sprite = _inv._ic.itemsico[itemid];
    }

    //инфа
    public void Name()
    {
        nametext.text = Item_name;
        infatext.text = Item_infa;
    }

    public void button1()
    {
        if (itemid > 0)
        {
            infa.GetComponent<Button>().onClick.AddListener(delegate { infaview(); });
        }

    }

    public void infaview()
    {
        infa.GetComponent<Button>().onClick.RemoveAllListeners();
        menuPanel.SetActive(true);
    }

    public void button()
    {
        if (itemid > 0)
        {
            // Clearing first leaves only one sett listener on the shared snat button, so only the
            // last slot pressed acts.
            snat.GetComponent<Button>().onClick.RemoveAllListeners();
            snat.GetComponent<Button>().onClick.AddListener(delegate { sett(); });
        }

    }

    public void sett()
    {
        Debug.Log(itemslot);
        snat.GetComponent<Button>().onClick.RemoveAllListeners();
        StartCoroutine(_nadet());
    }

    public IEnumerator _nadet()
    {
        _Clients.Send("inv_snat|" + itemslot);
        // Each one-second wait spaces the three messages apart.
        yield return new WaitForSeconds(1f);
        _Clients.Send("inventory_profile_start|");
        yield return new WaitForSeconds(1f);
        _Clients.Send("ref_player|");
    }
}
