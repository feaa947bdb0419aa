using UnityEngine;

public class PoliceBehaviour : MonoBehaviour {

	public Transform target;

	/// speed of the object in case if he wants to approximate it;
	public float speed = 1.0f;
		
	private bool flag_collider = false;

	/// Use this for initialization
	void Start () {		
		target = GameGlobals.instance.player.transform;
	}

	/// <summary>
	/// Same pursuit as MovingBehaviour, but it runs only while the renderer is visible, so unseen
	/// police stay put.
	/// </summary>
	void Update () {

		if (renderer.isVisible) {
		
			Vector3 plane = target.position - transform.position;

				plane.y = 0;
				
				float distToTarget = plane.magnitude;
				plane = plane.normalized;
				
				float frameSpeed = speed * Time.deltaTime;

				if (frameSpeed > distToTarget)
				{
					frameSpeed = distToTarget;
				}

				if (plane.z < 0.0f) plane.z = 0.0f;
				
				transform.Translate(plane * frameSpeed);
		
		}
	}
}
