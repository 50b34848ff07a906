using UnityEngine;

/// <summary>
/// Cubic ease: in t^3, out (t-1)^3+1.
/// </summary>
public class CEaseCubic : CEaseNone
{
	protected override float easeValue(float t)
	{
		if (meEaseType == EaseType.EaseIn)
		{
			return t * t * t;
		}
		t -= 1.0f;
		return t * t * t + 1.0f;
	}
}
