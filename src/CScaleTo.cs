using UnityEngine;

/// <summary>
/// Scales x and y of the target's localScale linearly from its value at start to the end value; z stays.
/// </summary>
public class CScaleTo : CAction
{
	GameObject mTarget;
	Vector2 mvStart;
	Vector2 mvEnd;

	public void actionWith(GameObject target, Vector2 end, float duration)
	{
		mTarget = target;
		mvEnd = end;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mvStart = mTarget.transform.localScale;
	}

	public override void updateAction(float t)
	{
		Vector2 v = mvStart + (mvEnd - mvStart) * t;
		mTarget.transform.localScale = new Vector3(v.x, v.y, mTarget.transform.localScale.z);
	}
}
