using UnityEngine;

public class Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Update keeps running at timeScale 0, so R can still resume play.
		if(Input.GetKeyDown(KeyCode.T)){

			Time.timeScale = 0;

		}

		if(Input.GetKeyDown(KeyCode.R)){

			Time.timeScale = 1;
			
		}

	}
}
