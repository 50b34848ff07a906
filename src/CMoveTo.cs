using UnityEngine;

/// <summary>
/// Moves x and y of the target's position linearly from where it is at start to the end point; z stays.
/// </summary>
public class CMoveTo : CAction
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
		mvStart = mTarget.transform.position;
	}

	public override void updateAction(float t)
	{
		Vector2 v = mvStart + (mvEnd - mvStart) * t;
		mTarget.transform.position = new Vector3(v.x, v.y, mTarget.transform.position.z);
	}
}
