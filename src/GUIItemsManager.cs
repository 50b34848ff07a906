using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A screen: Init fades its children in, setting State to Exiting fades them out.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public delegate void actionComplete();

	public ScreenManager _screenManager;
	public actionComplete onExitCompleteCallBack;

	protected eGUI_ITEMS_MANAGER_STATE meState;

	float mfFadeTime = 0.3f;

	GameObject mAnimationsObj;

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get
		{
			return meState;
		}
		set
		{
			meState = value;
			if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
				Fade(false, OnExitFadeCompleted);
		}
	}

	// Plain screens (Pause, GameOver); subclasses have their own Start that calls Init.
	void Start()
	{
		Init();
	}

	public void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		Fade(true, OnEntryFadeCompleted);
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	/// <summary>
	/// Fades the children's GUITexture colours (GUIText: material colours) in from alpha 0 to their
	/// own colour, or out to alpha 0, then calls onDone.
	/// </summary>
	void Fade(bool bFadeIn, CCallFunc.CallBack onDone)
	{
		StopFade();
		mAnimationsObj = new GameObject();

		List<CAction> fades = new List<CAction>();

		for(int i = 0; i < transform.childCount; i++)
		{
			Transform item = transform.GetChild(i);

			GUITexture tex = item.GetComponent<GUITexture>();
			if(tex != null)
			{
				Color color = tex.color;
				Color clear = Transparent(color);
				if(bFadeIn)
					tex.color = clear;
				CChangeColorGUITexture texFade = mAnimationsObj.AddComponent<CChangeColorGUITexture>();
				texFade.actionWith(tex, bFadeIn ? color : clear, mfFadeTime);
				fades.Add(texFade);
			}

			GUIText text = item.GetComponent<GUIText>();
			if(text != null)
			{
				Color color = text.material.color;
				Color clear = Transparent(color);
				if(bFadeIn)
					text.material.color = clear;
				CChangeColorMat textFade = mAnimationsObj.AddComponent<CChangeColorMat>();
				textFade.actionWith(text.material, bFadeIn ? color : clear, mfFadeTime);
				fades.Add(textFade);
			}
		}

		CSpawnAction spawn = mAnimationsObj.AddComponent<CSpawnAction>();
		spawn.actionWithActions(fades.ToArray());

		CCallFunc callFunc = mAnimationsObj.AddComponent<CCallFunc>();
		callFunc.actionWithCallBack(onDone);

		CSequence sequence = mAnimationsObj.AddComponent<CSequence>();
		sequence.actionWithActions(new CAction[] { spawn, callFunc });
		sequence.runAction();
	}

	Color Transparent(Color color)
	{
		return new Color(color.r, color.g, color.b, 0.0f);
	}

	void StopFade()
	{
		if(mAnimationsObj != null)
			Destroy(mAnimationsObj);
		mAnimationsObj = null;
	}

	// The state changes before the virtual runs, so Door can start its exit from
	// OnEntryAnimationCompleted.
	void OnEntryFadeCompleted()
	{
		StopFade();
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	void OnExitFadeCompleted()
	{
		StopFade();
		meState = eGUI_ITEMS_MANAGER_STATE.ExitComplete;
		OnExitAnimationCompleted();
		if(onExitCompleteCallBack != null)
			onExitCompleteCallBack();
	}
}
