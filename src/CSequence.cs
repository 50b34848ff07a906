using UnityEngine;

/// <summary>
/// Runs its actions one after another; each is started when reached, and finished zero-length
/// actions are passed through in the same frame.
/// </summary>
public class CSequence : CAction
{
	CAction[] mActions;
	int miIndex;

	public void actionWithActions(params CAction[] actions)
	{
		mActions = actions;
	}

	public override void startAction()
	{
		miIndex = 0;
		mActions[0].startAction();
	}

	public override bool stepAction(float dt)
	{
		while (mActions[miIndex].stepAction(dt))
		{
			miIndex++;
			if (miIndex >= mActions.Length)
			{
				return true;
			}
			mActions[miIndex].startAction();
			dt = 0.0f;
		}
		return false;
	}
}
