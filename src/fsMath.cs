/*
 * Static vector helper, callable without an instance.
 */
using UnityEngine;

public class fsMath
{
	// Methods
    public static Vector3 Slerp(Vector3 f, Vector3 t, float k, int angle = 180)
    {
        Vector3 v3 = Vector3.zero;

        return v3;
    }
}
