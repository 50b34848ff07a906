using UnityEngine;

/// <summary>
/// Calls the callback once when reached and is done at once.
/// </summary>
public class CCallFunc : CAction
{
	public delegate void CallBack();

	CallBack mCallBack;

	public void actionWithCallBack(CallBack callBack)
	{
		mCallBack = callBack;
	}

	public override bool stepAction(float dt)
	{
		mCallBack();
		return true;
	}
}
