/*
 * Shows the frame rate each frame as 1 / deltaTime; for example, 0.02 s gives 50.
 */
using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
	public Text fpss;
  	
  	void Start()
    {
    
    }
    void Update(){
    float fps = 1.0f / Time.deltaTime;
    fpss.text = "fps "+ fps;
    }
}
