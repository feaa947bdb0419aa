/*
 * Declares four boid direction values: left, right, out and in.
 */
using UnityEngine;

public enum BoidState
{
    LEFT, RIGHT, OUT, IN
}
