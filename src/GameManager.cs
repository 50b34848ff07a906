/*
 * Singleton game state: pause and game-over flags, a start time that excludes paused spans, sound
 * playback and first-run setup. Collision code calls OnAskForContinue or GameOver. In normal mode
 * the continue prompt opens unless the build type is Custom, which goes straight to game over.
 * Scores, achievements, ratings and ads go out as requests through ExternalInterfaceHandler.
 */
using UnityEngine;
using System;

public enum _GameMode
{
	normal,
	cashplay
}

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so whichever GameManager wakes last becomes the shared instance.
	/// </summary>
	public static GameManager instance=null;
	public GameObject _pBGPlane=null;
	public GameObject _gBtnSound=null;
	public GameObject _gEffects=null;
	public GameObject _gBG=null;
	private bool mbIsPaused;
	private bool mbGameOver;
	private bool mbStartSpeedCalculation=false;
	public GameObject mSensivityRef=null;
	private int _numberofObstaclesPassed=0;
	public GameObject Player=null;

	public AudioClip _aSlowSpeed=null;
	public AudioClip _aHighSpeed=null;
	public AudioClip _aBtnSound=null;
	public AudioClip _aBulletHit=null;
	public AudioClip _aGlassPassThrough=null;
	public AudioClip _aPopUp=null;
	public AudioClip _aBullet=null;
	public AudioClip _aPlayerHit=null;
	
	public int _MinStartSpeed=100;
	private DateTime _GameStartTime;
	private DateTime _PauseTime;
	private DateTime _ResumeTime;
	
	public float _TimeForAskToContinue=5f;
	
	private bool mbIsAdsRemoved;
	private float mfStartSpeed;
	private string mScreenToLoad;
	
	int mPlayCount=0;
	public int _NoOfGameOver=0;
	public ScreenManager mMainScreenManager;
	public ScreenManager _MainScreenManager
	{
		get
		{					
			if(this.mMainScreenManager==null)
			{				
				return null;
			}
			return mMainScreenManager;
		}
		set
		{		
			this.mMainScreenManager=value;
		}
	}
	
	public ScreenManager _SubScreenManager;
	
	public ScreenManager _PromotionSubScreenManager;
	
	public float _StartSpeed
	{
		get
		{
			return mfStartSpeed;
		}
		set
		{
			mfStartSpeed=value;
		}
	}
	
	public string _currentString;
	
	private _GameMode _myGameMode;
	
	void Awake()
	{
		instance=this;

		// The camera named "Main Camera" acts as the player and carries the Sensor that OnStart
		// resets.
		Player=GameObject.Find("Main Camera");
		Player .transform.position=new Vector3(0,0,-10);
	}
	
	#region Monobehaviour Methods
	
	
	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = true; // To Recognize multi touch support 
		// Ad Free app solution
		if (DataHandler.GetIsAdsRemoved() == 1) {
			mbIsAdsRemoved = true;
		} else {
			mbIsAdsRemoved = false;
			
			if(PlayerPrefs.GetInt("FirstTime")==1)
			{
			}
		}
		
		// GetInt returns 0 for a missing key, so this block runs only on the first launch and then
		// sets the flag to 1.
		if(PlayerPrefs.GetInt("FirstTime")==0)
		{
			PlayerPrefs.SetInt("FirstTime",1);
			PlayerPrefs.SetString("SoundStatus","SoundOn");
			// The first launch stores a default sensitivity of 5 and turns sound on.
			DataHandler.SetSensitivity(5.0f);
			UnMute();
			PlayBGSound();
			DataHandler.SetInitialValues();
		}
	}


	
	#endregion
	
	#region Custom Methods
	/// <summary>
	/// Sets the initial values.
	/// </summary>
	public void OnStart(){
		// Clears pause and game-over state before a new run.
		mbIsPaused = false;
		mbGameOver = false;
		mbStartSpeedCalculation=false;
		Player.GetComponent<Sensor> ().onStart ();
	}
	//Name:Ispaused
	//Function:To check if the game is paused
	public bool Ispaused(){
		return mbIsPaused;
	}
	
	//Name:PauseGame
	//Function: TO pause the game
	public void PauseGame(){
		mbIsPaused = true;
		// The recorded time lets ResumeGame leave the paused span out of play time.
		SetPauseTime();
	}
	
	//Name:ResumeGame
	//Function:TO Resume the game
	public void ResumeGame(){
		_ResumeTime = DateTime.Now;
		
		// Moves the start time forward by the pause length. For example, start at 100 s, pause at
		// 160 s and resume at 190 s gives a new start of 130 s, so the 30 paused seconds are not
		// counted.
		_GameStartTime = _GameStartTime+ (_ResumeTime - _PauseTime);
		mbIsPaused = false;
	}
	
	//Name:GameOver
	//Function:For Gmeover
	public void GameOver(){
		// Game over also sets the pause flag, so later OnAskForContinue calls in normal mode do
		// nothing.
		mbIsPaused = true;
		mbGameOver = true;
		PlayAreaManager.instance.onExit ();
		
		// The best distance is written on a tie as well as on a new record.
		if(DataHandler.GetMaxDistanceCrossed() <= PlayAreaManager.instance.GetDistanceCrossed())
		{
			DataHandler.SetDistanceCrossed(PlayAreaManager.instance.GetDistanceCrossed());
		}
	}
	
	//Name:OnAskForContinueYes
	//Function:Answer for the ask to continue on answere Yes
	public void OnAskForContinueYes()
	{
		PlayAreaManager.instance.OnResume();
		mbIsPaused = false;
	}
	
	//Name:OnAskForContinue
	//Function:To check the game is to be paused
	public void OnAskForContinue()
	{
		// Cashplay removes every object tagged Pattern and pauses on each call. Normal mode acts
		// only while unpaused, so repeated hits open at most one prompt.
		switch(_myGameMode)
		{
		case _GameMode.cashplay:
			PlayBtnSound("GlassBreak");
			
			GameObject[] pGameobject = GameObject.FindGameObjectsWithTag("Pattern");
			
			foreach (GameObject go in pGameobject)
			{
				GameObject.Destroy(go);
			}
			mbIsPaused =true;
			break;
		case _GameMode.normal:
			if(!mbIsPaused)
			{
				PlayBtnSound("GlassBreak");
				mbIsPaused =true;
				// In Custom builds there is no continue prompt: the game ends and the game-over
				// screen shows at once.
				if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Custom)
				{
					instance.GameOver ();
					PlayAreaManager.instance.ShowGameOverScreen();
				}
				else
				{
					PlayAreaManager.instance.OnAskForContinue();
				}
			}
			break;
		}
	}

	//Name : GetGameOverStatus
	//Function : To check the Game Over status 
	public bool GetGameOverStatus(){
		return mbGameOver;
	}
	
	//Name : SetGameStartTime
	// Set the Game start time
	public void SetGameStartTime(){
		_GameStartTime = DateTime.Now;
		mbStartSpeedCalculation=true;
	}
	
	// Name : SetPauseTime
	//Save the game pause time
	void SetPauseTime(){
		_PauseTime = DateTime.Now;
	}
	
	void SetResumeTime(){
	}
	
	//Name : Mute
	// To mute all the sound
	public void Mute()
	{
		_gBG.GetComponent<AudioSource>().mute=true;
		_gEffects.GetComponent<AudioSource>().mute =true;
		_gBtnSound.GetComponent<AudioSource>().mute =true;
		
	}
	
	//Name : UnMute
	// To UnMute all the sound
	public void UnMute()
	{
		_gBG.GetComponent<AudioSource>().mute=false;
		_gEffects.GetComponent<AudioSource>().mute =false;
		_gBtnSound.GetComponent<AudioSource>().mute =false;
		
	}
	public void PlayBGSound()
	{
		_gBG.GetComponent<AudioSource>().clip=_aSlowSpeed;
		_gBG.GetComponent<AudioSource>().Play();
	}
	
	public void PlayFastBGSound()
	{
		_gBG.GetComponent<AudioSource>().clip=_aHighSpeed;
		_gBG.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Only "Button" and "GlassBreak" pick a clip; any other name replays whichever clip was
	/// assigned last.
	/// </summary>
	public void PlayBtnSound(string Objname)
	{
		if(Objname=="Button")
		{
			_gBtnSound.GetComponent<AudioSource>().clip=_aBtnSound;
		}
		if(Objname=="GlassBreak")
		{
			_gBtnSound.GetComponent<AudioSource>().clip=_aPlayerHit;
		}
		_gBtnSound.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Unknown effect names likewise replay the clip last assigned to the effects source.
	/// </summary>
	public void PlayEffectSound(string Effect)
	{
		if(Effect=="Bullet")
		{
			_gEffects.GetComponent<AudioSource>().clip=_aBullet;
		}
		if(Effect=="BulletHit")
		{
			_gEffects.GetComponent<AudioSource>().clip=_aBulletHit;
		}
		if(Effect=="PassThrough")
		{
			_gEffects.GetComponent<AudioSource>().clip=_aGlassPassThrough;
		}
		if(Effect=="PopUp")
		{
			_gEffects.GetComponent<AudioSource>().clip=_aPopUp;
		}
		_gEffects.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Stores the screen name that Door loads after its entry animation.
	/// </summary>
	public void SetScreenToLoad(string screenName)
	{
		mScreenToLoad=screenName;
	}
	public string GetScreenToLoad(){
		return mScreenToLoad;
	}
	
	//Name:SubmitScoreToGameCentre
	//Function:To submit the score
	public void SubmitScoreToGameCentre (int miscore)
	{
		string mscore=miscore.ToString();
#region External Interface

		// The score is sent as a decimal string with no callback, so no reply is handled.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,mscore,null);
		
#endregion
	}
	
	//Name: SubmitAchivementToGameCentre
	//Function:To submit the updated Achievement
	public void SubmitAchivementToGameCentre (int AchievementID)
	{
		string mAchievementID=AchievementID.ToString();
#region External Interface
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,mAchievementID,null);
				
#endregion
	}
	
	//Name: SetIsAdsRemoved
	//Function: To Set the IsAdsRemoved System in game 
	public void SetIsAdsRemoved(){
		DataHandler.SetIsAdsRemoved(1);
		mbIsAdsRemoved = true;
	}
	
	//Name:UpdatePlayTimes
	//Function:Update the Play Times
	public void UpdatePlayTimes()
	{
		mPlayCount++;
		// The same value drives the prompt countdown. With the default of 5, every fifth call
		// sends a rate request and resets the count.
		if(mPlayCount>=_TimeForAskToContinue)
		{
			Debug.Log("rating");
#region External Interface
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,null);
					
#endregion
			mPlayCount=0;
		}
	}


	public _GameMode GameMode
	{
		get
		{
			return this._myGameMode;
		}
		set
		{
			this._myGameMode=value;
		}
	}

	void OnApplicationPause (bool pPause)
	{

	}
	
	#endregion
}
