/*
 * Moves forward at a constant speed while turning gradually toward a random waypoint inside a box
 * of half-size bound around the start position. It picks a new waypoint once within 10 units.
 */
using UnityEngine;

public class TargetMovement : MonoBehaviour {

	public float speed = 100f;
	public Vector3 bound;
	Vector3 initialPosition;
	Vector3 nextMovementPoint;

	void Start () {

				initialPosition = transform.position;
				CalculateNextMovementPoint();

		}

		void CalculateNextMovementPoint() {

				float posX = Random.Range(initialPosition.x - bound.x, initialPosition.x+bound.x);
				float posY = Random.Range(initialPosition.y - bound.y, initialPosition.y+bound.y);
				float posZ = Random.Range(initialPosition.z - bound.z, initialPosition.z+bound.z);


				nextMovementPoint = new Vector3(posX, posY, posZ);

		}
	
	// Update is called once per frame
	void Update () {
			 
						transform.Translate(Vector3.forward * speed * Time.deltaTime); 
					    // A Slerp factor of deltaTime turns only a small fraction of the remaining
					    // angle each frame, so the path curves rather than snapping.
					    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(nextMovementPoint - transform.position), 1 * Time.deltaTime);
						
						if(Vector3.Distance(nextMovementPoint, transform.position) <= 10){
										
										CalculateNextMovementPoint();
						}
						
				
		}
}
