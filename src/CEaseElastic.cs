using UnityEngine;

/// <summary>
/// Elastic ease with period 0.3 (overshoots in between); exact at t=0 and t=1.
/// </summary>
public class CEaseElastic : CEaseNone
{
	const float mfPeriod = 0.3f;

	protected override float easeValue(float t)
	{
		if (t <= 0.0f || t >= 1.0f)
		{
			return t;
		}
		float s = mfPeriod / 4.0f;
		if (meEaseType == EaseType.EaseIn)
		{
			return -Mathf.Pow(2.0f, 10.0f * (t - 1.0f)) * Mathf.Sin((t - 1.0f - s) * 2.0f * Mathf.PI / mfPeriod);
		}
		return Mathf.Pow(2.0f, -10.0f * t) * Mathf.Sin((t - s) * 2.0f * Mathf.PI / mfPeriod) + 1.0f;
	}
}
