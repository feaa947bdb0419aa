using UnityEngine;

public class SlowmMoveZ : MonoBehaviour {

	public Vector3 speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 pos = transform.position;
		
		// Scaling by deltaTime makes speed units per second, so pausing stops the motion.
		pos += speed*Time.deltaTime;
		
		transform.position = pos;
	}
}
