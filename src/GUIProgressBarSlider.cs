/*
 * Draws a slider over a fill texture with immediate-mode GUI. All rects are authored for a
 * 1024x768 layout and scaled to the current screen by ResizeGUI. hSbarValue is both the value the
 * slider edits and the value that sets the fill width, so the fill follows the thumb.
 * ExecuteInEditMode makes it draw in the editor too.
 */
using UnityEngine;
[ExecuteInEditMode()]
public class GUIProgressBarSlider : MonoBehaviour {
	
	
	public Texture2D backgroundTexture;
	public Texture2D foregroundTexture;
	public Texture2D frameTexture;
	public Texture2D btnTexture;
	
	public Rect backGroundRect;
	public Rect foreGroundRect;
	public Rect frameRect;
	public Rect thumbRect;

	public float minSoundVol = 0.0f;
	public float maxSoundVol = 10.0f;
	public float hSbarValue = 0.0f;

	public GUIStyle frameGUIStyle;
	public GUIStyle thumbGUIStyle;
	
	// Use this for initialization
	void Start () {

		frameGUIStyle.normal.background = frameTexture;
		frameGUIStyle.fixedWidth = 0.0f;
		frameGUIStyle.fixedHeight = 0.0f;
		
		thumbGUIStyle.normal.background = btnTexture;
		// Both operands are int, so the ratio is truncated: 1920/1080 gives 1, not 1.78.
		float mScaleFactor = (Screen.width / Screen.height);
		thumbGUIStyle.fixedWidth = thumbRect.width*mScaleFactor;
		thumbGUIStyle.fixedHeight = thumbRect.height*mScaleFactor;
		thumbGUIStyle.overflow.left = 0;
		thumbGUIStyle.overflow.top = 0;

	}
	
	void OnMouseDrag(){
		
		

	}
	void OnMouseUp(){
		
		
	}
	void OnGUI () {

	float mThumbWidth_Percent = ((thumbRect.width/1024)) ;
	float mThumbWidth =  mThumbWidth_Percent * Screen.width;
	
	// Replaces the sizes set in Start on every frame with a square thumb whose side scales with
	// screen width only.
	thumbGUIStyle.fixedWidth = mThumbWidth;
	thumbGUIStyle.fixedHeight = mThumbWidth;

		// Fill width is the value's share of maxSoundVol. With a max of 10 and a value of 2.5, the
		// fill covers a quarter of its rect.
		GUI.DrawTexture(ResizeGUI(new Rect(foreGroundRect.x, foreGroundRect.y, foreGroundRect.width*(hSbarValue/maxSoundVol), foreGroundRect.height)),foregroundTexture);
		// The fill is drawn before the slider updates the value, so a drag shows in the fill one
		// frame later.
		hSbarValue = GUI.HorizontalSlider(ResizeGUI(frameRect), hSbarValue, minSoundVol, maxSoundVol,frameGUIStyle,thumbGUIStyle);
		
	}

	/// <summary>
	/// Scales each coordinate proportionally from the design space: x 512 on a 2048-wide screen
	/// becomes 1024.
	/// </summary>
	Rect ResizeGUI(Rect _rect)       
	{
		float FilWidthRatio = (_rect.width / 1024) ;
		float rectWidth = FilWidthRatio * Screen.width;

		float FilHeightRatio = (_rect.height / 768) ;
		float rectHeight = FilHeightRatio * Screen.height;
		
		float FilXRatio = (_rect.x / 1024) ;
		float rectX = FilXRatio  * Screen.width;
		
		float FilYRatio = (_rect.y / 768);
		float rectY = FilYRatio  * Screen.height;
		
		return new Rect (rectX, rectY, rectWidth, rectHeight);		
	}
}
