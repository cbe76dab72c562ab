using UnityEngine;

public class sait : MonoBehaviour {
    public bool localhost;
    public string adress;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (localhost == true)
        {
            adress = "http://gamesite.example/";
        }
        if (localhost == false)
        {
            adress = "https://gamesite.example/artifact/";
        }
    }
}
