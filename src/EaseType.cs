using UnityEngine;

/// <summary>
/// Which end of an ease curve is eased.
/// </summary>
public enum EaseType
{
	EaseIn,
	EaseOut
}
