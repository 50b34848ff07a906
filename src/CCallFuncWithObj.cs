using UnityEngine;

/// <summary>
/// Calls the callback with the given object once when reached and is done at once.
/// </summary>
public class CCallFuncWithObj : CAction
{
	public delegate void CallBack(GameObject obj);

	CallBack mCallBack;
	GameObject mObj;

	public void actionWithCallBack(CallBack callBack, GameObject obj)
	{
		mCallBack = callBack;
		mObj = obj;
	}

	public override bool stepAction(float dt)
	{
		mCallBack(mObj);
		return true;
	}
}
