using UnityEngine;

public class Npc : MonoBehaviour
{
    [Header("нпс город")]
    public GameObject[] _npc;

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
