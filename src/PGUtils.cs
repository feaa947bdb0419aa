/*
 * Provides static helpers for an exact-type component test and linear range remapping.
 */
using UnityEngine;

public static class PGUtils
{
    public static bool HasComponent<T>(GameObject obj)
    {
        foreach(var comp in obj.GetComponents<Component>())
        {
            // Only an exact type match counts, so subclasses of T return false.
            if(comp.GetType() == typeof(T))
            {
                return true;
            }
        }

        return false;
    }
    
    
    public static float Remap (float value, float from1, float to1, float from2, float to2) {
		return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
	}
}
