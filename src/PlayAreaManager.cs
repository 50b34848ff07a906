/*
 * Runs one play session: it places the on-screen joystick, sets the starting and maximum speed,
 * adds up distance from speed on each unpaused frame, and spawns obstacle patterns whose
 * difficulty rises with how many have been spawned. Obstacles that reach the tunnel end call back
 * through the static instance, which advances the speed, texture and colour counters and spawns
 * the next pattern. Start pauses the game and the first Update resumes it and starts the
 * countdown. The countdown, pause screen and continue prompt switch the pause and fire buttons
 * through OnPause and OnResume, and distance unlocks achievements and switches the music.
 */
using UnityEngine;
using System;
using System.Collections;
 
 
public class PlayAreaManager : GUIItemsManager {
     
    /// <summary>
    /// Assigned in Start before the first pattern is created, so objects spawned from then on can
    /// read it.
    /// </summary>
    public static PlayAreaManager instance;

    #region Inspector Variables
    
    
    public GameObject _pSubScreenManager;
     
    public GameObject[] _pObstacle;
     
    public GameObject _pJoyStick;
    public GameObject _pJoyBase;
     
     
    public GameObject _pBullet;
     
     //UI Text Message
    public GameObject _FireBtn;
    public GameObject _CountDown;
     
    public GameObject _pTutorialPattern;
     
    public GameObject _Distance;
    public GameObject _BestDistance;
    public GUIText _ShootMe;
     
    /// <summary>
    /// Pattern prefabs per difficulty; normal play picks randomly within the current level's array,
    /// cash play walks the easy, medium and hard arrays in order.
    /// </summary>
    public GameObject[] _pEasyPatern;
     
    public GameObject[] _pMediumPatern;
     
    public GameObject[] _pHardPatern;
     
    public GameObject _pBrokenGlass;
     
     
    public GUIFillBar _Fill;
    public GUIItemButton _Pause;
    public GUIItemButton _Fire;
     
    #endregion
    
    GameObject UICamera;
    
    #region Local Variables

    /// <summary>
    /// Each threshold counts tunnel-end reports between changes; IncSpeedAndCreatePatern sets the
    /// exact cadence.
    /// </summary>
    public int _CountForColorChange;
    public int _CountForTexChange;
    public int _CountForSpeedInc;
     
    /// <summary>
    /// Compared against distance: once mfDistance passes it, the fast background music starts.
    /// </summary>
    public int _MaxSpeedForSoundChange = 1000;
     
    /// <summary>
    /// Subtracted from speed before it is converted to displayed units, so this base shows as zero.
    /// </summary>
    public float _fBaseMinSpeed;
     
    /// <summary>
    /// Patterns per difficulty level in normal play before the level rises.
    /// </summary>
    public int _MaxParternCountForLevel = 5;
     
    /// <summary>
    /// Needs at least five entries; Update checks them from index 4 down to 0 and submits index + 1
    /// as the achievement number.
    /// </summary>
    public int[] _AchievementDistance;
     
    #endregion
    
    #region Internal Variables
    string msinfo;

    float mfSpeed;
     
    float mfDistance;

    float mfMaxSpeed;
    /// <summary>
    /// Starting speed in displayed units, (speed - base) * 50; it anchors the fill bar in
    /// UpdateScoreText.
    /// </summary>
    float mfStartSpeed;
     
     
    int miCurrentSpeed;
    int miCountForColrChange;
    int miCountForTexChange;
    int miCountForSpeedInc;
     
    /// <summary>
    /// 0 easy, 1 medium, 2 hard; 3 mixes medium and hard and stops rising.
    /// </summary>
    int miPatternLevel;
    int miPatternSeqCount;
     
    /// <summary>
    /// Last drawn pattern index, kept so the same index is not drawn twice in a row.
    /// </summary>
    int miRandomPatternNo;
    int miMaxRandomNo;
     
    bool mbObstacleCreated;
    bool mbInitialStageDone;
     
    /// <summary>
    /// True from Start until the first Update, which uses it once to start the countdown and resume
    /// the game.
    /// </summary>
    bool mbOneTime;
     
    /// <summary>
    /// True while the countdown runs; it blocks keyboard firing and makes OnResume resume the
    /// countdown instead of enabling the buttons.
    /// </summary>
    bool mbCountDownRunning;
     
    /// <summary>
    /// Lets the fast music start only once, until ShowGameOverScreen clears it.
    /// </summary>
    bool mbSoundChanged;
     
    Vector3 mBulletRefPos;
     
    /// <summary>
    /// Resting scale of the fire button, captured in OnEntryAnimationCompleted and used as the base
    /// of the pulse animation.
    /// </summary>
    Vector3 mFireBtnScale;
     
     
    GameObject mRing;
    GameObject mRing2;
    GameObject mScoreBase;

    GameObject mJoyStick;
     
    GameObject mAnimationsObj;
     
    GameObject mJoyBase;
     
    float mfWidthRatio = 1.0f;
    float mfHeightRatio = 1.0f;
     
    Transform mBulletRef;
    #endregion
    
    
    float mfTutorialTime = 0.0f;
    /// <summary>
    /// Seconds of play before the tutorial ends and the fire button hint plays.
    /// </summary>
    float mfMaxTutorialTime = 11.0f;
    
    /// <summary>
    /// Cash play's running position across the easy, then medium, then hard arrays.
    /// </summary>
    int mPatternCount = 0;

    //Default behaviour.
    private void Awake()
    {
        // Cash play hides the pause button, and OnBackButtonCustom ignores back in that mode too.
        if(GameManager.instance.GameMode == _GameMode.cashplay)
        {
           _Pause.gameObject.SetActive (false); 
        }
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, String.Empty, null);
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds  = eEXTERNAL_BackGround_FullAds.Deactivate;
    
    }
    
    void Start () 
    {
        Init();
 
        instance = this;
         
        mfWidthRatio = Screen.width / 1024.0f;
        mfHeightRatio = Screen.height / 768.0f;
         
        // The tutorial flag is reset each session, so the tutorial pattern is spawned until the
        // timer in Update sets the flag to 1.
        PlayerPrefs.SetInt ("Tutorial", 0);
         
        _Pause.setDisabled (true);
         
        UICamera = GameObject.Find ("UICamera");
         
        _Distance.GetComponent<GUIText>().text = "" + mfDistance;
         
        _BestDistance.GetComponent<GUIText>().text = "" + DataHandler.GetMaxDistanceCrossed ();
         
        mJoyStick = Instantiate (_pJoyStick) as GameObject;
        mJoyBase = (GameObject)Instantiate (_pJoyBase);
         
        // On 2048-wide screens the joystick base is enlarged to 375 by 375 pixels.
        if(Screen.width == 2048)
        {
           mJoyBase.GetComponent<GUITexture>().pixelInset = new Rect 
                    (mJoyBase.GetComponent<GUITexture>().pixelInset.x, 
                     mJoyBase.GetComponent<GUITexture>().pixelInset.y, 375, 
                     375);   
        }
         
        
        Rect rect = mJoyBase.GetComponent<GUITexture>().pixelInset;
        
        rect.x += mJoyBase.transform.position.x * Screen.width;
        rect.y += mJoyBase.transform.position.y * Screen.height;
        
        // With the position zeroed, the GUITexture's pixelInset is in absolute screen pixels; z
        // 0.9 sets its layering.
        mJoyBase.transform.position = new Vector3 (0, 0, 0.9f);
        
        
        // Centres the base 250 scaled pixels from the right edge and 200 from the bottom; at
        // 2048x1536 both ratios are 2, pos is (1548, 400), size is (187.5, 187.5), so the inset
        // starts at (1360.5, 212.5).
        Vector2 size = new Vector2 (rect.width * 0.5f, rect.height * 0.5f);
        Vector2 pos = new Vector2 (Screen.width - (250 * mfWidthRatio) , (200 * mfHeightRatio));
        // center position
        rect.x =  pos.x - size.x;
        rect.y = pos.y - size.y;
        
        mJoyBase.GetComponent<GUITexture>().pixelInset = rect;
        
         // Pause the game, so that the velocity should not accumulate
        GameManager.instance.SetGameStartTime ();
        GameManager.instance.PauseGame();
         
        mbOneTime = true;
        
        // The start speed above the base comes from GameManager, or is fixed at 2 in cash play.
        float fStartSpeedOffset = GameManager.instance._StartSpeed;
        
        if(GameManager.instance.GameMode == _GameMode.cashplay)
        {
            fStartSpeedOffset = 2.0f;
        }
        mfSpeed =  _fBaseMinSpeed + fStartSpeedOffset;
         
         // The maximum is ten above the start speed but never above base + 20; base 10 with offset
         // 15 gives speed 25 and maximum 30.
         mfMaxSpeed = mfSpeed + 10.0f;
         
         if(mfMaxSpeed > _fBaseMinSpeed + 20.0f)
         {
               mfMaxSpeed = _fBaseMinSpeed + 20.0f;
         }
       
        // The cast truncates the offset before scaling, so offset 2 gives 100.
        mfStartSpeed = (int)(mfSpeed - _fBaseMinSpeed) * 50;
         
         // The level's index range must be loaded before the first pattern is drawn.
         LoadParttern ();
         CreatePatern (); 
         mbObstacleCreated = true; 
         
         UpdateScoreText ((int)mfSpeed);
         
         mBulletRef = GameObject.Find ("PointSensor").transform;
         mBulletRefPos = new Vector3 (0,0,-7);
                     
    }
    
     
    void Update () 
    {    
         if(!GameManager.instance.Ispaused ())
         {
            
            if(meState == eGUI_ITEMS_MANAGER_STATE.Settled &&
                Input.GetKeyUp(KeyCode.Escape) && GameManager.instance.GameMode == _GameMode.normal)
            {
                OnBackButtonCustom ();
            }
             
            // Distance is speed integrated over unpaused frames.
            mfDistance += mfSpeed * Time.deltaTime;
             
            _Distance.GetComponent<GUIText>().text = "" + (int)mfDistance;
			
			
			// After mfMaxTutorialTime seconds with the flag at 0, the flag flips so CreatePatern
			// stops using the tutorial pattern, the fire button pulses and the hint text shows.
			if(PlayerPrefs.GetInt ("Tutorial") == 0)
             {
                  mfTutorialTime += Time.deltaTime;
             
                  if(!mbOneTime && mfTutorialTime > mfMaxTutorialTime)
                  {
                       mfTutorialTime = 0;
						PlayerPrefs.SetInt ("Tutorial", 1);
                        AnimateBtn();
                        StartCoroutine ("CountDownText");
                  }
             }
             
            // An else-if chain checked from the highest threshold down, so at most one achievement
            // unlocks per frame; unlocking index 4 also sets the all-achieved flag, which ends
            // these checks.
            if(DataHandler.GetAllAchievementAchieved () == 0)
            {
                if(mfDistance > _AchievementDistance[4] && DataHandler.GetIsAchievementAchieved (4) == 0)
                {
                    DataHandler.SetIsAchievementAchieved (4 , 1);
                    DataHandler.SetAllAchievementAchieved (1);
                     
                    GameManager.instance.SubmitAchivementToGameCentre (5);
                   
                    Debug.Log ("Achievement 5 Unlocked - Distance Reached 6000");
                     
                    Debug.Log ("All Achievement Unloacked");
                }
                else if(mfDistance > _AchievementDistance[3] && DataHandler.GetIsAchievementAchieved (3) == 0)
                {
                    DataHandler.SetIsAchievementAchieved (3 , 1); 
                     
                    GameManager.instance.SubmitAchivementToGameCentre (4);
                   
                    Debug.Log ("Achievement 4 Unlocked - Distance Reached 4800");
                     
                }
                else if(mfDistance > _AchievementDistance[2] && DataHandler.GetIsAchievementAchieved (2) == 0)
                {
                    DataHandler.SetIsAchievementAchieved (2 , 1); 
                     
                    GameManager.instance.SubmitAchivementToGameCentre (3);
                   
                    Debug.Log ("Achievement 3 Unlocked - Distance Reached 3600");
                     
                }
                else if(mfDistance > _AchievementDistance[1] && DataHandler.GetIsAchievementAchieved (1) == 0)
                {
                    DataHandler.SetIsAchievementAchieved (1 , 1); 
                     
                    GameManager.instance.SubmitAchivementToGameCentre (2);
                   
                    Debug.Log ("Achievement 2 Unlocked - Distance Reached 2400");
                     
                }
                else if(mfDistance > _AchievementDistance[0] && DataHandler.GetIsAchievementAchieved (0) == 0)
                {
                    DataHandler.SetIsAchievementAchieved (0 , 1);
					
                    GameManager.instance.SubmitAchivementToGameCentre (1);
					
                    Debug.Log ("Achievement 1 Unlocked - Distance Reached 1200");
                }
            }
        }
         
        // This runs even while paused, but not after game over.
        if(_MaxSpeedForSoundChange < mfDistance && !mbSoundChanged && !GameManager.instance.GetGameOverStatus ())
        {
            GameManager.instance.PlayFastBGSound ();
           
            mbSoundChanged = true;
        }
         
         // Keyboard fire needs the settled UI state, a finished countdown and an unpaused game;
         // the bullet spawns at the PointSensor object's position.
         if(Input.GetKeyDown(KeyCode.Space) &&  meState == eGUI_ITEMS_MANAGER_STATE.Settled && !mbOneTime && !mbCountDownRunning && !GameManager.instance.Ispaused ())
         {
            Instantiate (_pBullet, mBulletRef.position, _pBullet.transform.rotation);

         }
         
         
         // First frame only: OnPause disables the buttons, the countdown starts and the game
         // resumes so the scene moves during the countdown; OnCountDownFinished enables the
         // buttons later.
         if(mbOneTime)
         {
              OnPause ();
              _CountDown.GetComponent <CountDown> ().StartCountDown();
              mbCountDownRunning = true;
              GameManager.instance.ResumeGame ();
              mbOneTime = false;
              transform.FindChild ("Tutorial").gameObject.SetActive (false);
              transform.FindChild ("Info").gameObject.SetActive (false);
			  _Fill.OnEntryAnimationCompleted();
         }
         
    }

    public override void OnEntryAnimationCompleted()
    {
        mFireBtnScale = _FireBtn.transform.localScale;
    }
    public override void OnExitAnimationCompleted()
    {
    }


    /// <summary>
    /// Items are told apart by GameObject name, and nothing happens until the manager is settled.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if(item.name == "PauseBtn")
                ShowPauseScreen ();
 
            if(item.name == "FireBtn")
                Instantiate(_pBullet, mBulletRef.position, _pBullet.transform.rotation);
        }
    }
    
    void OnBackButtonCustom()
    {
        if(GameManager.instance.GameMode != _GameMode.cashplay)
        {
            ShowPauseScreen ();
        }
    }
     
     
    /// <summary>
    /// Steps speed up by 2 while it is below the maximum, then refreshes the speed display.
    /// </summary>
    void SpeedIncrement () 
    {    
         if(mfSpeed < mfMaxSpeed)
         {
              mfSpeed += 2;
             
              UpdateScoreText ((int)mfSpeed); 
         }
    }
     
     
    /// <summary>
    /// Called for each obstacle that reaches the tunnel end. Each counter is tested before it is
    /// incremented, so with a threshold of 3 the change fires on calls 4, 7, 10 and so on: first
    /// after threshold + 1 calls, then every threshold calls.
    /// </summary>
    public void IncSpeedAndCreatePatern()
    {
         if(miCountForSpeedInc >= _CountForSpeedInc)
         {
              miCountForSpeedInc = 0;
              SpeedIncrement();
         }
         
         miCountForSpeedInc++;
         
         if(miCountForTexChange >= _CountForTexChange)
         {
              miCountForTexChange = 0;
              RandomColorChange.instance.ChangeTunnelTex ();
         }
         
         miCountForTexChange++;
         
         if(miCountForColrChange >= _CountForColorChange)
         {
              miCountForColrChange = 0;
              RandomColorChange.instance.UpdateColorChange ();   
         }
         
         miCountForColrChange++;
         
         CreatePatern();
        
    }
    
    /// <summary>
    /// Level 3 and above draw indices from 0 to 9.
    /// </summary>
    void LoadParttern()
    {
        switch(miPatternLevel)
        {
            case(0):
                miMaxRandomNo = _pEasyPatern.Length - 1;
                break;
            case(1):
                miMaxRandomNo = _pMediumPatern.Length - 1;
                break;
            case(2):
                miMaxRandomNo = _pHardPatern.Length - 1;
                break;
            default :
                miMaxRandomNo = 9;
                break;                        
        }
    }
     
     /// <summary>
     /// Spawns one prefab per call, taking easy, then medium, then hard in array order and
     /// offsetting the index by the earlier arrays' lengths; with 5 easy and 4 medium prefabs,
     /// count 6 takes medium index 1.
     /// </summary>
     void mSetPatternOnlyForCashPlay()
     {
          if(mPatternCount < _pEasyPatern.Length)
          {
               Instantiate (_pEasyPatern[mPatternCount]);
          }
          else if(mPatternCount < _pEasyPatern.Length + _pMediumPatern.Length)
          {
               Instantiate (_pMediumPatern[mPatternCount - _pEasyPatern.Length]);
          }
          else if(mPatternCount >= _pEasyPatern.Length + _pMediumPatern.Length)
          {
               Instantiate (_pHardPatern[mPatternCount - _pEasyPatern.Length - _pMediumPatern.Length]);
          }
         
          mPatternCount++;
     }
     
    public void CreatePatern()
    {
         if(GameManager.instance.GameMode == _GameMode.cashplay)
         {
              mSetPatternOnlyForCashPlay();
              
         }
         else
         {
             // The level rises once more than _MaxParternCountForLevel patterns have been counted;
             // retries below also advance the count, so redraws shorten a level.
             if(miPatternLevel < 3)
             {
                  if(miPatternSeqCount > _MaxParternCountForLevel)
                  {
                      miPatternLevel ++;
                      LoadParttern ();
                      miPatternSeqCount = 0;
                  }
                  miPatternSeqCount ++;
             }
             
             // The int overload excludes the upper bound, giving 0 to miMaxRandomNo; because
             // miRandomPatternNo starts at 0, the first draw is never index 0.
             int iRandomPatternNoTemp = UnityEngine.Random.Range(0,miMaxRandomNo + 1);
        
            // If the draw repeats the previous index, the method calls itself to draw again, so
            // consecutive patterns differ.
            if(miRandomPatternNo == iRandomPatternNoTemp)
            {
                CreatePatern ();
                return;
            }
            else
            {
                miRandomPatternNo = iRandomPatternNoTemp;
            }
             
            // The index is still drawn and recorded while the tutorial pattern is being spawned.
            if(PlayerPrefs.GetInt ("Tutorial") == 0)
            {
                Instantiate(_pTutorialPattern);
            }
            else
            {
                switch(miPatternLevel)
                {
                    case(0):
                           Instantiate(_pEasyPatern[miRandomPatternNo]);
                        break;
                    case(1):
                           Instantiate(_pMediumPatern[miRandomPatternNo]);
                        break;
                    case(2):
                           Instantiate(_pHardPatern[miRandomPatternNo]);
                        break;
                    // Level 3 and above picks medium or hard with equal chance, using the same
                    // index.
                    default :
                            int iRandNo = UnityEngine.Random.Range (0,2);
                             
                            switch(iRandNo)
                            {
                                  case(0):
                                      Instantiate(_pMediumPatern[miRandomPatternNo]);
                                    break;
                                case(1):
                                    Instantiate(_pHardPatern[miRandomPatternNo]);
                                    break;
                            }
                        break;
                            
                }
            }
         }
    }
     
    public float GetSpeed () 
    {    
        return mfSpeed;
    }
     
    /// <summary>
    /// Destroys each spawned control object that is still referenced and clears its field, so a
    /// second call skips it; also removes any running button pulse.
    /// </summary>
    public void onExit()
    {
        if(mJoyStick != null)
        {
            Destroy (mJoyStick);
            mJoyStick = null;
        }
         
        if(mRing != null)
        {
            Destroy (mRing);
            mRing = null;
        }
         
        if(mRing2 != null)
        {
            Destroy (mRing2);
            mRing2 = null;
        }
         
        if(mScoreBase != null)
        {
            Destroy (mScoreBase);
            mScoreBase = null;
        }
         
        if(mJoyBase != null)
        {
            Destroy (mJoyBase);
            mJoyBase = null;
        }
         
        StopActions (mAnimationsObj);
    }
    
    
    /// <summary>
    /// Converts speed to displayed units, (speed - base) * 50, and fills the bar relative to the
    /// start: with a start of 100 the fill is (100 - 0) / 500 = 0.2, and each +2 speed step adds
    /// 100 units, or 0.2. It also records the highest displayed speed.
    /// </summary>
    public void UpdateScoreText(int Speed)
    {
         miCurrentSpeed =  (int)(Speed -  _fBaseMinSpeed);
         
         miCurrentSpeed *= 50;
         
         _Fill.UpdateFillValue ((miCurrentSpeed - (mfStartSpeed - 100.0f)) / 500.0f);
         
        if(miCurrentSpeed >= DataHandler.GetMaxSpeed())
        {
            DataHandler.SetMaxAttainedSpeed (miCurrentSpeed);
        }
    } 
     
     
    /// <summary>
    /// The running flag is cleared before OnResume, so OnResume takes the branch that enables the
    /// buttons.
    /// </summary>
    public void OnCountDownFinished()
    {
        mbCountDownRunning= false;
        GameManager.instance.ResumeGame ();
        OnResume ();
    }
     
    /// <summary>
    /// Resuming while the countdown still runs only resumes the countdown; the buttons stay
    /// disabled until it ends.
    /// </summary>
    public void OnResume()
    {
        if(mbCountDownRunning)
        {
             _CountDown.GetComponent <CountDown> ().ResumeCountDown ();
        }
        else
        {
            _Pause.setDisabled (false);
            _Fire.setDisabled (false);
			_Fill.OnResume();
        }
    }
     
    public void OnContinue()
    {
         _CountDown.GetComponent <CountDown> ().StartCountDown ();
    }
    
    /// <summary>
    /// Waits 24 / speed seconds, so 2 s at speed 12 and less at higher speeds, then accepts the
    /// continue.
    /// </summary>
    IEnumerator OnContinueDelay()
    {
        yield return new WaitForSeconds (3.0f / (mfSpeed / 8.0f));
        GameManager.instance.OnAskForContinueYes ();
        StopCoroutine("OnContinueDelay");
    }
     
    public void OnPause()
    {
         _CountDown.GetComponent <CountDown> ().PauseCountDown ();
        _Pause.setDisabled (true);
        _Fire.setDisabled (true);
		_Fill.OnPause();
    }
     
    /// <summary>
    /// Requests the ad, pauses the game, disables the controls, then loads the Pause sub-screen.
    /// </summary>
    public void ShowPauseScreen()
    {
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2",  null );
        GameManager.instance.PauseGame ();
        OnPause ();
        GameManager.instance._SubScreenManager.LoadScreen ("Pause");

    }
     
    public void OnAskForContinue()
    {
        GameManager.instance._SubScreenManager.LoadScreen ("AskForContinue");
        OnPause ();
    }
     
    /// <summary>
    /// Only normal mode shows a game-over screen; clearing mbSoundChanged lets the fast music start
    /// again in the next run.
    /// </summary>
    public void ShowGameOverScreen()
    {
         if(GameManager.instance.GameMode == _GameMode.normal)
         {
              GameManager.instance.PlayBGSound  (); // Back to normal bg music 
              mbSoundChanged  = false;
              GameManager.instance._SubScreenManager.LoadScreen ("GameOver");
         }
    }
     
    /// <summary>
    /// Pulses the fire button: it grows by 0.1 by 0.125 over 0.3 s and shrinks back over 0.2 s,
    /// three times, then a callback destroys the holder object that carries the actions.
    /// </summary>
    void AnimateBtn()
    {
        mAnimationsObj = new GameObject ();
         
        CScaleTo csTo1 = mAnimationsObj.AddComponent<CScaleTo>();
        csTo1.actionWith (_FireBtn, new Vector2 (mFireBtnScale.x + 0.1f,  mFireBtnScale.y + 0.125f), 0.3f);
         
        CScaleTo csTo2 = mAnimationsObj.AddComponent<CScaleTo>();
        csTo2.actionWith (_FireBtn, new Vector2 (mFireBtnScale.x,  mFireBtnScale.y), 0.2f);
         
        CCallFuncWithObj cCallfunc = mAnimationsObj.AddComponent <CCallFuncWithObj>();
        cCallfunc.actionWithCallBack (new CCallFuncWithObj.CallBack (StopActions), mAnimationsObj);
         
        CSequence cSeq1 = mAnimationsObj.AddComponent <CSequence>();
        cSeq1.actionWithActions 	(new CAction[] { csTo1, csTo2 });
         
        CRepeat cRepeat = mAnimationsObj.AddComponent <CRepeat>();
        cRepeat.actionWithAction 	(cSeq1, 3);
         
        CSequence cSeq = mAnimationsObj.AddComponent <CSequence>();
        cSeq.actionWithActions 	(new CAction[] { cRepeat, cCallfunc });
         
        cSeq.runAction ();
    }
     
    /// <summary>
    /// Unity's object truth test is false for null or already destroyed objects, so either input
    /// does nothing.
    /// </summary>
    void StopActions(GameObject mObj)
    {
        if(mObj)
            Destroy (mObj);
    }

     
    /// <summary>
    /// Shows the hint text from 0.25 s to 2 s after the coroutine starts.
    /// </summary>
    IEnumerator CountDownText()
    {
        yield return new WaitForSeconds(0.25f);

        _ShootMe.text = "Shoot ME";
     
        yield return new WaitForSeconds(1.75f);

        _ShootMe.text = string.Empty;
      
        StopCoroutine("CountDownText");
    }
     
    /// <summary>
    /// True only between Start and the first Update.
    /// </summary>
    public bool GetPauseStaus()
    {
        return mbOneTime;
    }
     
    public int GetDistanceCrossed()
    {
        return (int)mfDistance;
    }
     
    /// <summary>
    /// Keeps the prefab's own x, y and rotation and takes only the depth from the given point.
    /// </summary>
    public void InstantiateBrokenGlass(Vector3 pPosition)
    {
        Instantiate (_pBrokenGlass, new Vector3 (_pBrokenGlass.transform.position.x,
                                                 _pBrokenGlass.transform.position.y,
                                                 pPosition.z), _pBrokenGlass.transform.rotation);
    }
     
}
