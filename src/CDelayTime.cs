using UnityEngine;

/// <summary>
/// Does nothing for the given time.
/// </summary>
public class CDelayTime : CAction
{
	public void actionWithDuration(float duration)
	{
		mfDuration = duration;
	}
}
