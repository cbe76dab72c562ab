/*
 * Controls which UI panels are visible by calling SetActive on entries 0 to 13 of a single array.
 * The methods come in seven pairs. Each maN method shows one even-indexed panel and hides every
 * other index up to 13. Each matching maNbool toggles the odd-indexed panel just after it and
 * tracks that state in its own tN flag. The maN methods hide the odd panels without resetting the
 * tN flags, so the two methods in a pair share state through both the array and the flag.
 */
using UnityEngine;

public class shop : MonoBehaviour
{
    /// <summary>
    /// The array needs at least 14 entries. With fewer, the highest index a method uses throws
    /// IndexOutOfRangeException after its earlier SetActive calls have already taken effect. A null
    /// entry throws in the same way, and entries past 13 are never touched.
    /// </summary>
    public GameObject[] _menuObjectUi;

    /// <summary>
    /// Each tN records what maNbool last did to panel 2N-1, not whether that panel is actually
    /// visible. For example, ma1bool sets t1 true and shows panel 1, and ma2 then hides panel 1
    /// while t1 stays true. The next ma1bool therefore hides panel 1 again and clears t1, so a
    /// second call is needed to show it.
    /// </summary>
    public bool t1;
    public bool t2;
    public bool t3;
    public bool t4;
    public bool t5;
    public bool t6;
    public bool t7;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each maN shows panel 2(N-1) and hides the rest: ma1 shows 0, ma4 shows 6 and ma7 shows 12.
    /// After any maN, exactly one of indices 0 to 13 is active.
    /// </summary>
    public void ma1() {
        _menuObjectUi[0].SetActive(true);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(false);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(false);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(false);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(false);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(false);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(false);
        _menuObjectUi[13].SetActive(false);



    }
    /// <summary>
    /// Only panel 1 and t1 change here. After ma1 followed by ma1bool, panels 0 and 1 are both
    /// active.
    /// </summary>
    public void ma1bool() {

        // The else-if test always holds when it is reached, so each call flips the panel exactly
        // once.
        if (t1 == false){
            _menuObjectUi[1].SetActive(true);
            t1 = true;

        }
        else if (t1 == true) {
            _menuObjectUi[1].SetActive(false);
            t1 = false;
        }
    }

    /// <summary>
    /// Hides panel 1 but leaves t1 unchanged, so t1 can stay true while panel 1 is hidden.
    /// </summary>
    public void ma2()
    {
        _menuObjectUi[0].SetActive(false);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(true);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(false);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(false);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(false);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(false);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(false);
        _menuObjectUi[13].SetActive(false);
       

    }
    /// <summary>
    /// Pairs with ma2 by toggling index 3, the panel right after ma2's panel 2.
    /// </summary>
    public void ma2bool()
    {

        if (t2 == false)
        {
            _menuObjectUi[3].SetActive(true);
            t2 = true;

        }
        else if (t2 == true)
        {
            _menuObjectUi[3].SetActive(false);
            t2 = false;
        }
    }

    /// <summary>
    /// Shows panel 4. It also hides panel 5 while leaving t3 as it was.
    /// </summary>
    public void ma3()
    {
        _menuObjectUi[0].SetActive(false);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(false);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(true);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(false);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(false);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(false);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(false);
        _menuObjectUi[13].SetActive(false);
       


    }
    /// <summary>
    /// Pairs with ma3 by toggling panel 5 with flag t3.
    /// </summary>
    public void ma3bool()
    {

        if (t3 == false)
        {
            _menuObjectUi[5].SetActive(true);
            t3 = true;

        }
        else if (t3 == true)
        {
            _menuObjectUi[5].SetActive(false);
            t3 = false;
        }
    }
    /// <summary>
    /// Shows panel 6, following the 2(N-1) rule with N = 4.
    /// </summary>
    public void ma4()
    {
        _menuObjectUi[0].SetActive(false);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(false);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(false);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(true);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(false);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(false);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(false);
        _menuObjectUi[13].SetActive(false);


    }
    /// <summary>
    /// Toggles panel 7, that is, 2N-1 with N = 4, using t4.
    /// </summary>
    public void ma4bool()
    {

        if (t4 == false)
        {
            _menuObjectUi[7].SetActive(true);
            t4 = true;

        }
        else if (t4 == true)
        {
            _menuObjectUi[7].SetActive(false);
            t4 = false;
        }
    }

    /// <summary>
    /// Shows panel 8 and hides all other indices from 0 to 13.
    /// </summary>
    public void ma5()
    {
        _menuObjectUi[0].SetActive(false);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(false);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(false);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(false);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(true);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(false);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(false);
        _menuObjectUi[13].SetActive(false);

    }
    /// <summary>
    /// Toggles panel 9 with t5. Other panels and flags are left as they are.
    /// </summary>
    public void ma5bool()
    {

        if (t5 == false)
        {
            _menuObjectUi[9].SetActive(true);
            t5 = true;

        }
        else if (t5 == true)
        {
            _menuObjectUi[9].SetActive(false);
            t5 = false;
        }
    }
    /// <summary>
    /// Shows panel 10. This also hides panel 11, which ma6bool may have opened.
    /// </summary>
    public void ma6()
    {
        _menuObjectUi[0].SetActive(false);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(false);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(false);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(false);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(false);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(true);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(false);
        _menuObjectUi[13].SetActive(false);


    }
    /// <summary>
    /// Toggles panel 11 with t6. It does not check whether panel 10 is visible.
    /// </summary>
    public void ma6bool()
    {

        if (t6 == false)
        {
            _menuObjectUi[11].SetActive(true);
            t6 = true;

        }
        else if (t6 == true)
        {
            _menuObjectUi[11].SetActive(false);
            t6 = false;
        }
    }
    /// <summary>
    /// Shows panel 12, the highest even index used.
    /// </summary>
    public void ma7()
    {
        _menuObjectUi[0].SetActive(false);

        _menuObjectUi[1].SetActive(false);
        _menuObjectUi[2].SetActive(false);
        _menuObjectUi[3].SetActive(false);
        _menuObjectUi[4].SetActive(false);
        _menuObjectUi[5].SetActive(false);
        _menuObjectUi[6].SetActive(false);
        _menuObjectUi[7].SetActive(false);
        _menuObjectUi[8].SetActive(false);
        _menuObjectUi[9].SetActive(false);
        _menuObjectUi[10].SetActive(false);
        _menuObjectUi[11].SetActive(false);
        _menuObjectUi[12].SetActive(true);
        _menuObjectUi[13].SetActive(false);


    }
    /// <summary>
    /// Toggles panel 13, the highest index used anywhere, which is why the array must hold at least
    /// 14 entries.
    /// </summary>
    public void ma7bool()
    {

        if (t7 == false)
        {
            _menuObjectUi[13].SetActive(true);
            t7 = true;

        }
        else if (t7 == true)
        {
            _menuObjectUi[13].SetActive(false);
            t7 = false;
        }
    }
}
