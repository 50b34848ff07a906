/*
 * Spins a menu object about its forward axis, skipping paused frames, at a speed scaled by the
 * play area's speed, starting from a randomly chosen quarter turn, and tints it from the shared
 * colour source.
 */
using UnityEngine;

public class MenuBtnRotation : MonoBehaviour 
{
	public float		_RotationSpeed;
	public float		_StartAngle;
	public float		_RotationAngle;
	
	float				mfSpeed;
	float				mAngle;
	float				mtime;
	int					mdir;
	int					miStartQuarter;
	bool				mbEnable;

	void Start()
	{
		mfSpeed	= PlayAreaManager.instance.GetSpeed()/8;
		mAngle	= 0.0f;
		// Integer Random.Range excludes its maximum, so this gives 0 to 3; quarters 0 and 3 turn
		// with mdir 1, and quarters 1 and 2 with -1.
		miStartQuarter	= Random.Range(0,4);
		switch (miStartQuarter)
		{
		case 0:
			_StartAngle	= 0;
			mdir = 1;
			break;
		case 1:
			_StartAngle	= 90;
			mdir = -1;
			break;
		case 2:
			_StartAngle	= 180;
			mdir = -1;
			break;
		case 3:
			_StartAngle	= 270;
			mdir = 1;
			break;
		}
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, _StartAngle);
		
		mtime	= _RotationAngle/_RotationSpeed;
		
		GetComponent<Renderer>().material.color	= RandomColorChange.instance.GetColor();
	}
	void Update()
	{
		if(!GameManager.instance.Ispaused())
			transform.Rotate(transform.forward  * _RotationSpeed * Time.deltaTime*mfSpeed*mdir);
	}
}
