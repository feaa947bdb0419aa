/*
 * Gathers the direct children at Start, then VoaLonge flings each child with a random velocity
 * change scaled by the global obstacle speed, plus a fixed spin.
 */
using UnityEngine;
using System.Collections.Generic;

public class Barreira : MonoBehaviour {

	public List<GameObject> barreiros;

	// Use this for initialization
	void Start () {
		barreiros = new List<GameObject>();
		foreach(Transform t in transform)
		{
			barreiros.Add(t.gameObject);
		}
	}

	public void VoaLonge () {
		Debug.Log("Vai");
		foreach(GameObject go in barreiros)
		{
			float speed = GameManager.instance.obstaclesGlobalSpeed;
			// x falls in [-speed, speed] and z in [-2*speed, -speed], so every piece moves toward
			// -z; speed 10 gives z between -20 and -10.
			Vector3 randomForce = new Vector3(Random.Range(-speed,speed),0,-Random.Range(speed, 2*speed));
			go.rigidbody.AddTorque (new Vector3(0,150,0), ForceMode.VelocityChange);
			go.rigidbody.AddForce(randomForce, ForceMode.VelocityChange);
		}
	}
}
