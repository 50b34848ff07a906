/*
 * Draws a full-screen splash, then after 3 seconds loads "TestScene" asynchronously. A full-screen
 * ad is requested on every launch except the first, which only sets the OneTimeAd flag.
 */
using UnityEngine;

public class StartScene : MonoBehaviour {

	public Texture2D _Splash;
	void Start () {
		Invoke("LoadGame",3f);
	}
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_Splash);
	}
	void LoadGame()
	{
		if(PlayerPrefs.GetInt("OneTimeAd") == 1)
		{
#region External Interface
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
					
#endregion
		}
		else
		{
			PlayerPrefs.SetInt("OneTimeAd",1);
		}
		Application.LoadLevelAsync("TestScene");
	}
}
