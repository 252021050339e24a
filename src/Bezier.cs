/*
 * Evaluates a cubic Bezier curve. t = 0 gives p0 and t = 1 gives p3, while t = 0.5 weights the
 * points 1/8, 3/8, 3/8, 1/8.
 */
using UnityEngine;

public class Bezier {

	public static Vector2 CalculateBezierPoint(float t, Vector2 p0, Vector2 p1, Vector2 p2,Vector2 p3)
	{
		float u = 1 - t;
		float tt = t*t;
		float uu = u*u;
		float uuu = uu * u;
		float ttt = tt * t;
		Vector2 p = uuu * p0;
		p += 3 * uu * t * p1;
		p += 3 * u * tt * p2;
		p += ttt * p3;
		return p;
	}
}
