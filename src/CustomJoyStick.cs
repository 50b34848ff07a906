using UnityEngine;

/// <summary>
/// Screen-space pixel limits of the area the joystick pad moves in.
/// </summary>
public class Boundary
{
	public Vector2 min  = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

// Require a GUITexture component to be attached to the same gameobject as this component.
[RequireComponent(typeof(GUITexture))]
public class CustomJoyStick : MonoBehaviour 
{	
	public Boundary guiBoundary = new Boundary();
	
	static bool enumeratedJoysticks  = false;
	private static float tapTimeDelta  = 0.3f; // Time allowed between taps.
	public bool touchPad; // Is this a TouchPad?
	public float alphaValue; // Opacity (alpha value) of the Gameobject on which this script is attached.
	Rect touchZone;
	float deadZone = 0.0f; // Control when position is output
	bool normalize = false; // Should the output be normalised?
	Vector2 position; // [-1, 1] in x,y
	int tapCount; // Current tap count
	int lastFingerId  =-1; // Finger last used for this joystick
	float tapTimeWindow; // How much time there is left for a tap to occur
	GUITexture gui; // Joystick graphic
	Rect defaultRect; // Default position / extents of the joystick graphic
	Vector2 guiTouchOffset; // Offset to apply to touch input
	Vector2 guiCenter; // Center of joystick
	bool clicked = false;
	Vector3 startPos;
	Vector3 _requiredDirection;
	 void  Awake(){
	}
	
	void  Start()
	{

		// Ratios against a 1024x768 reference screen.
		mfWidthRatio = Screen.width / 1024f;
		mfHeightRatio = Screen.height / 768f;
		gui = GetComponent<GUITexture>();
		
		// make sliders more transparent.
		Color staticColor = gui.color;
		staticColor.a = alphaValue;
		gui.color = staticColor;
		// On 2048-wide screens the stick graphic is enlarged to 250x250 pixels.
		if (Screen.width == 2048) {
			gui.pixelInset = new Rect(gui.pixelInset.x , gui.pixelInset.y, 250, 250);		
		}
		// Store this transforms initial position.
		defaultRect = gui.pixelInset;
		// The transform position is read as a fraction of the screen and folded into the pixel
		// rect; the transform is then zeroed so later pixel math is not offset twice.
		defaultRect.x += transform.position.x * Screen.width;
		defaultRect.y += transform.position.y * Screen.height;
		transform.position = new Vector3(0.0f,0.0f,transform.position.z); // Required for other calcs to work			
		
		if (touchPad)
		{
			// If a texture has been assigned, then use the rect ferom the gui as our touchZone.
			if (gui.texture)
			{
				touchZone = defaultRect;
			}
		}
		else
		{
			// Half the graphic size; used both to centre the graphic on a touch and as the
			// full-deflection radius.
			guiTouchOffset = new Vector2(defaultRect.width * 0.5f, defaultRect.height * 0.5f);
			guiCenter = new Vector2(defaultRect.x + guiTouchOffset.x, defaultRect.y + guiTouchOffset.y);

			// Assign the boundaries of the target area the pad will move about.
			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
			guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;

		}
	}
	
	void  Disable()
	{
		gameObject.SetActive(false);
		enumeratedJoysticks = false;
	}
	
	void  ResetJoystick()
	{
		// Restore the default rect
		gui.pixelInset = defaultRect;
		
		// Release the finger control and set the joystick back to the default position
		lastFingerId = -1;
		position = Vector2.zero;

		if (touchPad)
		{
		}
		
		Color staticColor = gui.color;
		staticColor.a = alphaValue;
		gui.color = staticColor;
		clicked  =false;
		_requiredDirection = Vector3.zero;
	}
	
	bool  IsFingerDown()
	{
		// A finger id of -1 means no finger is held.
		return (lastFingerId != -1);
	}
	
	void  LatchedFinger( int  fingerId )
	{
		// If another joystick has latched this finger, then we must release it.
		if (lastFingerId == fingerId)
			ResetJoystick();
	}
	
	/// <summary>
	/// Returns v rotated about Y by angle radians.
	/// </summary>
	public Vector3 RotateY( Vector3 v,   float  angle )
	{ 			
		float sin = Mathf.Sin( angle );
		float cos = Mathf.Cos( angle );
		float tx = v.x;
		float tz = v.z;
		v.x = cos * tx + sin * tz;
		v.z = cos * tz - sin * tx;
		return v;
    } 
	float mfWidthRatio;
	float mfHeightRatio;
	void  Update()
	{
		if (!enumeratedJoysticks)
		{
			// Check to see if any joysticks are attached.
			enumeratedJoysticks = true;
		}
		
		// With no touches, mouse and keyboard drive the stick instead.
		int count = Input.touchCount;
		
		// Adjust the tap time window while it still available
		if (tapTimeWindow > 0)
			tapTimeWindow -= Time.deltaTime;
		else
			tapCount = 0;
		
		// Emulate mouse with a touch to debug first
		if (count == 0)
		{
			//if the mouse is clicked
			if (Input.GetMouseButtonDown (0)) {
								//show the gui at the mouse position and set it so the joystick is at its center
								guiCenter = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				Rect mTempRect = gui.pixelInset;
				mTempRect.x = guiCenter.x-guiTouchOffset.x;
				mTempRect.y = guiCenter.y-guiTouchOffset.y;
				gui.pixelInset = mTempRect;
						} 
			
			//define a cancel action
			if (Input.GetMouseButtonUp (0)) {
								ResetJoystick();
						}
			
			//if the joystick is in ues
			if (Input.GetMouseButton (0)) {
				
								//set the direction, note the inability to yet calculate the strength, there is no code for this
								position.x = (Input.mousePosition.x - guiCenter.x) / guiTouchOffset.x;
				position.y = (Input.mousePosition.y - guiCenter.y) / guiTouchOffset.y;
								// Pixel offset rescaled to a 426x320 reference screen, so the same
								// physical drag gives the same direction at any resolution.
								_requiredDirection = new Vector3 ((Input.mousePosition.x - guiCenter.x)*426f/Screen.width, (Input.mousePosition.y - guiCenter.y)*320f/Screen.height, 0.0f);
						} else {
								// Keys give a fixed strength of 100 along one axis; only the first
								// held key in this order counts, and the last direction stays set
								// after release.
								int mTempStrength = 100;
								if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)){
                                        _requiredDirection = Vector3.right * mTempStrength;		
				}
				else if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)){
						_requiredDirection = -Vector3.right * mTempStrength;			
				}
				else if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)){
						_requiredDirection = Vector3.up * mTempStrength;			
				}
				else if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)){
						_requiredDirection = -Vector3.up * mTempStrength;			
				}
				if(!Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow))	{			
				}
			}
		}
		
		else 
		//This is same as above but now the stick is interacted with using a finger and not the mouse (but for the most part the logic is the same)
		for (int i  =0;i < count;i++)
		{
			Touch touch = Input.GetTouch(i);
			// Only the first touch steers; further fingers are ignored.
			if(i>0)
				continue;
			
			if(!clicked){
				
								// Input.mousePosition is used for the first touch's re-centring,
								// so it depends on Unity mapping that touch onto the mouse
								// position.
								guiCenter = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				Rect mTempRect = gui.pixelInset;
				mTempRect.x = guiCenter.x-guiTouchOffset.x;
				mTempRect.y = guiCenter.y-guiTouchOffset.y;
				gui.pixelInset = mTempRect;
				
								clicked = true;
						}
			
			bool mbHit = false;
			if (touchPad)
			{
				if (touchZone.Contains(touch.position))
				{
					mbHit = true;
				}
			}
			else if (gui.HitTest(touch.position))
			{
				mbHit =true;
			}
			
			if(mbHit)
			{
				
				// Latches the finger the first time it hits, and again if a different finger takes
				// over.
				if ((lastFingerId == -1) || (lastFingerId != touch.fingerId))
				{
					if (touchPad)
					{
						lastFingerId = touch.fingerId;
					}			
					
					Color staticColor = gui.color;
					gui.color = staticColor;
					
					lastFingerId = touch.fingerId;
					
					// Accumulate taps if it is within the time window
					if (tapTimeWindow > 0)
						tapCount++;
					else
					{
						tapCount = 1;
						tapTimeWindow = tapTimeDelta;
								}
						}
			}
			
			if (lastFingerId == touch.fingerId)
			{								
				// Override the tap count with what the iPhone SDK reports if it is greater.
				// This is a workaround, since the iPhone SDK does not currently track taps
				// for multiple touches.
				
				if (touch.tapCount > tapCount)
					tapCount = touch.tapCount;
						position.x = ( touch.position.x - guiCenter.x ) / guiTouchOffset.x;
			
						position.y = ( touch.position.y - guiCenter.y ) / guiTouchOffset.y;
				
				
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					
							ResetJoystick();
					
				}
			}
		}
		
		//Update the output
		float mag  =position.magnitude;
		// Output is clamped to the unit circle; with a dead zone of 0 only the clamp applies.
		if (mag < deadZone)
			position  =Vector2.zero;
		else if  (  mag > 1.0f ) 
			position  = position / mag;
		else if (normalize)
			position = (position / mag) * Mathf.InverseLerp(mag, deadZone, 1);
		
		
		if (!touchPad)
		{
			// Reposition the joystick graphic
			Rect mTempRect = gui.pixelInset;
			// Places the graphic so position (0,0) centres it on guiCenter and ±1 moves it by one
			// half-size.
			mTempRect.x = (position.x-1.0f) * (guiTouchOffset.x) + guiCenter.x;
			mTempRect.y = (position.y-1.0f) * (guiTouchOffset.y) + guiCenter.y;
			gui.pixelInset = mTempRect;
			
			if (clicked) {
					
					// While a touch is latched the direction is rebuilt every frame from the mouse
					// position, 1.5 times stronger than the mouse path.
					_requiredDirection = new Vector3 ((Input.mousePosition.x - guiCenter.x)*426/Screen.width, (Input.mousePosition.y - guiCenter.y)*320/Screen.height, 0.0f)*1.5f;
			}
			

		}
	}
	
	public Vector3 GetDirection(){
		return _requiredDirection;
	}

	public Vector2 GetGUICentre(){
		return guiCenter;
	}
	
	public Vector2 GetPosition()
	{
		return position;
	}
	
	void GameStart(){
		enabled = true;
		_requiredDirection = Vector3.zero;
	}
	
	void GameOver(){
		enabled = false;	
	}
	
	
}
