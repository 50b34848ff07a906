using UnityEngine;

/// <summary>
/// Which ease an entry animation uses; EaseNone jumps straight to the end values.
/// </summary>
public enum EaseActionType
{
	EaseNormal,
	EaseCubic,
	EaseExponential,
	EaseElastic,
	EaseNone
}
