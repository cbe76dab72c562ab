/*
 * Holds eight character objects and switches all of them between two animation modes with one
 * call, using the mech flag as the source value. When test() runs, it turns each object's Animator
 * off, writes mech into that object's PlayerAnimation, then turns every Animator back on. The
 * objects are updated in a fixed order, id0 through id7. The seven integers and the seven bool and
 * GameObject pairs are public Inspector fields that test() does not read.
 */
using UnityEngine;
using UnityEngine.UI;
public class inventorye : MonoBehaviour
{
    
    /// <summary>
    /// Public fields are serialized by Unity, so values set in the Inspector replace these defaults
    /// of 1 through 7 when the scene loads.
    /// </summary>
    public int inv = 1;
    public int inv2 = 2;
    public int inv3 = 3;
    public int inv4 = 4;
    public int inv5 = 5;
    public int inv6 = 6;
    public int inv7 = 7;

    /// <summary>
    /// Header attributes only label sections in the Inspector. Seven sections follow, and each
    /// pairs one bool with one GameObject.
    /// </summary>
    [Header("Поножи")]
    public bool inv1;
    public GameObject odeta1;

    [Header("Сапоги")]
    public bool inv2b;
    public GameObject odeta2;

    [Header("нагрудник")]
    public bool inv3b;
    public GameObject odeta3;

    [Header("плечи")]
    public bool inv4b;
    public GameObject odeta4;

    [Header("наручи")]
    public bool inv5b;
    public GameObject odeta5;

    [Header("шлем")]
    public bool inv6b;
    public GameObject odeta6;

    [Header("оружие")]
    public bool inv7b;
    public GameObject odeta7;

    [Header("Пеключени с и без")]
    public bool mech;

    [Header("Одежда с оружием и без")]
    public GameObject id0;
    public GameObject id1;
    public GameObject id2;
    public GameObject id3;
    public GameObject id4;
    public GameObject id5;
    public GameObject id6;
    public GameObject id7;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void test() {
        if (mech == true)
        {

            // All eight Animators are switched off before any flag is written. Unity resets an
            // Animator to its default state when it is re-enabled, unless
            // keepAnimatorStateOnDisable is set, so each object restarts under the new mech value.
            id0.GetComponent<Animator>().enabled = false;
            id1.GetComponent<Animator>().enabled = false;
            id2.GetComponent<Animator>().enabled = false;
            id3.GetComponent<Animator>().enabled = false;
            id4.GetComponent<Animator>().enabled = false;
            id5.GetComponent<Animator>().enabled = false;
            id6.GetComponent<Animator>().enabled = false;
            id7.GetComponent<Animator>().enabled = false;

            // If id3 has no PlayerAnimation, this step throws at id3. At that point all eight
            // Animators are already off, id0 to id2 hold the new flag, and nothing is re-enabled.
            id0.GetComponent<PlayerAnimation>().mech = true;
            id1.GetComponent<PlayerAnimation>().mech = true;
            id2.GetComponent<PlayerAnimation>().mech = true;
            id3.GetComponent<PlayerAnimation>().mech = true;
            id4.GetComponent<PlayerAnimation>().mech = true;
            id5.GetComponent<PlayerAnimation>().mech = true;
            id6.GetComponent<PlayerAnimation>().mech = true;
            id7.GetComponent<PlayerAnimation>().mech = true;

            // Re-enabling happens only after all eight flags are written, so no Animator is turned
            // back on while another object still holds the old value.
            id0.GetComponent<Animator>().enabled = true;
            id1.GetComponent<Animator>().enabled = true;
            id2.GetComponent<Animator>().enabled = true;
            id3.GetComponent<Animator>().enabled = true;
            id4.GetComponent<Animator>().enabled = true;
            id5.GetComponent<Animator>().enabled = true;
            id6.GetComponent<Animator>().enabled = true;
            id7.GetComponent<Animator>().enabled = true;
        }

        else if (mech == false) {
            // Mirrors the true branch step for step. Because mech is a bool, this branch runs
            // whenever the first one does not.
            id0.GetComponent<Animator>().enabled = false;
            id1.GetComponent<Animator>().enabled = false;
            id2.GetComponent<Animator>().enabled = false;
            id3.GetComponent<Animator>().enabled = false;
            id4.GetComponent<Animator>().enabled = false;
            id5.GetComponent<Animator>().enabled = false;
            id6.GetComponent<Animator>().enabled = false;
            id7.GetComponent<Animator>().enabled = false;

            id0.GetComponent<PlayerAnimation>().mech = false;
            id1.GetComponent<PlayerAnimation>().mech = false;
            id2.GetComponent<PlayerAnimation>().mech = false;
            id3.GetComponent<PlayerAnimation>().mech = false;
            id4.GetComponent<PlayerAnimation>().mech = false;
            id5.GetComponent<PlayerAnimation>().mech = false;
            id6.GetComponent<PlayerAnimation>().mech = false;
            id7.GetComponent<PlayerAnimation>().mech = false;


            id0.GetComponent<Animator>().enabled = true;
            id1.GetComponent<Animator>().enabled = true;
            id2.GetComponent<Animator>().enabled = true;
            id3.GetComponent<Animator>().enabled = true;
            id4.GetComponent<Animator>().enabled = true;
            id5.GetComponent<Animator>().enabled = true;
            id6.GetComponent<Animator>().enabled = true;
            id7.GetComponent<Animator>().enabled = true;
        }
    }
}
