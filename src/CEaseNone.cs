using UnityEngine;

/// <summary>
/// Runs the inner action over its duration with its progress passed through easeValue (here
/// unchanged); the curved eases derive from this.
/// </summary>
public class CEaseNone : CAction
{
	CAction mAction;
	protected EaseType meEaseType;

	public void actionWithAction(CAction action)
	{
		mAction = action;
		mfDuration = action.mfDuration;
	}

	// For the curved eases: the inner action and which end is eased.
	public void actionWithAction(CAction action, EaseType easeType)
	{
		actionWithAction(action);
		meEaseType = easeType;
	}

	public override void startAction()
	{
		base.startAction();
		mAction.startAction();
	}

	public override void updateAction(float t)
	{
		mAction.updateAction(easeValue(t));
	}

	protected virtual float easeValue(float t)
	{
		return t;
	}
}
