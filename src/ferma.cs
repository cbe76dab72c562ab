/*
 * Runs one farm plot (index 0 of every list) through a cycle driven by button handlers and a
 * per-frame countdown loop. Each handler checks the plot's status and gold or semena, then starts
 * a countdown. Update lowers every countdown and, on the frame one drops below zero, advances the
 * status. Status goes 0 to 2 to 1, then through four growth stages, then back to 0 on harvest.
 * Update also redraws the plot sprites and the level, gold and exp text every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ferma : MonoBehaviour
{
    // Dogs:
    public GameObject dog1;
    public GameObject dog2;
    public GameObject korm;
    /// <summary>
    /// Set by either dog purchase, and both purchases require it false, so only one dog can ever be
    /// bought.
    /// </summary>
    public bool buyDog;
    public GameObject buy;
    public GameObject menu;

    // Player:
    public int lvl;
    public Text lvlUi;
    public int gold;
    public Text goldUi;
    public int exp;
    /// <summary>
    /// Shown as the right-hand number of expUi, e.g. exp 40 and _exp 100 display "40/100".
    /// </summary>
    public int _exp;
    public Text expUi;


    // Ferma:
    public float Timer;
    /// <summary>
    /// Each *TimerDown is a countdown loaded from its matching Timer field when an action starts.
    /// Update decrements it, runs the completion step once when it goes negative, then pins it to
    /// 0.
    /// </summary>
    public float TimerDown;
    public float PourTimer;
    public float PourTimerDown;
    public float PlantTimer;
    public float PlantTimerDown;
    public float Plant2Timer;
    public float Plant2TimerDown;
    public int semena;
    /// <summary>
    /// The growth stages are started in Update with a fixed 10 seconds, not from these Timer
    /// fields.
    /// </summary>
    public float ROSTTimer;
    public float ROSTTimerDown;
    public float ROST1Timer;
    public float ROST1TimerDown;
    public float ROST2Timer;
    public float ROST2TimerDown;
    public float ROST3Timer;
    public float ROST3TimerDown;
    // Plants:
    public List<bool> plantsStatusSlotTrue = new List<bool>();
    public List<Sprite> plantsStatusImage = new List<Sprite>();
    public List<int> plantsStatusN = new List<int>();
    public List<GameObject> plantsSlotN = new List<GameObject>();
    public List<Sprite> growthStatusImage = new List<Sprite>();
    public List<int> growthStatusN = new List<int>();
    public List<GameObject> growthSlotN = new List<GameObject>();
    /// <summary>
    /// Indexed by fermaSlotStatusN[0], which takes 0, 1 or 2, so this needs at least three sprites.
    /// growthStatusImage is indexed by values 0 to 3 and needs four.
    /// </summary>
    public List<Sprite> fermaSlotStatusImage = new List<Sprite>();
    public List<int> fermaSlotStatusN = new List<int>();
    public List<GameObject> fermaSlotN = new List<GameObject>();
    public List<GameObject> ToDigUpN = new List<GameObject>();
    public List<GameObject> BlockSlotImageN = new List<GameObject>();
    public List<bool> BlockSlotN = new List<bool>();
    public List<GameObject> PourN = new List<GameObject>();
    public List<GameObject> PlantN = new List<GameObject>();
    public List<GameObject> Plant2N = new List<GameObject>();
    // Ticker:
    public Text Ticker;
    public GameObject _Ticker;
    public float TickerTimer;
    public float TickerTimerDown;


    void Start()
    {

    }
    // Options:
    public void Clik() //Dig Up
    {
        // A locked plot opens the buy panel. An unlocked plot in status 0 starts the dig
        // countdown, which Update completes by setting status 2. Any other status opens the menu.
        if (!BlockSlotN[0])
        {
            if (fermaSlotStatusN[0] == 0)
            {
                ToDigUpN[0].GetComponent<CanvasGroup>().alpha = 1;
                TimerDown = Timer;
            }
            else
            {
                Debug.Log("К посатке готова");
                menu.GetComponent<CanvasGroup>().alpha = 1;
                menu.GetComponent<CanvasGroup>().interactable = true;
                menu.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
        }
        else if (BlockSlotN[0])
        {
            buy.GetComponent<CanvasGroup>().alpha = 1;
            buy.GetComponent<CanvasGroup>().interactable = true;
            buy.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
    }
    public void Pour() //Polev
    {
        // Acts only in status 2. Update completes the countdown by setting status 1.
        if (fermaSlotStatusN[0] == 2)
        {
            PourN[0].GetComponent<CanvasGroup>().alpha = 1;
            PourTimerDown = PourTimer;
        }
        else
        {
            Debug.Log("Не нуждаится в поливе");
        }

    }
    public void Plants() //Plants
    {
        // Needs status 1 and at least one semena. The status stays 1 while planting. When the
        // countdown completes, Update shows the growth slot and starts the first 10-second stage.
        if (fermaSlotStatusN[0] != 1 || semena < 1)
        {
            return;
        }
        else
        {
            semena = semena - 1;
            PlantTimerDown = PlantTimer;
            PlantN[0].GetComponent<CanvasGroup>().alpha = 1;
        }

    }
    public void Sobrat()//Zaberat
    {
        // This flag is set only when the last growth stage ends, so a harvest cannot start
        // earlier.
        if (plantsStatusSlotTrue[0])
        {
            Plant2N[0].GetComponent<CanvasGroup>().alpha = 1;
            Plant2TimerDown = Plant2Timer;
        }
    }
    //Buy:
    public void buySemena()
    {
        if (gold < 100) return;
        gold = gold - 100;
        // Assigns rather than adds. With semena 1 and gold 250, a purchase leaves gold 150 and
        // semena still 1.
        semena = 1;
    }
    public void buyBUt()
    {
        if (gold < 10000) return;
        // Update hides the lock image on the next frame, and Clik then starts digging instead of
        // opening this panel.
        BlockSlotN[0] = false;
        gold = gold - 10000;
        buy.GetComponent<CanvasGroup>().alpha = 0;
        buy.GetComponent<CanvasGroup>().interactable = false;
        buy.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }
    public void buyDog1()
    {
        // Needs at least 10000 gold and no earlier dog. On failure nothing changes.
        if (!buyDog && gold >= 10000)
        {
            dog1.SetActive(true);
            korm.SetActive(true);
            gold = gold - 10000;
            buyDog = true;
        }
        else
        {
            return;
        }
    }
    public void buyDog2()
    {
        if (!buyDog && gold >= 10000)
        {
            dog2.SetActive(true);
            korm.SetActive(true);
            gold = gold - 10000;
            buyDog = true;
        }
        else
        {
            return;
        }
    }



    void Update()
    {
        // The lock overlay's visibility follows BlockSlotN[0] every frame.
        if (BlockSlotN[0])
        {
            BlockSlotImageN[0].GetComponent<CanvasGroup>().alpha = 1;
        }
        else if (!BlockSlotN[0])
        {
            BlockSlotImageN[0].GetComponent<CanvasGroup>().alpha = 0;
        }
        if (TimerDown > 0)
        {
            TimerDown -= Time.deltaTime;
        }
        // Fires on the one frame the countdown crosses below zero. Resetting it to 0 keeps it from
        // firing again.
        if (TimerDown < 0)
        {
            ToDigUpN[0].GetComponent<CanvasGroup>().alpha = 0;
            fermaSlotStatusN[0] = 2;
            TimerDown = 0;
        }
        if (PourTimerDown > 0)
        {
            PourTimerDown -= Time.deltaTime;
        }
        if (PourTimerDown < 0)
        {
            PourN[0].GetComponent<CanvasGroup>().alpha = 0;
            fermaSlotStatusN[0] = 1;
            PourTimerDown = 0;
        }
        if (PlantTimerDown > 0)
        {
            PlantTimerDown -= Time.deltaTime;
        }
        if (PlantTimerDown < 0)
        {
            PlantN[0].GetComponent<CanvasGroup>().alpha = 0;
            growthSlotN[0].GetComponent<CanvasGroup>().alpha = 1;
            PlantTimerDown = 0;
            // Chains planting into growth by starting the first stage countdown.
            ROSTTimerDown = 10f;
        }
        if (Plant2TimerDown > 0)
        {
            Plant2TimerDown -= Time.deltaTime;
        }
        if (Plant2TimerDown < 0)
        {
            Plant2N[0].GetComponent<CanvasGroup>().alpha = 0;
            Plant2TimerDown = 0;
            plantsStatusSlotTrue[0] = false;
            plantsSlotN[0].GetComponent<CanvasGroup>().alpha = 0;
            growthStatusN[0] = 0;
            growthSlotN[0].GetComponent<CanvasGroup>().alpha = 0;
            // Returns the plot to status 0 with growth 0, so the cycle can restart from Clik.
            fermaSlotStatusN[0] = 0;
        }
        if (TickerTimerDown > 0)
        {
            TickerTimerDown -= Time.deltaTime;
        }
        if (TickerTimerDown < 0)
        {
            _Ticker.SetActive(false);
            TickerTimerDown = 0;
        }
        // Sprites are re-read from the status indices every frame, so changing a status number is
        // enough to redraw the plot.
        fermaSlotN[0].GetComponent<Image>().sprite = fermaSlotStatusImage[fermaSlotStatusN[0]];
        growthSlotN[0].GetComponent<Image>().sprite = growthStatusImage[growthStatusN[0]];
        lvlUi.text = "Уровень : " + lvl.ToString();
        goldUi.text = "Золото : " + gold.ToString();
        expUi.text = exp.ToString() + "/" + _exp.ToString();
        if (ROSTTimerDown > 0)
        {
            ROSTTimerDown -= Time.deltaTime;
        }
        // The four stages chain 10 seconds each. After planting completes, growth becomes 1 at 10
        // s, 2 at 20 s and 3 at 30 s, and the plot is harvestable at 40 s.
        if (ROSTTimerDown < 0)
        {
            growthStatusN[0] = 1;
            ROSTTimerDown = 0;
            ROST1TimerDown = 10f;
        }
        if (ROST1TimerDown > 0)
        {
            ROST1TimerDown -= Time.deltaTime;
        }
        if (ROST1TimerDown < 0)
        {
            growthStatusN[0] = 2;
            ROST1TimerDown = 0;
            ROST2TimerDown = 10f;
        }
        if (ROST2TimerDown > 0)
        {
            ROST2TimerDown -= Time.deltaTime;
        }
        if (ROST2TimerDown < 0)
        {
            growthStatusN[0] = 3;
            ROST2TimerDown = 0;
            ROST3TimerDown = 10f;
        }
        if (ROST3TimerDown > 0)
        {
            ROST3TimerDown -= Time.deltaTime;
        }
        if (ROST3TimerDown < 0)
        {
            // Enables Sobrat and shows the ripe-plant overlay.
            plantsStatusSlotTrue[0] = true;
            plantsSlotN[0].GetComponent<CanvasGroup>().alpha = 1;
            ROST3TimerDown = 0;
            return;
        }
    }
}
