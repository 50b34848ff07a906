/*
 * Draws a horizontal fill bar with immediate-mode GUI, taking its screen rectangle from this
 * transform's position and scale as fractions of the screen. UpdateFillValue sets a target
 * fraction, and Update eases the shown fraction toward it. Nothing is drawn until UpdatePixel,
 * called directly or through OnEntryAnimationCompleted, sets ShowGUI.
 */
using UnityEngine;

public class GUIFillBar:MonoBehaviour {
	public Texture2D _BackRoundTex;
	public Texture2D _Fill;
	public Texture2D _TopFrame;
	public bool _WithTopFrame;
	private float _FillSpeed = 0.02f;
	private float mfXPixels;
	private float mfYPixels;
	private float mfWidth;
	private float mfHeight;
	private float mfPercent;
	private float mfLocalPercent;
	private Rect BarRect;
	private bool ShowGUI;
	void Update ()
	{
		if (!ShowGUI)
						return;
		// The shown fraction moves at most 0.02 per second, so going from 0 to 1 takes 50 seconds.
		mfLocalPercent = Mathf.MoveTowards (mfLocalPercent, mfPercent, _FillSpeed * Time.deltaTime);
	}

	void OnGUI ()
	{
		if (!ShowGUI)
						return;
				// Clipping to a narrower group reveals only the filled part instead of squashing
				// the texture; at 0.5 the left half shows.
				BarRect = new Rect (mfXPixels, mfYPixels, mfWidth * mfLocalPercent, mfHeight);
		GUI.BeginGroup (BarRect);
		GUI.DrawTexture (new Rect (0, 1, mfWidth, mfHeight), _Fill);
		GUI.EndGroup ();
		if (_WithTopFrame)
						GUI.DrawTexture (new Rect (mfXPixels, mfYPixels, mfWidth, mfHeight), _TopFrame);
	}
	
	public void UpdatePixel ()
	{
		mfXPixels = (transform.position.x - transform.localScale.x / 2) * Screen.width;	
		// GUI y grows downward, so the top edge is flipped: position y 0.9 with scale y 0.1 gives
		// 1 - 0.95 = 0.05 of the screen height.
		mfYPixels = (1 - (transform.position.y + transform.localScale.y / 2)) * Screen.height;
		mfWidth = transform.localScale.x * Screen.width;
		mfHeight = transform.localScale.y * Screen.height;
		BarRect = new Rect (mfXPixels, mfYPixels, mfWidth, mfHeight);
		ShowGUI = true;
	}
	
	public void OnEntryAnimationCompleted(){
		UpdatePixel ();
	}
	
	public void OnExitAnimationCompleted(){
		ShowGUI = false;
	}
	
	public void UpdateFillValue (float pValue)
	{
		mfPercent = pValue;
	}
    
    public void OnPause(){
        ShowGUI = false;
    }

    public void OnResume(){
        ShowGUI = true;
    }
}
