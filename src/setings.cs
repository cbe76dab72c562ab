using UnityEngine;
using UnityEngine.UI;

public class setings : MonoBehaviour {
    public PlayerClient client;
    public GameObject game;
    public int _s;
    public int size_yostik;
    public Slider slider;
    public GameObject contr;
    public GameObject contrS;
    public GameObject _FPS;
    public int _fps_save;
    // Use this for initialization
    public void Start () {
	    
	}
	
	// Update is called once per frame
	public void Update () {
        
	}
}
