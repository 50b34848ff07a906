/*
 * Lets the user drag the object vertically with the mouse and measures the drag. A press near the
 * object makes it follow the pointer's y. The release records the direction and length from the
 * press point to the release point, which ApplyForce turns into a velocity along the object's
 * right axis.
 */
using UnityEngine;

public class Swipe : MonoBehaviour 
{
    public float mfTouchDist = 1.0f;
    public float mfTouchOffset = 1.0f;
    
	int				 miFingreID;
	public float	mdx;
	public float	mdy;
	public float	mfSpeed;
	public float 	mfMoveddistance;
	
	public float	mfCurVelocity;
	
	public bool		mbMove;
	public bool		mbMouseUp;
	
	public Vector3	mVTouchDownPos;
	public Vector3	mVTouchLeavePos;
	public Vector3	mvTouchPos;
	public Vector3	mvdirection;
	Vector3 mvPrevPosition = Vector3.zero;
	
	public GameObject _selectedObject;
	
	public	GameManager		mGameManager;
	
	public	Texture2D		_tNormalState;
	public	Texture2D		_tSelectedState;
	
	void Start () 
	{
		mfSpeed			= 1.0f;
		mfTouchDist		= 0f;
		// The grab radius is two thirds of the x scale: a scale of 3 gives a radius of 2.
		mfTouchOffset	= transform.localScale.x/1.5f;
		GetComponent<Renderer>().material.mainTexture	= _tNormalState;
	}

	void Update () 
	{
		RandomMovement();
	}
	
	void RandomMovement()
	{
		// The pointer is projected 10 units in front of the main camera.
		mvTouchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		mfTouchDist = Vector3.Distance(transform.position, mvTouchPos);
		if(mfTouchDist < mfTouchOffset && Input.GetMouseButtonDown(0))
		{
			mbMove = true;
			mVTouchDownPos = mvTouchPos;
		}
		if(mbMove)
		{
			mvPrevPosition = transform.position;
			// Only y follows the pointer, closing 5*deltaTime of the gap per frame; mfCurVelocity
			// is that frame's movement divided by its time.
			transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, mvTouchPos.y, transform.position.z), 5*Time.deltaTime );
			mfCurVelocity = (Vector3.Distance(transform.position, mvPrevPosition)/Time.deltaTime);
		}
		if(Input.GetMouseButtonUp(0) && mbMove)
		{
			mbMouseUp = true;
		}
		if(mbMouseUp)
		{
			mbMove = false;
			
			mVTouchLeavePos	= Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			// A press at (0,0) and a release at (3,4) give direction (0.6,0.8) and distance 5.
			mvdirection			= (mVTouchLeavePos - mVTouchDownPos).normalized;
			mfMoveddistance		= Vector3.Distance(mVTouchLeavePos, mVTouchDownPos);
			
			Debug.Log("dir" + mvdirection);
			Debug.Log("dist" + mfMoveddistance);
			mbMouseUp = false;
		}
	}
	
	void ApplyForce()
	{
		transform.right = mvdirection;
		GetComponent<Rigidbody>().velocity		= (transform.right*mfMoveddistance);
	}
}
