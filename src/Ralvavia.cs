using UnityEngine;

/// <summary>
/// Defines no fields or logic, so attaching it has no effect.
/// </summary>
public class Ralvavia : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
