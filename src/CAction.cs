using UnityEngine;

/// <summary>
/// Base of the animation actions. runAction() starts the outermost action, which then advances on
/// Time.deltaTime in its own Update; inner actions are started and stepped by their container.
/// </summary>
public class CAction : MonoBehaviour
{
	protected internal float mfDuration;
	protected float mfElapsed;
	bool mbRunning;

	public void runAction()
	{
		startAction();
		mbRunning = true;
	}

	/// <summary>Called on every (re)start: resets the time; subclasses read their start values.</summary>
	public virtual void startAction()
	{
		mfElapsed = 0.0f;
	}

	/// <summary>Advances by dt and returns true once the action is done.</summary>
	public virtual bool stepAction(float dt)
	{
		mfElapsed += dt;
		updateAction(mfDuration > 0.0f ? Mathf.Clamp01(mfElapsed / mfDuration) : 1.0f);
		return mfElapsed >= mfDuration;
	}

	/// <summary>Applies progress t (0 at start, 1 at the end; eases may go beyond).</summary>
	public virtual void updateAction(float t)
	{
	}

	void Update()
	{
		if (mbRunning && stepAction(Time.deltaTime))
		{
			mbRunning = false;
		}
	}
}
