using UnityEngine;

/// <summary>
/// Exponential ease: in 2^(10(t-1)), out 1-2^(-10t); exact at t=0 and t=1.
/// </summary>
public class CEaseExponential : CEaseNone
{
	protected override float easeValue(float t)
	{
		if (t <= 0.0f || t >= 1.0f)
		{
			return t;
		}
		if (meEaseType == EaseType.EaseIn)
		{
			return Mathf.Pow(2.0f, 10.0f * (t - 1.0f));
		}
		return 1.0f - Mathf.Pow(2.0f, -10.0f * t);
	}
}
