using UnityEngine;

public class Blink : MonoBehaviour {
	public float repeatRate;
	public bool on = true;

	// Use this for initialization
	void Start () {
		InvokeRepeating("OnOff", 0, repeatRate);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Toggles renderer visibility each repeatRate seconds, giving a 2*repeatRate blink period.
	/// </summary>
	void OnOff () {
		if(on)
		{
			renderer.enabled = false;
			on = false;
		}
		else
		{	
			renderer.enabled = true;
			on = true;
		}
	}
}
