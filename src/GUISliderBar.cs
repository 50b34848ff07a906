/*
 * Shows a sensitivity slider as an IMGUI overlay. The entry callback computes a screen rect from
 * the transform and loads the stored value. OnGUI then draws the fill, the optional frame and the
 * thumb on each pass. The exit callback saves the value, tells the player to reload it and stops
 * drawing.
 */
using UnityEngine;

public class GUISliderBar : MonoBehaviour 
{
	public	Texture2D	_BackRoundTex;
	public	Texture2D	_Fill;
	public	Texture2D	_BtnTex;	
	public	Texture2D	_TopFrame;

	public	bool		_WithTopFrame;
	
	public	float		_hSbarValue;
	
	public	float		_MaxValue = 10.0f;
	
	public	float		_MinVale;
	
	public GUIStyle		_Tumb;
	
	float				mfXPixels;
	float				mfYPixels;
	float				mfWidth;
	float				mfHeight;	
	float				mfPercent;
	
	Rect				BarRect;
	
	bool				ShowGUI;
	
	void Start()
	{
		// Thumb size follows a 1024x768 reference: at 2048x1536 it is 80x60 pixels with 20 pixels
		// of top overflow.
		_Tumb.fixedWidth	= (40*(Screen.width/1024f));
		_Tumb.fixedHeight	= (30*(Screen.height/768f));
		_Tumb.overflow.top	= Mathf.CeilToInt(10*(Screen.height/768f));
	}
	
	
	void OnGUI()
	{
		if(!ShowGUI)
			return;
		
		// The fill width is proportional to _hSbarValue/_MaxValue, so it is full at _MaxValue.
		Rect	rFillArea = new Rect(mfXPixels+(mfXPixels/5.6f), mfYPixels+(mfHeight/5.9f), (mfWidth/1.29f)*(_hSbarValue/_MaxValue), (mfHeight/10));
		
		//Show as Filled
		GUI.BeginGroup(rFillArea);
			GUI.DrawTexture(new Rect(0,1,mfWidth, mfHeight), _Fill);
		GUI.EndGroup();
		
		//Show with top Area
		if(_WithTopFrame)
			GUI.DrawTexture(new Rect(mfXPixels, mfYPixels, mfWidth, mfHeight), _TopFrame);
		
		//Show Area on back with slider active
		_hSbarValue = GUI.HorizontalSlider(new Rect(rFillArea.x, rFillArea.y, (mfWidth/1.29f), mfHeight/2), _hSbarValue, _MinVale, _MaxValue, GUIStyle.none, _Tumb);
	}

	public void UpdatePixel()
	{
		// Position and scale are read as screen fractions with y pointing up, and turned into GUI
		// pixels with y pointing down: position (0.5,0.5) and scale (0.4,0.1) on 1024x768 give x
		// 307.2, y 345.6, width 409.6 and height 76.8.
		mfXPixels	= (transform.position.x - transform.localScale.x/2)*Screen.width;
		mfYPixels	= (1-(transform.position.y+ (transform.localScale.y/2)))*Screen.height;
		mfWidth		= transform.localScale.x*Screen.width;
		mfHeight	= transform.localScale.y*Screen.height;
		BarRect		= new Rect(mfXPixels, mfYPixels, mfWidth, mfHeight);
		
		_hSbarValue	= DataHandler.GetSensitivity();

		ShowGUI		= true;
	}

	public void OnEntryAnimationCompleted()
	{
		UpdatePixel();
	}

	public void OnExitAnimationCompleted()
	{
		DataHandler.SetSensitivity(_hSbarValue);
		if(PlayerControl.instance!=null)
			PlayerControl.instance.UpdateSensitivity();
		ShowGUI		= false;
	}

	
}
