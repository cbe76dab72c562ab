/*
 * Each frame moves this object toward (x, y, 0) at speed units per second, unless gb is the local
 * player's object, named "Player_" plus the nik from loadPlayer, which Start fetches from the
 * server-tagged object.
 */
using UnityEngine;

public class controll : MonoBehaviour {
    public player_online pl;
    public loadPlayer lp;
    public float speed;
    public float x;
    public float y;
    public GameObject gb;

    // Use this for initialization
    void Start () {
        pl = GameObject.FindGameObjectWithTag("server").GetComponent<player_online>();
        lp = GameObject.FindGameObjectWithTag("server").GetComponent<loadPlayer>();
    }

    // Update is called once per frame
    void Update () {
        tag();
        // The floats are compared exactly, and the check reads gb's position rather than this
        // object's transform.
        if (gb.transform.position.x!= x || gb.transform.position.y != y)
        {
            if (gb.name != "Player_"+lp.nik)
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(x, y, 0),
                    speed * Time.deltaTime);
                Debug.Log("123");
            }
        }
}

    public void tag()
    {
    }
}
