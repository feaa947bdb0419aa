using UnityEngine;

/// <summary>
/// Steers toward the player on the ground plane, never stepping back along -z and never overshooting
/// the target in one frame.
/// </summary>
public class MovingBehaviour : MonoBehaviour {
	public Transform target;
	
	/// speed of the object in case if he wants to approximate it;
	public float speed = 1.0f;
		
	private bool flag_collider = false;

	/// Use this for initialization
	void Start () {		
		target = GameGlobals.instance.player.transform;
	}

	void Update () {
		Vector3 plane = target.position - transform.position;
		plane.y = 0;
		
		float distToTarget = plane.magnitude;
		plane = plane.normalized;
		
		float frameSpeed = speed * Time.deltaTime;

		// Clamping the step to the remaining distance stops the object jittering past the target.
		if (frameSpeed > distToTarget)
		{
			frameSpeed = distToTarget;
		}

		// The step never goes back along -z.
		if (plane.z < 0.0f) plane.z = 0.0f;
		
		transform.Translate(plane * frameSpeed);
	}
}
