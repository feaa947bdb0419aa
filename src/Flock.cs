/*
 * Steers one boid each frame by setting its rigidbody velocity to a weighted sum of pulls toward
 * the flock centre, the flock velocity and the target, plus separation from listed neighbours and
 * a random unit vector. It then clamps the speed between the controller's limits. Nothing runs
 * until a controller is assigned.
 */
using UnityEngine;

public class Flock : MonoBehaviour
{

    /// <summary>
    /// This nested three-value enum hides the top-level BoidState inside this class.
    /// </summary>
    private enum BoidState{
        LEFT,
        RIGHT,
        OUT
    }
    public FlockController controller;


    void Update()
    {
        if (controller)
        {
            // Steering is scaled by frame time and 30, and a zero result keeps the previous
            // velocity.
            Vector3 relativePos = steer() * Time.deltaTime * 30;
            if (relativePos != Vector3.zero)
            {
                rigidbody.velocity = relativePos;
            }
            // enforce minimum and maximum speeds for the boids
            float speed = rigidbody.velocity.magnitude;
            if (speed > controller.maxVelocity)
            {
                rigidbody.velocity = rigidbody.velocity.normalized * controller.maxVelocity;
            }
            else if (speed < controller.minVelocity)
            {
                rigidbody.velocity = rigidbody.velocity.normalized * controller.minVelocity;
            }
        }
    }

    private Vector3 steer()
    {
        Vector3 center = controller.flockCenter - transform.localPosition;
        Vector3 velocity = controller.flockVelocity - rigidbody.velocity;
        Vector3 follow = controller.target.localPosition - transform.localPosition;
        Vector3 separation = Vector3.zero;
        foreach (Flock flock in controller.flockList)
        {
            if (flock != this && flock != null)
            {
                Vector3 relativePos = transform.localPosition - flock.transform.localPosition;
                // Dividing by squared distance makes the push fall off as one over distance, so a
                // neighbour 2 units away adds a vector of length 0.5.
                separation += relativePos / (relativePos.sqrMagnitude);
            }
        }
        
        Vector3 random = new Vector3((Random.value * 2) - 1, (Random.value * 2) - 1, (Random.value * 2) - 1);
        random.Normalize();

        
        return controller.centerWeight * center +
            controller.velocityWeight * velocity +
            controller.separationWeight * separation+ 
            controller.followWeight * follow+
            (controller.randomizeWeight * random);
    }
}
