/*
 * Moves the camera toward -z at speed units per second, every frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public float speed;

	void Start () {
	
	}

	void Update () {
		Vector3 p = transform.position;

		p.z -= speed * Time.deltaTime;
	
		transform.position = p;
	}
}
