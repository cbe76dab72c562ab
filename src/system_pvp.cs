/*
 * Runs a turn-based battle screen in which every method only changes shared numbers and flags,
 * while Update redraws sprites, health counters and panel visibility from them every frame. In a
 * turn, UI buttons call _getAtak0 to _getAtak3 to pick a target slot, and udar1 confirms the
 * player's strike: it either starts _udar1 at once or opens the pet panel so that udar1pet can
 * start it after the pet's choice. _udar1 takes 10 HP per attacker with hit animations, then calls
 * ScheduleRetaliation, which marks each monster slot to strike the player or the pet and starts
 * new_udar_mob. That coroutine takes 10 HP per marked living monster, clears the marks, reopens a
 * choice panel and starts _smert_win, which deactivates SYSTEM once either side is wiped out. The
 * HP lists, the chosen target indexes and the two window flags are the state shared by all of
 * these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mob, pet and player lists are parallel: the same index refers to the same slot in every list
/// of that group, and the mob lists are read at indexes 0 to 3 unconditionally.
/// </summary>
public class system_pvp : MonoBehaviour
{
    /// <summary>
    /// _smert_win deactivates this object when all active monsters or the whole player side are at
    /// or below zero HP.
    /// </summary>
    [SerializeField] public GameObject SYSTEM;

    /// <summary>
    /// Supplies the sprite arrays that Update indexes with the *_id_img_id values every frame, so
    /// every stored id must be a valid index into its array.
    /// </summary>
    [SerializeField] public Image_control _image_control;

    [SerializeField] public GameObject panel;

    [SerializeField] public GameObject panelPet;

    /// <summary>
    /// 1 shows the player's target panel and any other value hides it; Update applies this every
    /// frame, and _getAtak* only write mob_pvp_udar while it is 1.
    /// </summary>
    [SerializeField] public int windowActivePanel;

    /// <summary>
    /// Same rule for the pet's panel; while it is 1, _getAtak* write pet_pvp_udar.
    /// </summary>
    [SerializeField] public int windowActivePanelPet;

    [Header("Мобы")]
    [SerializeField] public int mob_size;

    [SerializeField] public List<GameObject> mob_obj = new List<GameObject>();
    [SerializeField] public List<GameObject> mob_obj_img = new List<GameObject>();
    /// <summary>
    /// Per-slot index into _image_control.mob_id, used while that monster's HP is above zero.
    /// </summary>
    [SerializeField] public List<int> mob_id_img_id = new List<int>();

    /// <summary>
    /// Current HP per slot, lowered by 10 per strike with no lower bound, so it can go negative and
    /// is then shown as, for example, "-10/100".
    /// </summary>
    [SerializeField] public List<int> mob_hp_cur = new List<int>();
    [SerializeField] public List<int> mob_hp_max = new List<int>();
    [SerializeField] public List<Text> mob_hp_txt = new List<Text>();
    /// <summary>
    /// Per-slot objects whose Animator bool "udar" is held true for one second while that monster
    /// is being hit.
    /// </summary>
    [SerializeField] public List<GameObject> mob_pvp_de_udar = new List<GameObject>();
    /// <summary>
    /// Index into player_hp_cur that monster strikes take HP from; every assignment shown sets it
    /// to 0.
    /// </summary>
    [SerializeField] public int mob_pvp_udar_player;
    /// <summary>
    /// Index into pet_hp_cur that monster strikes take HP from; every assignment shown sets it to
    /// 0.
    /// </summary>
    [SerializeField] public int mob_pvp_udar_pet;

    [Header("Пет")]
    [SerializeField] public int pet_size;

    [SerializeField] public List<GameObject> pet_obj = new List<GameObject>();
    [SerializeField] public List<GameObject> pet_obj_img = new List<GameObject>();
    [SerializeField] public List<int> pet_id_img_id = new List<int>();

    [SerializeField] public List<int> pet_hp_cur = new List<int>();
    [SerializeField] public List<int> pet_hp_max = new List<int>();
    [SerializeField] public List<Text> pet_hp_txt = new List<Text>();
    /// <summary>
    /// Only element 0 is used; its Animator plays the pet's hit reaction.
    /// </summary>
    [SerializeField] public List<GameObject> pet_pvp_de_udar = new List<GameObject>();
    /// <summary>
    /// Monster slot the pet strikes, set by _getAtak* while the pet panel is open and read by
    /// _udar1.
    /// </summary>
    [SerializeField] public int pet_pvp_udar;

    [Header("Игроки")]
    [SerializeField] public int player_size;

    [SerializeField] public List<GameObject> player_obj = new List<GameObject>();
    /// <summary>
    /// Per player, 0 selects the male sprite arrays and 1 the female ones; any other value leaves
    /// the player's sprites as they are.
    /// </summary>
    [SerializeField] public List<int> floor = new List<int>();
    [SerializeField] public List<GameObject> player_telo_obj_img = new List<GameObject>();
    [SerializeField] public List<GameObject> player_golova_obj_img = new List<GameObject>();
    [SerializeField] public List<int> player_telo_id_img_id = new List<int>();
    [SerializeField] public List<int> player_golova_id_img_id = new List<int>();

    /// <summary>
    /// Only element 0 is used; its Animator plays the player's hit reaction whichever monster
    /// strikes.
    /// </summary>
    [SerializeField] public List<GameObject> player_pvp_de_udar = new List<GameObject>();

    [SerializeField] public List<int> player_hp_cur = new List<int>();
    [SerializeField] public List<int> player_hp_max = new List<int>();
    [SerializeField] public List<Text> player_hp_txt = new List<Text>();

    /// <summary>
    /// Monster slot the player strikes, written by _getAtak* while the player panel is open; if no
    /// target is picked, the previous value is used.
    /// </summary>
    [SerializeField] public int mob_pvp_udar;
    /// <summary>
    /// True makes _udar1 apply the player's strike; udar1 sets it and udar1pet clears it when the
    /// player has no HP left.
    /// </summary>
    private bool player_udar_yes;
    /// <summary>
    /// 1 makes _udar1 apply the pet's strike; udar1 sets 0 when the pet is dead, udar1pet sets 1.
    /// </summary>
    private int pet_udar_yes;


    /// <summary>
    /// Each _pettN/_playerrN pair marks whether monster slot N-1 strikes the pet or the player in
    /// the next new_udar_mob; only slots below mob_size are read, and all eight are cleared
    /// together after each retaliation.
    /// </summary>
    private bool _pett1;
    private bool _playerr1;

    private bool _pett2;
    private bool _playerr2;

    private bool _pett3;
    private bool _playerr3;

    private bool _pett4;
    private bool _playerr4;


    void Start()
    {

    }

    /// <summary>
    /// Redraws the whole screen every frame, so a change to an HP value or a window flag shows up
    /// on the next frame without any other call.
    /// </summary>
    void Update()
    {
        if(windowActivePanel == 1)
        {
            panel.SetActive(true);
        }
        else
        {
            panel.SetActive(false);
        }

        if (windowActivePanelPet == 1)
        {
            panelPet.SetActive(true);
        }
        else
        {
            panelPet.SetActive(false);
        }




        // floor[0] picks the sprite set, and the stored body and head ids index into it; for
        // example, floor 1 with ids 2 and 0 gives Sprite_girl_telo[2] and Sprite_girl_golova[0].
        if (floor[0] == 0)
        {
            player_telo_obj_img[0].GetComponent<Image>().sprite = _image_control.Sprite_men_telo[player_telo_id_img_id[0]];
            player_golova_obj_img[0].GetComponent<Image>().sprite = _image_control.Sprite_men_golova[player_golova_id_img_id[0]];
        }

        if (floor[0] == 1)
        {
            player_telo_obj_img[0].GetComponent<Image>().sprite = _image_control.Sprite_girl_telo[player_telo_id_img_id[0]];
            player_golova_obj_img[0].GetComponent<Image>().sprite = _image_control.Sprite_girl_golova[player_golova_id_img_id[0]];
        }

        // Shows "current/max", for example 90 of 100 as "90/100".
        player_hp_txt[0].text = player_hp_cur[0].ToString() + "/" + player_hp_max[0].ToString();

        // A pet with HP above zero shows its monster sprite; at zero or below it shows the grave
        // sprite resized to 23 by 35, and the living branch sets only the sprite, never the size.
        if (pet_hp_cur[0] > 0)
        {
            pet_obj_img[0].GetComponent<Image>().sprite = _image_control.mob_id[pet_id_img_id[0]];
        }
        else
        {

            pet_obj_img[0].GetComponent<Image>().sprite = _image_control.grave;
            pet_obj_img[0].GetComponent<RectTransform>().sizeDelta = new Vector2(23, 35);
        }

        pet_hp_txt[0].text = pet_hp_cur[0].ToString() + "/" + pet_hp_max[0].ToString();



        // This only ever activates the pet, and the pet lists are read above whether or not it is
        // shown.
        if (pet_size == 1)
        {
            pet_obj[0].SetActive(true);
        }




        // Each of the four monster slots is checked the same way: its sprite while alive, or the
        // grave resized to 23 by 35 once its HP is at or below zero.
        if (mob_hp_cur[0] > 0)
        {
            mob_obj_img[0].GetComponent<Image>().sprite = _image_control.mob_id[mob_id_img_id[0]];
        }
        else
        {

            mob_obj_img[0].GetComponent<Image>().sprite = _image_control.grave;
            mob_obj_img[0].GetComponent<RectTransform>().sizeDelta = new Vector2(23, 35);
        }

        if (mob_hp_cur[1] > 0)
        {
            mob_obj_img[1].GetComponent<Image>().sprite = _image_control.mob_id[mob_id_img_id[1]];
        }
        else
        {

            mob_obj_img[1].GetComponent<Image>().sprite = _image_control.grave;
            mob_obj_img[1].GetComponent<RectTransform>().sizeDelta = new Vector2(23, 35);
        }

        if (mob_hp_cur[2] > 0)
        {
            mob_obj_img[2].GetComponent<Image>().sprite = _image_control.mob_id[mob_id_img_id[2]];
        }
        else
        {

            mob_obj_img[2].GetComponent<Image>().sprite = _image_control.grave;
            mob_obj_img[2].GetComponent<RectTransform>().sizeDelta = new Vector2(23, 35);
        }

        if (mob_hp_cur[3] > 0)
        {
            mob_obj_img[3].GetComponent<Image>().sprite = _image_control.mob_id[mob_id_img_id[3]];
        }
        else
        {

            mob_obj_img[3].GetComponent<Image>().sprite = _image_control.grave;
            mob_obj_img[3].GetComponent<RectTransform>().sizeDelta = new Vector2(23, 35);
        }







        // All four counters are written every frame, even for slots beyond mob_size.
        mob_hp_txt[0].text = mob_hp_cur[0].ToString() + "/" + mob_hp_max[0].ToString();
        mob_hp_txt[1].text = mob_hp_cur[1].ToString() + "/" + mob_hp_max[1].ToString();
        mob_hp_txt[2].text = mob_hp_cur[2].ToString() + "/" + mob_hp_max[2].ToString();
        mob_hp_txt[3].text = mob_hp_cur[3].ToString() + "/" + mob_hp_max[3].ToString();





        // Activates the first mob_size slots, so 3 shows slots 0 to 2; nothing here deactivates a
        // slot.
        if (mob_size == 1)
        {
            mob_obj[0].SetActive(true);
        }

        if (mob_size == 2)
        {
            mob_obj[0].SetActive(true);
            mob_obj[1].SetActive(true);
        }

        if (mob_size == 3)
        {
            mob_obj[0].SetActive(true);
            mob_obj[1].SetActive(true);
            mob_obj[2].SetActive(true);
        }

        if (mob_size == 4)
        {
            mob_obj[0].SetActive(true);
            mob_obj[1].SetActive(true);
            mob_obj[2].SetActive(true);
            mob_obj[3].SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for monster slot 0; it writes whichever target matches the open panel, and
    /// both targets if both panels are open.
    /// </summary>
    public void _getAtak0()
    {
        if (windowActivePanel == 1)
        {
            mob_pvp_udar = 0;
        }

        if (windowActivePanelPet == 1)
        {
            pet_pvp_udar = 0;
        }

    }
    public void _getAtak1()
    {
        if (windowActivePanel == 1)
        {
            mob_pvp_udar = 1;
        }

        if (windowActivePanelPet == 1)
        {
            pet_pvp_udar = 1;
        }
    }
    public void _getAtak2()
    {
        if (windowActivePanel == 1)
        {
            mob_pvp_udar = 2;
        }

        if (windowActivePanelPet == 1)
        {
            pet_pvp_udar = 2;
        }
    }
    public void _getAtak3()
    {
        if (windowActivePanel == 1)
        {
            mob_pvp_udar = 3;
        }

        if (windowActivePanelPet == 1)
        {
            pet_pvp_udar = 3;
        }
    }

    /// <summary>
    /// Confirms the player's strike and hides the player panel; with no pet the exchange starts at
    /// once, with a living pet the pet panel opens and udar1pet starts it, and with a dead pet the
    /// pet's strike is turned off before starting.
    /// </summary>
    public void udar1()
    {
        windowActivePanel = 0;
        player_udar_yes = true;

        // With a pet_size other than 0 or 1, neither branch runs and no exchange starts.
        if(pet_size == 0)
        {
            StartCoroutine("_udar1");
        }

        if(pet_size == 1)
        {
            if(pet_hp_cur[0] > 0)
            {
                windowActivePanelPet = 1;
            }
            if (pet_hp_cur[0] <= 0)
            {
                pet_udar_yes = 0;
                StartCoroutine("_udar1");
            }
        }



    }

    /// <summary>
    /// Confirms the pet's strike; if the player is already at or below zero HP, only the pet
    /// strikes in _udar1.
    /// </summary>
    public void udar1pet()
    {
        if(player_hp_cur[0] <= 0)
        {
            player_udar_yes = false;
        }


        pet_udar_yes = 1;

        // StartCoroutine runs _udar1 up to its first wait before returning, so the panel is hidden
        // after the first strike has already been applied.
        StartCoroutine("_udar1");
        windowActivePanelPet = 0;
    }

    /// <summary>
    /// Plays the side's strikes in order, each one second of animation then one second of pause,
    /// and then hands over to the monsters; for example, player and pet both hitting slot 2 at 30
    /// HP leave it at 10 after about four seconds.
    /// </summary>
    IEnumerator _udar1()
    {

        if (player_udar_yes == true)
        {
            mob_pvp_de_udar[mob_pvp_udar].GetComponent<Animator>().SetBool("udar", true);
            // The target index comes from _getAtak* and must be 0 to 3, since it indexes both mob
            // lists directly.
            mob_hp_cur[mob_pvp_udar] = mob_hp_cur[mob_pvp_udar] - 10;
            yield return new WaitForSeconds(1);
            mob_pvp_de_udar[mob_pvp_udar].GetComponent<Animator>().SetBool("udar", false);
        }

        // This pause runs even when the player's strike was skipped.
        yield return new WaitForSeconds(1);

        if(pet_udar_yes == 1)
        {
            mob_pvp_de_udar[pet_pvp_udar].GetComponent<Animator>().SetBool("udar", true);
            // The pet strikes its own chosen slot, which may differ from the player's.
            mob_hp_cur[pet_pvp_udar] = mob_hp_cur[pet_pvp_udar] - 10;
            yield return new WaitForSeconds(1);
            mob_pvp_de_udar[pet_pvp_udar].GetComponent<Animator>().SetBool("udar", false);
        }

        yield return new WaitForSeconds(1);

        // Called directly rather than as a coroutine, so the monsters' turn starts in the same
        // frame the last pause ends.
        ScheduleRetaliation();
    }

    /// <summary>
    /// Picks between the coroutines "_udar_mob" and "_udar_mob_pet" from who is still alive; when
    /// both pet and player have HP above zero, no branch starts anything.
    /// </summary>
    public void ScheduleMobAttack()
    {
        // The single & evaluates both comparisons but gives the same result as &&; pet_hp_cur is
        // only read when this test fails.
        if (pet_size == 0 & player_size == 1)
        {
            StartCoroutine("_udar_mob");
            mob_pvp_udar_player = 0;
        }
        else
        {
            if (pet_hp_cur[0] > 0 && player_hp_cur[0] > 0)
            {
                
            }
            else if (pet_hp_cur[0] < 0 && player_hp_cur[0] > 0)
            {
                mob_pvp_udar_player = 0;
                StartCoroutine("_udar_mob");
            }
            else if (pet_hp_cur[0] > 0 && player_hp_cur[0] < 0)
            {
                mob_pvp_udar_pet = 0;
                StartCoroutine("_udar_mob_pet");
            }
        }

    }

    /// <summary>
    /// Sets one strike mark per monster slot, player or pet, and starts new_udar_mob, which reads
    /// the marks; the order of the tests decides who can be targeted.
    /// </summary>
    public void ScheduleRetaliation()
    {
        // With no pet and one player, every slot is marked for the player and pet_hp_cur is never
        // read here.
        if (pet_size == 0 & player_size == 1)
        {
            _playerr1 = true;
            _playerr2 = true;
            _playerr3 = true;
            _playerr4 = true;
            // Set before StartCoroutine because new_udar_mob takes HP using this index before its
            // first wait.
            mob_pvp_udar_player = 0;
            StartCoroutine("new_udar_mob");
        }
        else if (pet_hp_cur[0] > 0 && player_hp_cur[0] > 0)
        {
            if (mob_size == 1)
            {
                // Only the array's length, 2, is used: Random.Range with int arguments excludes
                // the maximum, so i is 0 or 1 with equal chance, 0 marking the player and 1 the
                // pet.
                int[] arr = { 1, 2 };
                int i = Random.Range(0, arr.Length);
                if (i == 0)
                {
                    _playerr1 = true;
                    Debug.Log("игрок");
                }
                if(i == 1)
                {
                    _pett1 = true;
                    Debug.Log("пет");
                }
                 
                StartCoroutine("new_udar_mob");
            }
            // Each slot gets its own draw; for example, draws 0 and 1 make slot 0 strike the
            // player and slot 1 strike the pet.
            if (mob_size == 2)
            {
                int[] arr = { 1, 2 };
                int i = Random.Range(0, arr.Length);
                if (i == 0)
                {
                    _playerr1 = true;
                }
                if (i == 1)
                {
                    _pett1 = true;
                }

                int ii = Random.Range(0, arr.Length);
                if (ii == 0)
                {
                    _playerr2 = true;
                }
                if (ii == 1)
                {
                    _pett2 = true;
                }

                StartCoroutine("new_udar_mob");
            }
            // With draws 0, 1, 1, slot 0 strikes the player and slots 1 and 2 strike the pet.
            if (mob_size == 3)
            {
                int[] arr = { 1, 2 };
                int i = Random.Range(0, arr.Length);
                if (i == 0)
                {
                    _playerr1 = true;
                }
                if (i == 1)
                {
                    _pett1 = true;
                }

                int ii = Random.Range(0, arr.Length);
                if (ii == 0)
                {
                    _playerr2 = true;
                }
                if (ii == 1)
                {
                    _pett2 = true;
                }

                int iii = Random.Range(0, arr.Length);
                if (iii == 0)
                {
                    _playerr3 = true;
                }
                if (iii == 1)
                {
                    _pett3 = true;
                }

                StartCoroutine("new_udar_mob");
            }
            if (mob_size == 4)
            {

                int[] arr = { 1, 2 };
                int i = Random.Range(0, arr.Length);
                if (i == 0)
                {
                    _playerr1 = true;
                }
                if (i == 1)
                {
                    _pett1 = true;
                }

                int ii = Random.Range(0, arr.Length);
                if (ii == 0)
                {
                    _playerr2 = true;
                }
                if (ii == 1)
                {
                    _pett2 = true;
                }

                int iii = Random.Range(0, arr.Length);
                if (iii == 0)
                {
                    _playerr3 = true;
                }
                if (iii == 1)
                {
                    _pett3 = true;
                }

                int iiii = Random.Range(0, arr.Length);
                if (iiii == 0)
                {
                    _playerr4 = true;
                }
                if (iiii == 1)
                {
                    _pett4 = true;
                }


                StartCoroutine("new_udar_mob");
            }


        }
        else if (pet_hp_cur[0] <= 0 && player_hp_cur[0] >= 0)
        {
            _playerr1 = true;
            _playerr2 = true;
            _playerr3 = true;
            _playerr4 = true;

            mob_pvp_udar_player = 0;
            StartCoroutine("new_udar_mob");
        }
        else if (pet_hp_cur[0] >= 0 && player_hp_cur[0] <= 0)
        {
            _pett1 = true;
            _pett2 = true;
            _pett3 = true;
            _pett4 = true;
            mob_pvp_udar_pet = 0;
            StartCoroutine("new_udar_mob");
        }

    }

    /// <summary>
    /// Plays the monsters' strikes in order, with all player-marked slots first and then all
    /// pet-marked slots, each living one taking 10 HP with one second of animation and one second
    /// of pause; a slot at or below zero HP is skipped with no delay.
    /// </summary>
    IEnumerator new_udar_mob()
    {
        // With one monster the pet is only checked in the else branch, so a player mark wins if
        // both are set.
        if (mob_size == 1)
        {
            if(_playerr1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    // player_pvp_de_udar[0] always animates, but the HP comes from the slot given
                    // by mob_pvp_udar_player.
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);

                }
            }
            else if (_pett1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);

                }
            }

        }

        // From two monsters on, the marks are tested independently, so with marks _playerr1 and
        // _pett2, slot 0 hits the player first and then slot 1 hits the pet, if both are alive.
        if (mob_size == 2)
        {
            if (_playerr1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_playerr2 == true)
            {
                if (mob_hp_cur[1] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }


            if (_pett1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_pett2 == true)
            {
                if (mob_hp_cur[1] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }


        }

        if (mob_size == 3)
        {
            if (_playerr1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_playerr2 == true)
            {
                if (mob_hp_cur[1] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_playerr3 == true)
            {
                if (mob_hp_cur[2] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }


            if (_pett1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_pett2 == true)
            {
                if (mob_hp_cur[1] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_pett3 == true)
            {
                if (mob_hp_cur[2] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }



        }


        // With four slots all marked for the player and all alive, the player loses 40 HP over
        // eight seconds.
        if (mob_size == 4)
        {
            if (_playerr1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_playerr2 == true)
            {
                if (mob_hp_cur[1] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_playerr3 == true)
            {
                if (mob_hp_cur[2] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_playerr4 == true)
            {
                if (mob_hp_cur[3] > 0)
                {
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    player_hp_cur[mob_pvp_udar_player] = player_hp_cur[mob_pvp_udar_player] - 10;
                    yield return new WaitForSeconds(1);
                    player_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }


            if (_pett1 == true)
            {
                if (mob_hp_cur[0] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_pett2 == true)
            {
                if (mob_hp_cur[1] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_pett3 == true)
            {
                if (mob_hp_cur[2] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }

            if (_pett4 == true)
            {
                if (mob_hp_cur[3] > 0)
                {
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", true);
                    pet_hp_cur[mob_pvp_udar_pet] = pet_hp_cur[mob_pvp_udar_pet] - 10;
                    yield return new WaitForSeconds(1);
                    pet_pvp_de_udar[0].GetComponent<Animator>().SetBool("udar", false);
                    yield return new WaitForSeconds(1);
                }
            }



        }


        // Clearing every mark is needed because ScheduleRetaliation only ever sets marks; if they
        // were left set, one slot could strike both player and pet in a later round.
        _playerr1 = false;
        _pett1 = false;
        _playerr2 = false;
        _pett2 = false;
        _playerr3 = false;
        _pett3 = false;
        _playerr4 = false;
        _pett4 = false;


        // The player's panel reopens if the player still has HP, otherwise the pet's; if neither
        // is alive, no panel opens.
        if (player_hp_cur[0] > 0)
        {
            windowActivePanel = 1;
            Debug.Log("Н1");
        }
        else if (pet_hp_cur[0] > 0)
        {
            windowActivePanelPet = 1;
            Debug.Log("Н2");
        }

        // Started after the panel reopens, so a panel can appear for one second before the screen
        // closes.
        StartCoroutine("_smert_win");
        Debug.Log("Н3");
    }

    /// <summary>
    /// Waits one second, then deactivates SYSTEM if every monster slot below mob_size is at or
    /// below zero, or if the player side is wiped out; for example, with mob_size 2 and HP 0 and
    /// -10, the screen closes.
    /// </summary>
    IEnumerator _smert_win()
    {
        yield return new WaitForSeconds(1);

        if (mob_size == 1)
        {
            if (mob_hp_cur[0] <= 0)
            {
                SYSTEM.SetActive(false);
            }
        }
        else if (mob_size == 2)
        {
            if (mob_hp_cur[0] <= 0 && mob_hp_cur[1] <= 0)
            {
                SYSTEM.SetActive(false);
            }
        }
        else if (mob_size == 3)
        {
            if (mob_hp_cur[0] <= 0 && mob_hp_cur[1] <= 0 && mob_hp_cur[2] <= 0)
            {
                SYSTEM.SetActive(false);
            }
        }
        else if (mob_size == 4)
        {
            if (mob_hp_cur[0] <= 0 && mob_hp_cur[1] <= 0 && mob_hp_cur[2] <= 0 && mob_hp_cur[3] <= 0)
            {
                SYSTEM.SetActive(false);
            }
        }




        // With a pet, both the player and the pet must be at or below zero; any other player_size
        // and pet_size pair never closes the screen from this side.
        if(player_size == 1 && pet_size == 1 )
        {
            if (player_hp_cur[0] <= 0 && pet_hp_cur[0] <= 0)
            {
                SYSTEM.SetActive(false);
            }
        }
        else if (player_size == 1 && pet_size == 0)
        {
            if (player_hp_cur[0] <= 0)
            {
                SYSTEM.SetActive(false);
            }
        }

    }
}
