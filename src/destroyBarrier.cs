/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class destroyBarrier : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
