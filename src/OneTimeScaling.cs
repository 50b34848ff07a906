/*
 * On Start, multiplies the object's x and y scale by _StartScaleValue, then eases them back to the
 * original scale each frame; z is kept.
 */
using UnityEngine;

public class OneTimeScaling : MonoBehaviour 
{
	private Vector3	mvOriginalScale;

	bool	mbStartGrowing;

	public Vector3	_StartScaleValue	= Vector3.zero;
	public float	_GrowRate			= 10f;

	void Start()
	{
		mvOriginalScale = transform.localScale;
		
		transform.localScale = new Vector3(mvOriginalScale.x * _StartScaleValue.x, mvOriginalScale.y * _StartScaleValue.y, mvOriginalScale.z);

		mbStartGrowing = true;
	}

	void Update()
	{
		if(mbStartGrowing && transform.localScale.x <= mvOriginalScale.x)
		{
			// Each frame closes _GrowRate*deltaTime of the gap: at 10 and 60 fps that is about a
			// sixth.
			transform.localScale = Vector3.Lerp(transform.localScale, mvOriginalScale, _GrowRate*Time.deltaTime);
		}
		else
		{
			transform.localScale = mvOriginalScale;
			mbStartGrowing = false;
		}
	}
}
