/*
 * Shows a continue prompt whose countdown starts only after its entry animation ends, and ends the
 * game when time runs out, on Escape or on "No". "Yes" asks the external interface for a video ad,
 * and ShowVideoAds resumes play only when it answers "true"; any other answer ends the game. While
 * the ad request is pending, Update returns at once, so neither the timer nor Escape can end the
 * game.
 */
using UnityEngine;

public class AskForContinue : GUIItemsManager
{
	float mfTimer;
	bool mbStartTimer;
	/// <summary>
	/// Set by "Yes" and cleared by "No" and Escape; while true, Update is skipped.
	/// </summary>
	bool mVidioIsRunning;

	public GameObject _BG=null;
	void Start ()
	{
		Init ();
		GameManager.instance.PlayEffectSound("PopUp");
		// The countdown length comes from GameManager, which also uses this value as the
		// play-count threshold in UpdatePlayTimes.
		mfTimer=GameManager.instance._TimeForAskToContinue;
	}

	void Update()
	{
		if(mVidioIsRunning)
		{
			return;
		}
		_BG.GetComponent<GUITexture>().color=BGColorChange.instance.GetColor();
		// The timer already runs during the entry animation, so an animation longer than the
		// timeout makes OnNoBtn fire on the first frame after it completes.
		mfTimer-=Time.deltaTime;
		if(mbStartTimer && mfTimer< 0)
		{
			OnNoBtn();
		}

		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				mVidioIsRunning = false;
				OnNoBtn();
			}
		}
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "Yes")
			{
				mVidioIsRunning=true;
				{
#region External Interface
					ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads,string.Empty,new ExternalInterfaceHandler.ReceivedCallBack(ShowVideoAds));

					
#endregion
				}
			}
			if(item.name=="No")
			{
				mVidioIsRunning=false;
				OnNoBtn();
			}
		}
	}
	
	public override void OnEntryAnimationCompleted()
	{
		mbStartTimer=true;
	}
	void OnNoBtn()
	{
		// Clearing the flag stops OnNoBtn from running again on each later frame while mfTimer
		// stays negative.
		mbStartTimer=false;
		GameManager.instance.GameOver();
		PlayAreaManager.instance.ShowGameOverScreen();
		
	}
	void OnYesBtn()
	{
		GameManager.instance.PlayEffectSound("PopUp");
		PlayAreaManager.instance.OnContinue();
		// The prompt destroys itself only after its exit animation finishes.
		onExitCompleteCallBack=new actionComplete(SelfDestroy);
		State=eGUI_ITEMS_MANAGER_STATE.Exiting;
		
	}
	
	private void SelfDestroy()
	{
		Object.Destroy(this.gameObject);
	}

	private void ShowVideoAds(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("ShowVideoAds().....Data Received..."+receivedStatus);
		switch (reqType)
		{
			case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			{
				// Only the exact string "true" counts as a watched ad.
				if(receivedStatus == "true")
				{
					OnYesBtn();
				}
				else
				{
					OnNoBtn();
				}
				break;
			}
				
			default:
			{
				Debug.Log("ShowVideoAds()....Invalid received Data");
				break;
			}
		}
	}
}
