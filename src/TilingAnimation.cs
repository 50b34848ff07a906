/*
 * Scrolls the material's texture offset in y by 0.01 per unpaused frame, dropping back to 2 once
 * it passes 4; x stays at 1.
 */
using UnityEngine;

public class TilingAnimation : MonoBehaviour 
{
	
	public	float	_TilingOffset	= 1.0f;


	void Update () 
	{
		
		if(!GameManager.instance.Ispaused())
		{
			if(_TilingOffset <= 4.0f)
			{
				_TilingOffset	+= 0.01f;
				
				transform.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(1.0f, _TilingOffset);
			}
			else
			{
				_TilingOffset = 2.0f;
			}
		}
	}
}
