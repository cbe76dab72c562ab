using UnityEngine;

public class tttttt : MonoBehaviour {
    public GameObject cube;
    public float x;
    public float y;
    public float speed;
    public Transform end;
    // Use this for initialization
    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(x, y, 0), speed * Time.deltaTime);
    }
}
