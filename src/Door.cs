/*
 * Once its entry animation completes, loads the screen name stored in GameManager through the main
 * ScreenManager, then closes its own screen manager.
 */
using UnityEngine;

public class Door : GUIItemsManager {
	GameManager mGameManager;
	ScreenManager mMainScreenManager;
	string screenName;
	void Start () {
		Init();
		// Both objects are looked up by scene name, so renaming either breaks this screen.
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		mMainScreenManager=GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
	}
	public override void OnEntryAnimationCompleted()
	{
		mMainScreenManager.LoadScreen(mGameManager.GetScreenToLoad());
		_screenManager.closeScreenManager();
	}
	
}
