using UnityEngine;

/// <summary>
/// Follower moved by a CharacterController, driven by follow, separation and edge correction
/// forces.
/// </summary>
public class CCBoid : MonoBehaviour {

	public CharacterController cc;
	public NewFlockControllerCC nfc;
	public BoidState posState;
	public BoidState areaState;
	public Vector3 directionDebug;

	public Vector3 courseCorrection;
	public Vector3 follow;
	public Vector3 separation;
	public Vector3 relativePos;
	
	void Start() 
	{
		cc = GetComponent<CharacterController>();

		// The boid's own renderer is hidden from the start.
		renderer.enabled = false;
	}
	
	void Update() 
	{	
		Vector3 moveDirection = Steer ();
		directionDebug = moveDirection;
		moveDirection.y = 0;
		// Vertical motion is dropped, and depth and sideways motion are scaled separately by the
		// flock speeds.
		moveDirection.z = moveDirection.z * nfc.globalSpeedVertical;
		moveDirection.x = moveDirection.x * nfc.globalSpeedHorizontal;

		cc.Move(moveDirection * Time.deltaTime);
	}
	
	
	Vector3 Steer()
	{
		// Follow pulls toward the flock target in local space, so it grows with distance.
		follow = nfc.targetPositionTuned - transform.localPosition;
		if(transform.position.x < nfc.target.transform.position.x)
		{
			posState = BoidState.LEFT;
		}
		else
		{
			posState = BoidState.RIGHT;
		}	
		// A boid counts as OUT once the target is more than maxBackDistance behind it in z.
		if(nfc.target.transform.position.z < transform.position.z - nfc.maxBackDistance)
		{
			areaState = BoidState.OUT;
		}
		else
		{
			areaState = BoidState.IN;
		}

		courseCorrection = Vector3.zero;
		if(areaState == BoidState.OUT)
		{
			// OUT boids get a fixed x push of magnitude 5, chosen by which side of the target they
			// are on.
			if(posState == BoidState.LEFT)
			{
				courseCorrection.x = -5;
			}
			if(posState == BoidState.RIGHT)
			{
				courseCorrection.x =5;
			}
		}

		separation = Vector3.zero;

		// Go through the flock and determine where everyone is now
		foreach (CCBoid boid in nfc.flockList)
		{
			if (boid != this && boid != null)
			{
				// For each boid we calculate the distance from us to him and produce a force directed away from them.
				// The calculation for this force is:
				// Stronger when the boid is closer to us
				// Directed away from them
				relativePos = transform.localPosition - boid.transform.localPosition;
				// Division by squared distance gives a push of 1/distance, e.g. distance 2 gives
				// 0.5; boids at the same spot divide by zero.
				separation += relativePos / relativePos.sqrMagnitude;
			}
		}

		// Adjust the calculated separation force by the configured strength
		separation = separation * nfc.separationForce;

		// Compile the final force for this boid and return it
		return separation + follow + courseCorrection;
	}

	/// <summary>
	/// nfc may be unset on boids never added through the flock, so it falls back to the global
	/// manager.
	/// </summary>
	public void Die()
	{
		if(nfc == null)
		{
			nfc = GameGlobals.instance.boidManager;
		}

		// A boid is removed from the count only while its first child's YSorting is enabled.
		if(transform.GetChild(0).GetComponent<YSorting>().enabled)
		{
			nfc.numberOfStuffs--;
			GameGlobals.instance.scoreCount.removeFollower();
		}
		Destroy (gameObject);
	}
}
