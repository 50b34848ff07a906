/*
 * Steps every child action together in each step and is done once all of them are, so it lasts as
 * long as its longest child. mbDone stops finished children from being stepped again until
 * startAction clears it; with no children it is done on the first step.
 */
using UnityEngine;

/// <summary>
/// Runs its actions together; done when the longest is done.
/// </summary>
public class CSpawnAction : CAction
{
	CAction[] mActions;
	bool[] mbDone;

	public void actionWithActions(params CAction[] actions)
	{
		mActions = actions;
		mbDone = new bool[actions.Length];
	}

	public override void startAction()
	{
		for (int i = 0; i < mActions.Length; i++)
		{
			mbDone[i] = false;
			mActions[i].startAction();
		}
	}

	public override bool stepAction(float dt)
	{
		bool bAllDone = true;
		for (int i = 0; i < mActions.Length; i++)
		{
			if (!mbDone[i])
			{
				mbDone[i] = mActions[i].stepAction(dt);
				bAllDone &= mbDone[i];
			}
		}
		return bAllDone;
	}
}
