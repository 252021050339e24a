using UnityEngine;

/// <summary>
/// Plane geometry for the fishing game's bullets.
/// </summary>
public static class LineMath
{
	private const float EPSILON = 0.0001f;

	/// <summary>
	/// Where the segment a0-a1 meets the segment b0-b1, ends included. False for parallel
	/// segments or segments that do not meet; hit is then left as it was.
	/// </summary>
	public static bool GetIntersection (Vector2 a0, Vector2 a1, Vector2 b0, Vector2 b1, ref Vector2 hit)
	{
		Vector2 r = a1 - a0;
		Vector2 s = b1 - b0;
		float denom = r.x * s.y - r.y * s.x;
		if (Mathf.Abs (denom) < EPSILON) {
			return false;
		}
		Vector2 d = b0 - a0;
		float t = (d.x * s.y - d.y * s.x) / denom;
		float u = (d.x * r.y - d.y * r.x) / denom;
		if (t < -EPSILON || t > 1 + EPSILON || u < -EPSILON || u > 1 + EPSILON) {
			return false;
		}
		hit = a0 + r * t;
		return true;
	}
}
