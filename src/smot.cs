/*
 * Drives one inventory item panel: a pop-up menu with two buttons equips or unequips the item,
 * mirrors the result into a shared inventorye and reports it to the server through PlayerClient.
 * inventorye holds seven categories, each with a type value (inv, inv2…inv7), an occupied flag
 * (inv1, inv2b…inv7b) and the panel now equipped there (odeta1…odeta7). InOn and InOff walk these
 * categories in order. The first one that changes odets, this item's equipped flag, stops the
 * later ones, because each later step checks odets again.
 */
using UnityEngine;
using UnityEngine.UI;

public class smot : MonoBehaviour {

    /// <summary>
    /// Set in the inspector or, if empty, looked up by the ManagerClient tag in Awake.
    /// </summary>
    public PlayerClient _managerClient;
    /// <summary>
    /// Replaced every Update by the object tagged Inv, so after the first frame InOn and InOff work
    /// against that object whatever the inspector held.
    /// </summary>
    public inventorye _Inv;
    /// <summary>
    /// Stored into the inventory's odeta fields when this item is equipped. Other panels later call
    /// GetComponent&lt;smot&gt;() on it to read this item's id and slot and to unequip it, so it
    /// must carry this smot.
    /// </summary>
    public GameObject _InvPanel;
    /// <summary>
    /// sell and sell2 are the equip and unequip buttons wired in Start, and menu shows or hides
    /// them.
    /// </summary>
    public GameObject menu, smots, sell,sell2;
    /// <summary>
    /// smo is true while the sell buttons are shown. odets is true while this item is equipped.
    /// </summary>
    public bool smo, odets;
    public GameObject sellText, names;
    /// <summary>
    /// id is sent to the server and also picks the icon shown in Update. slot is sent with it.
    /// classSmot must equal a category's type to equip. lvlSmot is the lowest CurLevel allowed.
    /// </summary>
    public int  id,classSmot,slot,lvlSmot;
    /// <summary>
    /// Needs at least six entries, because Update indexes 1, 3 and 5.
    /// </summary>
    public GameObject[] _smotIco;

    void Awake()
    {
        // Keeps an inspector assignment and searches by tag only when none is set.
        if (_managerClient == null)
        {
            _managerClient = GameObject.FindGameObjectWithTag("ManagerClient").GetComponent<PlayerClient>();
            return;
        }
    }
    void Start () {
        // Found by name before it is hidden below. GameObject.Find only returns active objects, so
        // reordering these lines would leave menu null.
        menu = GameObject.Find("меню");
        sell.SetActive(false);
        sell2.SetActive(false);
        menu.SetActive(false);
        // Clicking menu toggles the two buttons. sell equips through InOn and sell2 unequips
        // through InOff.
        menu.GetComponent<Button>().onClick.AddListener(() => { test2(); });
        sell.GetComponent<Button>().onClick.AddListener(() => { InOn(); });
        sell2.GetComponent<Button>().onClick.AddListener(() => { InOff(); });
    }
	
	// Update is called once per frame
	void Update () {

        // Ids 1, 3 and 5 each show their own icon and hide the other two. Any other id leaves all
        // icons untouched.
        if (id == 1)
        {
            _smotIco[1].GetComponent<Image>().enabled = true;
            _smotIco[5].GetComponent<Image>().enabled = false;
            _smotIco[3].GetComponent<Image>().enabled = false;
        }
        if (id == 3)
        {
            _smotIco[3].GetComponent<Image>().enabled = true;
            _smotIco[1].GetComponent<Image>().enabled = false;
            _smotIco[5].GetComponent<Image>().enabled = false;
        }
        if (id == 5)
        {
            _smotIco[5].GetComponent<Image>().enabled = true;
            _smotIco[3].GetComponent<Image>().enabled = false;
            _smotIco[1].GetComponent<Image>().enabled = false;
        }
        // InOn and InOff read _Inv without a null check, so an active object tagged Inv with an
        // inventorye component must exist.
        _Inv = GameObject.FindGameObjectWithTag("Inv").GetComponent<inventorye>();
        
        
	}
    /// <summary>
    /// Opens this panel's menu with the sell buttons hidden and smo reset, so the next menu click
    /// shows them. The name lookup may return this menu or another object of the same name. That
    /// object is hidden, and menu is activated again right after, so this one stays shown.
    /// </summary>
    public void test()
    {
        smo = false;
        if (menu)
        {
            menu.SetActive(true);
            GameObject menu1 = GameObject.Find("меню");
            if (menu)
            {

                menu1.SetActive(false);
                if (menu)
                {
                    menu.SetActive(true);
                    sell.SetActive(false);
                    sell2.SetActive(false);
                }
            }
        }

    }
    /// <summary>
    /// Each click flips smo, so clicks alternate between showing and hiding both sell buttons.
    /// </summary>
    public void test2()
    {
        if (smo == false)
        {
            Debug.Log("test");
      
            sell.SetActive(true);
            sell2.SetActive(true);
            smo = true;
        }
        else if (smo == true)
        {
            sell.SetActive(false);
            sell2.SetActive(false);
            
            smo = false;
            Debug.Log("test2");
        }

    }

    /// <summary>
    /// Equips this item. For each category, if its type equals classSmot and CurLevel is at least
    /// lvlSmot, an empty category takes the item and the server gets InventorySendItem1true with id
    /// and slot. In an occupied category, the current item is cleared first and one swap message is
    /// sent. Example: classSmot 2, inv 2, CurLevel 5, lvlSmot 3 and inv1 false equip the item in
    /// the first category and set odets, so all later categories skip.
    /// </summary>
    public void InOn()
    {
        if (_Inv.inv1 == false)
        {
            // The first category keeps its type in inv and uses inv1 as its occupied flag. The
            // other six use invN for the type and invNb for the flag.
            if (_Inv.inv == classSmot)
            {
                // Level check: if CurLevel is below lvlSmot, nothing changes in this category and
                // no message is sent.
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv1 == true)
                    {
                        _Inv.odeta1.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    // Only an item that is not yet equipped can be equipped. Setting odets here
                    // also blocks the remaining categories in this call.
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv1 = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        // Recording this panel lets a later swap in this category find and clear
                        // this item.
                        _Inv.odeta1 = _InvPanel;
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv1 == true)
        {
            if (_Inv.inv == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv1 == true)
                    {
                        if (_Inv.inv == classSmot)
                        {
                            if (odets == false)
                            {
                                // The old item's id and slot are read before it is cleared,
                                // because the swap message needs both. Example: id 12 in slot 4
                                // replacing id 7 in slot 2 sends 7, 12, 2, 4.
                                int odeta1ID = _Inv.odeta1.GetComponent<smot>().id;
						
						
						
                                int odeta1slot = _Inv.odeta1.GetComponent<smot>().slot;
                                Debug.Log(odeta1ID);
                                Debug.Log("4");
                                _Inv.odeta1.GetComponent<smot>().odets = false;
                                // Cleared through the old item's own _Inv. When that is the same
                                // inventorye as this one's, the flag is set back to true a few
                                // lines down, once this item takes the category.
                                _Inv.odeta1.GetComponent<smot>()._Inv.inv1 = false;
                                // Hides the old item's equipped marker, so only the new item shows
                                // as equipped.
                                _Inv.odeta1.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta1.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    // This item now takes the category: marker shown, panel
                                    // recorded, odets and the flag set.
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta1 = _InvPanel;
                                    odets = true;
                                    _Inv.inv1 = true;
                                    // One message reports the swap, with the old id, new id, old
                                    // slot and new slot in that order.
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta1ID,id,odeta1slot,slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }

        #region//2
        // Second category, using inv2, inv2b and odeta2, with the same steps as the first.
        if (_Inv.inv2b == false)
        {
            if (_Inv.inv2 == classSmot)
            {	
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv2b == true)
                    {
                        _Inv.odeta2.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv2b = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        _Inv.odeta2 = _InvPanel;
                        // Same message as the first category. Only id and slot are sent, not the
                        // category.
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv2b == true)
        {
            // Swap path for the second category. It acts only if odets is still false, meaning the
            // first category did not just equip this item.
            if (_Inv.inv2 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv2b == true)
                    {
                        if (_Inv.inv2 == classSmot)
                        {
                            if (odets == false)
                            {
                                // Reads the second category's current item before clearing its
                                // odets, flag and marker.
                                int odeta2ID = _Inv.odeta2.GetComponent<smot>().id;
                                int odeta2slot = _Inv.odeta2.GetComponent<smot>().slot;
                                Debug.Log(odeta2ID);
                                Debug.Log("4");
                                _Inv.odeta2.GetComponent<smot>().odets = false;
                                _Inv.odeta2.GetComponent<smot>()._Inv.inv2b = false;
                                _Inv.odeta2.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta2.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta2 = _InvPanel;
                                    odets = true;
                                    _Inv.inv2b = true;
                                    // The message order matches the first category: old id, new
                                    // id, old slot, new slot.
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta2ID, id, odeta2slot, slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }
        #endregion
        #region//3
        // Third category, using inv3, inv3b and odeta3.
        if (_Inv.inv3b == false)
        {
            if (_Inv.inv3 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv3b == true)
                    {
                        _Inv.odeta3.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv3b = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        // The panel stored here is what the swap path below reads back from
                        // odeta3.
                        _Inv.odeta3 = _InvPanel;
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv3b == true)
        {
            if (_Inv.inv3 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv3b == true)
                    {
                        if (_Inv.inv3 == classSmot)
                        {
                            if (odets == false)
                            {
                                // Swap in the third category: read and clear the item held in
                                // odeta3, then equip this one.
                                int odeta3ID = _Inv.odeta3.GetComponent<smot>().id;
                                int odeta3slot = _Inv.odeta3.GetComponent<smot>().slot;
                                Debug.Log(odeta3ID);
                                Debug.Log("4");
                                _Inv.odeta3.GetComponent<smot>().odets = false;
                                _Inv.odeta3.GetComponent<smot>()._Inv.inv3b = false;
                                _Inv.odeta3.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta3.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta3 = _InvPanel;
                                    odets = true;
                                    _Inv.inv3b = true;
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta3ID, id, odeta3slot, slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }
        #endregion
        #region//4
        // Fourth category, using inv4, inv4b and odeta4.
        if (_Inv.inv4b == false)
        {
            if (_Inv.inv4 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv4b == true)
                    {
                        _Inv.odeta4.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv4b = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        // Recorded so that a later swap in the fourth category can find and clear
                        // this item.
                        _Inv.odeta4 = _InvPanel;
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv4b == true)
        {
            if (_Inv.inv4 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv4b == true)
                    {
                        if (_Inv.inv4 == classSmot)
                        {
                            if (odets == false)
                            {
                                // Reads the fourth category's current item before clearing its
                                // marker and flag.
                                int odeta4ID = _Inv.odeta4.GetComponent<smot>().id;
                                int odeta4slot = _Inv.odeta4.GetComponent<smot>().slot;
                                Debug.Log(odeta4ID);
                                Debug.Log("4");
                                _Inv.odeta4.GetComponent<smot>().odets = false;
                                _Inv.odeta4.GetComponent<smot>()._Inv.inv4b = false;
                                _Inv.odeta4.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta4.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta4 = _InvPanel;
                                    odets = true;
                                    _Inv.inv4b = true;
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta4ID, id, odeta4slot, slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }
        #endregion
        #region//5
        // Fifth category, using inv5, inv5b and odeta5.
        if (_Inv.inv5b == false)
        {
            if (_Inv.inv5 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv5b == true)
                    {
                        _Inv.odeta5.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv5b = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        // Recorded for later swaps in the fifth category.
                        _Inv.odeta5 = _InvPanel;
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv5b == true)
        {
            if (_Inv.inv5 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv5b == true)
                    {
                        if (_Inv.inv5 == classSmot)
                        {
                            if (odets == false)
                            {
                                // Swap in the fifth category, in the same order: read, clear the
                                // old item, equip this one, send one message.
                                int odeta5ID = _Inv.odeta5.GetComponent<smot>().id;
                                int odeta5slot = _Inv.odeta5.GetComponent<smot>().slot;
                                Debug.Log(odeta5ID);
                                Debug.Log("4");
                                _Inv.odeta5.GetComponent<smot>().odets = false;
                                _Inv.odeta5.GetComponent<smot>()._Inv.inv5b = false;
                                _Inv.odeta5.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta5.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta5 = _InvPanel;
                                    odets = true;
                                    _Inv.inv5b = true;
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta5ID, id, odeta5slot, slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }
        #endregion
        #region//6
        // Sixth category, whose flag and recorded panel are inv6b and odeta6.
        if (_Inv.inv6b == false)
        {
            if (_Inv.inv6 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv6b == true)
                    {
                        _Inv.odeta2.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv6b = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        // Recorded for later swaps in the sixth category.
                        _Inv.odeta6 = _InvPanel;
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv6b == true)
        {
            if (_Inv.inv6 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv6b == true)
                    {
                        if (_Inv.inv6 == classSmot)
                        {
                            if (odets == false)
                            {
                                // Swap in the sixth category: the old item's id and slot come from
                                // odeta6 before it is cleared.
                                int odeta6ID = _Inv.odeta6.GetComponent<smot>().id;
                                int odeta6slot = _Inv.odeta6.GetComponent<smot>().slot;
                                Debug.Log(odeta6ID);
                                Debug.Log("4");
                                _Inv.odeta6.GetComponent<smot>().odets = false;
                                _Inv.odeta6.GetComponent<smot>()._Inv.inv6b = false;
                                _Inv.odeta6.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta6.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta6 = _InvPanel;
                                    odets = true;
                                    _Inv.inv6b = true;
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta6ID, id, odeta6slot, slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }
        #endregion
        #region//7
        // The seventh category also sets mech on the inventory and calls its test method when
        // equipping into an empty category. The swap path below does not change mech.
        if (_Inv.inv7b == false)
        {
            if (_Inv.inv7 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (_Inv.inv7b == true)
                    {
                        _Inv.odeta7.GetComponent<smot>().odets = false;
                        Debug.Log("1");
                    }
                    if (odets == false)
                    {
                        odets = true;
                        _Inv.inv7b = true;


                        Debug.Log("2");
                        smots.GetComponent<Image>().enabled = true;
                        _Inv.odeta7 = _InvPanel;
                        _Inv.mech = true;
                        _Inv.test();
                        _managerClient._connect.Send("InventorySendItem1true", id,slot);
                    }
                }
            }
        }
        else if (_Inv.inv7b == true)
        {
            if (_Inv.inv7 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {


                    if (_Inv.inv7b == true)
                    {
                        if (_Inv.inv7 == classSmot)
                        {
                            if (odets == false)
                            {
                                // Swap in the seventh category, in the same order as the others:
                                // read, clear the old item, equip this one, send one message.
                                int odeta7ID = _Inv.odeta7.GetComponent<smot>().id;
                                int odeta7slot = _Inv.odeta7.GetComponent<smot>().slot;
                                Debug.Log(odeta7ID);
                                Debug.Log("4");
                                _Inv.odeta7.GetComponent<smot>().odets = false;
                                _Inv.odeta7.GetComponent<smot>()._Inv.inv7b = false;
                                _Inv.odeta7.GetComponent<smot>().smots.GetComponent<Image>().enabled = false;
                                if (_Inv.odeta7.GetComponent<smot>().odets == false)
                                {
                                    Debug.Log("55");
                                    smots.GetComponent<Image>().enabled = true;
                                    _Inv.odeta7 = _InvPanel;
                                    odets = true;
                                    _Inv.inv7b = true;
                                    _managerClient._connect.Send("InventorySendItem1false2", odeta7ID, id, odeta7slot, slot);
                                    Debug.Log(id);
                                }
                            }

                        }
                    }
                }
            }
        }
        #endregion

    }
    /// <summary>
    /// Unequips this item. The first category whose flag is set, whose type equals classSmot and
    /// where this item is equipped has its flag cleared, the marker hidden and
    /// InventorySendItem1false sent with id and slot. Because odets is then false, no later
    /// category acts in this call. The recorded odeta panel is left in place, and only the flag
    /// marks the category free.
    /// </summary>
    public void InOff()
    {
        if (_Inv.inv1 == true)
        {
            if (_Inv.inv == classSmot)
            {
                // The level rule also applies to unequipping, so an item whose lvlSmot is above
                // CurLevel cannot be removed with this button.
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv1 = false;
                        Debug.Log("3");

                        smots.GetComponent<Image>().enabled = false;
                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #region//2
        // Second category, using inv2 and inv2b.
        if (_Inv.inv2b == true)
        {
            if (_Inv.inv2 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv2b = false;
                        Debug.Log("3");

                        smots.GetComponent<Image>().enabled = false;
                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #endregion
        #region//3
        // Third category, using inv3 and inv3b.
        if (_Inv.inv3b == true)
        {
            if (_Inv.inv3 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv3b = false;
                        Debug.Log("3");

                        smots.GetComponent<Image>().enabled = false;
                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #endregion
        #region//4
        // Fourth category, using inv4 and inv4b.
        if (_Inv.inv4b == true)
        {
            if (_Inv.inv4 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv4b = false;
                        Debug.Log("3");

                        smots.GetComponent<Image>().enabled = false;
                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #endregion
        #region//5
        // Fifth category, using inv5 and inv5b.
        if (_Inv.inv5b == true)
        {
            if (_Inv.inv5 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv5b = false;
                        Debug.Log("3");

                        smots.GetComponent<Image>().enabled = false;
                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #endregion
        #region//6
        // Sixth category, using inv6 and inv6b.
        if (_Inv.inv6b == true)
        {
            if (_Inv.inv6 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv6b = false;
                        Debug.Log("3");

                        smots.GetComponent<Image>().enabled = false;
                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #endregion
        #region//7
        // The seventh category also clears mech and calls test on the inventory before hiding the
        // marker, undoing what equipping into an empty seventh category did.
        if (_Inv.inv7b == true)
        {
            if (_Inv.inv7 == classSmot)
            {
                if (_managerClient._Info_.CurLevel >= lvlSmot)
                {
                    if (odets == true)
                    {
                        odets = false;
                        _Inv.inv7b = false;
                        Debug.Log("3");
                        _Inv.mech = false;
                        _Inv.test();
                        smots.GetComponent<Image>().enabled = false;

                        if (odets == false)
                        {
                            _managerClient._connect.Send("InventorySendItem1false", id, slot);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
