using UnityEngine;

/// <summary>
/// Runs its action the given number of times, restarting it after each run; -1 repeats for ever.
/// </summary>
public class CRepeat : CAction
{
	CAction mAction;
	int miTimes;
	int miCount;

	public void actionWithAction(CAction action, int times)
	{
		mAction = action;
		miTimes = times;
	}

	public override void startAction()
	{
		miCount = 0;
		mAction.startAction();
	}

	public override bool stepAction(float dt)
	{
		if (!mAction.stepAction(dt))
		{
			return false;
		}
		miCount++;
		if (miTimes >= 0 && miCount >= miTimes)
		{
			return true;
		}
		mAction.startAction();
		return false;
	}
}
