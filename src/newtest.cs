/*
 * Runs a turn-based battle screen. Start dresses the character and turns on one or two player and
 * mob slots by _player, and Update copies the mob's sprite, animator controller and health figures
 * into the UI every frame. An attack click starts the coroutine named in _udar, which plays the
 * strike, sends "mob1udar" through _managerClient._connect and waits. The mob then strikes back
 * and sends "mob1udars" before the attack button returns.
 */
using System.Collections;
using System.Collections.Generic;
using PlayerIOClient;
using UnityEngine;
using UnityEngine.UI;

public class newtest : MonoBehaviour
{
    public PlayerClient _managerClient;
    public GameObject BattleRoot;
    public int _player;
    public int PetCount;
    public int MobType;
    public GameObject atak;//вывод кнопоки атаки
    public int setAtak;//Значение какую цель север будет бить
    public int getAtak;//Значение какую цель бить игрок
    public string _udar;
    public int MobId;
    public int MobHpCurrent;//The value of the server mob
    public int MobHpMax;//Value of the server mob
    public int _hp_playerS;//Значение Server Player
    public int _hpmax_playerS;//Значение Server Player
    public List<Sprite> MobSprites;//Значение спрайта монстра
    public List<Text> PlayerPetList;//Монстр ник и спрайт
    public List<GameObject> PlayerPetList1;//Объект вкл и выкл (монстр ник и спрайт)
    public List<GameObject> PlayerListAnim;//Аниматор монстра
    public List<int> _hp_player;
    public List<GameObject> PlayerHairstyle;//Прическа = 0
    public List<GameObject> PlayerClothing;//Одежда = 0

    public int[] mobAtak2 = {0, 1};
    /// <summary>
    /// Only entry 0 is kept in step with MobHpCurrent, by Update; _udar1 checks the entry chosen by
    /// getAtak.
    /// </summary>
    public List<int> MobHp;
    public List<Text> MobList;
    public List<GameObject> MobList1;
    public List<GameObject> MobListImage;
    public List<GameObject> MobListAnim;
    public List<Animator> MobListAnimator;

    public List<int> PetHp;

    
    /// <summary>
    /// Picks hair and clothing sprites from two groups. UserMenOrWomen 0 uses _id1_ItemList1
    /// entries 0 to 2 and _id1_ItemList entries 0 to 1, while 1 shifts them to 3 to 5 and 2 to 3,
    /// so Hairstyle 1 gives entry 1 or 4. Values outside these ranges leave the sprites unchanged.
    /// </summary>
    public void ApplyCharacterSprites()
    {


        if (_managerClient._Info_.UserMenOrWomen == 0)
        {
            Debug.Log("Муж");
            if (_managerClient._Info_.Hairstyle == 0)
            {
                PlayerHairstyle[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList1[0];
                Debug.Log("Прическа 0");
            }
            if (_managerClient._Info_.Hairstyle == 1)
            {
                PlayerHairstyle[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList1[1];
                Debug.Log("Прическа 1");
            }

            if (_managerClient._Info_.Hairstyle == 2)
            {
                PlayerHairstyle[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList1[2];
                Debug.Log("Прическа 2");
            }
            if (_managerClient._Info_.Clothing == 0)
            {
                PlayerClothing[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList[0];
            }
            if (_managerClient._Info_.Clothing == 1)
            {
                PlayerClothing[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList[1];
            }
        }
        else
            if (_managerClient._Info_.UserMenOrWomen == 1)
        {
            Debug.Log("Баба");
            if (_managerClient._Info_.Hairstyle == 0)
            {
                PlayerHairstyle[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList1[3];
                Debug.Log("Прическа 3");
            }
            if (_managerClient._Info_.Hairstyle == 1)
            {
                PlayerHairstyle[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList1[4];
                Debug.Log("Прическа 4");
            }
            if (_managerClient._Info_.Hairstyle == 2)
            {
                PlayerHairstyle[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList1[5];
                Debug.Log("Прическа 5");
            }
            if (_managerClient._Info_.Clothing == 0)
            {
                PlayerClothing[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList[2];
            }
            if (_managerClient._Info_.Clothing == 1)
            {
                PlayerClothing[0].GetComponent<Image>().sprite = _managerClient._id1_ItemList[3];
            }
        }

    }
    /// <summary>
    /// The two target buttons set getAtak, the MobHp index that _udar1 checks before attacking.
    /// </summary>
    public void _getAtak0()
    {
        getAtak = 0;
        Debug.Log("jfjfj");
    }
    public void _getAtak1()
    {
        getAtak = 1;
    }
    public void server()
    {
        
    }
    void Start()
    {
        ApplyCharacterSprites();
        // _player 1 enables one player and one mob slot, and 2 enables two of each; other values
        // set neither MobType nor _udar, which keeps its inspector value.
        if (_player == 1)
        {
            MobType = 1;
            PlayerPetList1[0].SetActive(true);
            MobList1[0].SetActive(true);
            _udar = "_udar1";
        }
        else
        {
            if (_player == 2)
            {
                MobType = 2;
                PlayerPetList1[0].SetActive(true);
                MobList1[0].SetActive(true);
                PlayerPetList1[1].SetActive(true);
                MobList1[1].SetActive(true);
                _udar = "_udar2";
            }
        }
    }
    void Update()
    {
        // MobId indexes MobSprites, so it must stay within that list.
        MobListImage[0].GetComponent<Image>().sprite = MobSprites[MobId];
        MobListImage[0].GetComponent<Animator>().runtimeAnimatorController = MobListAnimator[0].GetComponent<Animator>().runtimeAnimatorController;
        MobList[0].text = MobHpCurrent + " / " + MobHpMax;
        MobHp[0] = MobHpCurrent;
        PlayerPetList[0].text = _hp_playerS + " / " + _hpmax_playerS;

    }
    /// <summary>
    /// Closes the battle and shows the attack button and panels 22 and 5 of _objectPanel again.
    /// </summary>
    public void OnBattleWon()
    {
        BattleRoot.SetActive(false);
        atak.SetActive(true);
        _managerClient._objectPanel[22].SetActive(true);
        _managerClient._objectPanel[5].SetActive(true);
        
    }
    public void udar1()
    {
        // StartCoroutine with a string looks the method up by name on this component, so _udar
        // must name an IEnumerator method here.
        StartCoroutine("" + _udar);
    }
    //это бой 1
    public IEnumerator _udar1()
    {
        // Acts only while the chosen mob has health. The button is hidden first so the turn cannot
        // start twice, and the mob answers about 5 seconds after the click (1 s strike plus 4 s
        // wait).
        if (MobHp[getAtak] > 0)
        {
            atak.SetActive(false);
            
            PlayerListAnim[0].GetComponent<Animator>().SetBool("udar", true);
            _managerClient._connect.Send("mob1udar");


            yield return new WaitForSeconds(1f);
            PlayerListAnim[0].GetComponent<Animator>().SetBool("udar", false);
            _udar = "_udar1";
            yield return new WaitForSeconds(4f);
            StartMobAttack();
        }
    }
    public void StartMobAttack()
    {
        // With 0 or less health no mob turn runs, and the attack button stays hidden because only
        // MobAttackRoutine shows it again.
        if (_hp_player [0] > 0)
        {
            StartCoroutine("MobAttackRoutine");
        }
    }

    

    /// <summary>
    /// Plays the strike on both mob objects for 1 second, then sends "mob1udars" and shows the
    /// attack button, ending the round.
    /// </summary>
    public IEnumerator MobAttackRoutine()
    {
        MobListAnim[0].GetComponent<Animator>().SetBool("udar", true);
        MobListImage[0].GetComponent<Animator>().SetBool("udar", true);
        yield return new WaitForSeconds(1f);
        MobListAnim[0].GetComponent<Animator>().SetBool("udar", false);
        MobListImage[0].GetComponent<Animator>().SetBool("udar", false);
        _managerClient._connect.Send("mob1udars");
        atak.SetActive(true);
    }

    
}
