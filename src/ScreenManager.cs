using UnityEngine;

/// <summary>
/// Shows one screen at a time from its prefabs; the screen on show leaves before the next loads.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _Screens;

	GameObject mCurrentScreen;
	// The screen to show once the current one has left; null when closing.
	string msScreenToLoad;

	public void LoadScreen(string screenName)
	{
		msScreenToLoad = screenName;
		if(mCurrentScreen != null)
			ExitCurrentScreen();
		else
			ShowScreen();
	}

	public void closeScreenManager()
	{
		msScreenToLoad = null;
		if(mCurrentScreen != null)
			ExitCurrentScreen();
		else
			Destroy(gameObject);
	}

	void ExitCurrentScreen()
	{
		GUIItemsManager screen = mCurrentScreen.GetComponent<GUIItemsManager>();
		screen.onExitCompleteCallBack = OnScreenExitCompleted;
		screen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}

	void OnScreenExitCompleted()
	{
		Destroy(mCurrentScreen);
		mCurrentScreen = null;
		if(msScreenToLoad == null)
			Destroy(gameObject);
		else
			ShowScreen();
	}

	void ShowScreen()
	{
		foreach(GameObject prefab in _Screens)
		{
			if(prefab.name == msScreenToLoad)
			{
				mCurrentScreen = (GameObject)Instantiate(prefab);
				GUIItemsManager screen = mCurrentScreen.GetComponent<GUIItemsManager>();
				screen._screenManager = this;
				screen.onExitCompleteCallBack = OnScreenExitCompleted;
				return;
			}
		}
	}
}
