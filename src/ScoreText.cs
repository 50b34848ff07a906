/*
 * Plays a one-shot animation on a GUIText or GUITexture: it moves to _EndPos, scales to _EndScale
 * and fades to _EndColor, then destroys its own GameObject. All actions live as components on a
 * temporary holder object in mAnimObj, which is destroyed before each new holder is built. Start
 * runs the entry animation at once. beginAnimationWithCallBack first adjusts for the aspect ratio
 * and waits _InitialStartDelay before calling it.
 */
using UnityEngine;
using System.Collections;

public class ScoreText : MonoBehaviour {
	
	GameObject				mAnimObj;
	
	public	Vector3			_EndPos = new Vector3(0,0,0);
	public	Vector2			_StartScale = new Vector2(1,1);
	public	Vector2			_EndScale = new Vector2(1,1);
	public	bool			_FadeOut = true;
	public	EaseType		_easeType;
	/// <summary>
	/// The default start colour is opaque white and the end colour is transparent white, so the
	/// default fade only lowers alpha.
	/// </summary>
	protected Color 		_StartColor = new Color(0xFF/255.0F, 0xFF/255.0F, 0xFF/255.0F, 0xFF/255.0F);
	protected Color			_EndColor 	= new Color(0xFF/255.0F, 0xFF/255.0F, 0xFF/255.0F, 0x00/255.0F);

	public float			_InitialStartDelay = 1.0f;
	public float 			_duration = 1.0f;
	public float 			_fadeduration = 1.0f;
	public bool				_VisibleOnStart=true;
	public bool				_alignCenterAccordingToScreen=true;
	public bool				_maintainBaseSize=true;
	public EaseActionType	_actionType				= EaseActionType.EaseNormal;

	private	float			mfCurrentResolution;
	/// <summary>
	/// This is the 4:3 reference aspect ratio, compared with the screen's width divided by its
	/// height.
	/// </summary>
	private	float			mfDefaultResolution = 1.3333334f;
	private	float			mfResMultiplier		= 1.0f;
	
	void Start ()
	{
		beginEntryAnimation();
        // The font size is set after the entry animation has begun, and this needs a GUIText
        // component.
        if (Screen.width >= 1536)
            GetComponent<GUIText>().fontSize = 60;
	}
	
	public void beginAnimationWithCallBack()
	{
		ButtonAnimation animobj = gameObject.GetComponent<ButtonAnimation>();
		
		if(animobj != null)
			animobj.stopAnimation();
		
		mfCurrentResolution = ((float)Screen.width/(float)Screen.height);
        // On a 16:9 screen the multiplier is (4/3)/(16/9) = 0.75; on a 4:3 screen it is 1 and
        // nothing changes.
        mfResMultiplier		= mfDefaultResolution/mfCurrentResolution;
		
		if(_alignCenterAccordingToScreen)
		{
			// Centred mode scales the distance from the screen centre: x 0.9 becomes 0.5 +
			// 0.4*0.75 = 0.8 at 16:9, while the other branch gives 0.675. The fields are changed
			// in place, so each further call scales them again.
			_EndPos.x -= 0.5f;
			_EndPos.x *= mfResMultiplier;
			_EndPos.x += 0.5f;			
		}
		else
		{
			_EndPos.x *= mfResMultiplier;
		}
		
		if(_maintainBaseSize)
		{
			_StartScale.x	*= mfResMultiplier;
			_EndScale.x		*= mfResMultiplier;
		}
		
		Destroy(mAnimObj);
		
		if(_FadeOut)
		{
			_StartColor = new Color(0xFF/255.0F, 0xFF/255.0F, 0xFF/255.0F, 0xFF/255.0F);
			// With _FadeOut set, the end colour becomes transparent black, so the colour darkens
			// as alpha drops.
			_EndColor	= new Color(0x00/255.0F, 0x00/255.0F, 0x00/255.0F, 0x00/255.0F);
		}
		
		GUITexture buttonTexture = GetComponent<GUITexture>();
		
		if(buttonTexture!=null)
		{
			// _VisibleOnStart only affects the waiting period, because beginEntryAnimation enables
			// both components either way.
			if(_VisibleOnStart)
			{
				buttonTexture.enabled = true;				
			}
			else
			{
				buttonTexture.enabled = false;				
			}
		}
		
		GUIText GUItext = GetComponent<GUIText>();
		
		if(GUItext!=null)
		{
			if(_VisibleOnStart)
			{
				GUItext.enabled = true;			
			}
			else
			{
				GUItext.enabled = false;			
			}							
		}
		
		// The start scale is applied now, so the object waits at that scale during the delay; z is
		// kept.
		gameObject.transform.localScale		= new Vector3(_StartScale.x, _StartScale.y, gameObject.transform.localScale.z);
		
		mAnimObj							= new GameObject();
		mAnimObj.name 						= "BeginAnim Delay";
		
		CDelayTime delayTime				= mAnimObj.AddComponent<CDelayTime>();
		delayTime.actionWithDuration		(_InitialStartDelay);
		
		CCallFunc storeCallfunc				= mAnimObj.AddComponent<CCallFunc>();
		// After the delay, the holder calls beginEntryAnimation, which destroys this same holder
		// before building the next one.
		storeCallfunc.actionWithCallBack	( new CCallFunc.CallBack(beginEntryAnimation));
		
		CSequence mySeqAnim					= mAnimObj.AddComponent<CSequence>();
		mySeqAnim.actionWithActions			(delayTime, storeCallfunc);
		
		mySeqAnim.runAction();
	}
	
	public void beginEntryAnimation()
	{
		// Removes the current holder, whether it is the delay from beginAnimationWithCallBack or
		// an earlier animation, before a new one is built.
		Destroy(mAnimObj);
	
		GUITexture buttonTexture = GetComponent<GUITexture>();
		
		if(buttonTexture!=null)
		{
			buttonTexture.enabled = true;
			// Both components start at _StartColor, which the colour action then moves toward
			// _EndColor.
			buttonTexture.color = _StartColor;
		}
		
		GUIText GUItext = GetComponent<GUIText>();
		if(GUItext!=null)
		{
			GUItext.enabled = true;
			GUItext.material.color = _StartColor;
		}
		
		if( _actionType != EaseActionType.EaseNone)
		{
			mAnimObj 					= new GameObject();
			mAnimObj.name 				= "BeginAnimation " + gameObject.name;		
			
			var moveTo 					= mAnimObj.AddComponent<CMoveTo>();
			moveTo.actionWith			(gameObject, _EndPos, _duration);
			
			CAction moveAnimation;
			
			// EaseNormal and any unlisted type both use CEaseNone without _easeType; the other
			// types pass _easeType through. The scale switch below repeats the same choice.
			switch(_actionType)
			{
				case EaseActionType.EaseNormal:
					CEaseNone easeNone;
					easeNone	= mAnimObj.AddComponent<CEaseNone>();
					easeNone.actionWithAction(moveTo);
					
					moveAnimation = easeNone;					
					break;
				case EaseActionType.EaseCubic:			
					CEaseCubic easeCubic;
					easeCubic	= mAnimObj.AddComponent<CEaseCubic>();
					easeCubic.actionWithAction(moveTo, _easeType);
					
					moveAnimation = easeCubic;
					break;
				case EaseActionType.EaseExponential:
					CEaseExponential easeExp;
					easeExp		= mAnimObj.AddComponent<CEaseExponential>();
					easeExp.actionWithAction(moveTo, _easeType);	
				
					moveAnimation = easeExp;
					break;
				case EaseActionType.EaseElastic:
					CEaseElastic	easeEla;
					easeEla		= mAnimObj.AddComponent<CEaseElastic>();
					easeEla.actionWithAction(moveTo, _easeType);
					
					moveAnimation = easeEla;
					break;
				default:
					CEaseNone easeDefault;
					easeDefault	= mAnimObj.AddComponent<CEaseNone>();
					easeDefault.actionWithAction(moveTo);
					
					moveAnimation = easeDefault;					
					break;
			}
			
			//scale action
			var scaleTo 				= mAnimObj.AddComponent<CScaleTo>();
			scaleTo.actionWith			(gameObject, new Vector2(_EndScale.x, _EndScale.y), _duration);
			
			CAction scaleAnimation;
			
			switch(_actionType)
			{
				case EaseActionType.EaseNormal:
					CEaseNone easeNone;
					easeNone	= mAnimObj.AddComponent<CEaseNone>();
					easeNone.actionWithAction(scaleTo);
					
					scaleAnimation = easeNone;					
					break;
				case EaseActionType.EaseCubic:			
					CEaseCubic easeCubic;
					easeCubic	= mAnimObj.AddComponent<CEaseCubic>();
					easeCubic.actionWithAction(scaleTo, _easeType);
					
					scaleAnimation = easeCubic;
					break;
				case EaseActionType.EaseExponential:
					CEaseExponential easeExp;
					easeExp		= mAnimObj.AddComponent<CEaseExponential>();
					easeExp.actionWithAction(scaleTo, _easeType);	
				
					scaleAnimation = easeExp;
					break;
				case EaseActionType.EaseElastic:
					CEaseElastic	easeEla;
					easeEla		= mAnimObj.AddComponent<CEaseElastic>();
					easeEla.actionWithAction(scaleTo, _easeType);
					
					scaleAnimation = easeEla;
					break;
				default:
					CEaseNone easeDefault;
					easeDefault	= mAnimObj.AddComponent<CEaseNone>();
					easeDefault.actionWithAction(scaleTo);
					
					scaleAnimation = easeDefault;					
					break;
			}		
		
			CAction colorControl;
			//color action	
			if(GetComponent<GUITexture>()!=null)
			{
				// The colour action targets the GUITexture when there is one and otherwise the
				// GUIText material, so one of the two must be present.
				CChangeColorGUITexture changeGUITexColor 		= mAnimObj.AddComponent<CChangeColorGUITexture>();
				changeGUITexColor.actionWith					(GetComponent<GUITexture>(), _EndColor, _fadeduration);
			
				colorControl = changeGUITexColor;
			}
			else
			{
				CChangeColorMat changeMatColor					= mAnimObj.AddComponent<CChangeColorMat>();
				changeMatColor.actionWith						(GetComponent<GUIText>().material, _EndColor, _fadeduration);
				
				colorControl = changeMatColor;
			}
			
			//spawn action
			CSpawnAction spawnSeq		= mAnimObj.AddComponent<CSpawnAction>();
			// Move and scale are grouped into one spawn action; the sequence lists it before the
			// colour change and before the callback that removes the object.
			spawnSeq.actionWithActions	(moveAnimation, scaleAnimation);
			
			//callfunc action
			CCallFunc storeCallfunc		= mAnimObj.AddComponent<CCallFunc>();
			storeCallfunc.actionWithCallBack( new CCallFunc.CallBack(beginAnimationFinished));
			
			//sequential action
			CSequence mySeqAnim			= mAnimObj.AddComponent<CSequence>();
			mySeqAnim.actionWithActions	(spawnSeq, colorControl, storeCallfunc);
			
			mySeqAnim.runAction();
		}
		else
		{
			// EaseNone skips all actions: the end position, scale and colour are applied at once,
			// and the object is removed in the same call.
			gameObject.transform.position	= _EndPos;
			gameObject.transform.localScale = new Vector3(_EndScale.x, _EndScale.y, gameObject.transform.localScale.z);
			
			if(buttonTexture!=null)
				buttonTexture.color =_EndColor;
			if(GUItext!=null)
				GUItext.material.color = _EndColor;
			
			beginAnimationFinished();
		}
	}
	
	public void beginAnimationFinished () 
	{
		// stopAllActions destroys this object only while a holder is referenced; the following
		// Destroy removes it either way.
		stopAllActions();
		Destroy(gameObject);
	}
	
	IEnumerator delay()
	{
		// Waits two seconds, then appends to the current holder a move to a fixed position over
		// _duration, followed by stopAllActions; mAnimObj must still exist at that point.
		yield return new WaitForSeconds(2.0f);
			
		CMoveTo move					= mAnimObj.AddComponent<CMoveTo>();
		move.actionWith					(gameObject, new Vector3(1.20f, 0.9f, 2.0f), _duration);
			
		CCallFunc ccall					= mAnimObj.AddComponent<CCallFunc>();
		ccall.actionWithCallBack 		( new CCallFunc.CallBack(stopAllActions));
			
		CSequence seq					= mAnimObj.AddComponent<CSequence>();
		seq.actionWithActions			(move, ccall);
			
		seq.runAction();
	}
	
	public void stopAllActions()
	{
		if(mAnimObj!=null)
		{
			Destroy(mAnimObj);
			// Clearing the reference makes a repeated call do nothing.
			mAnimObj = null; 
			Destroy(gameObject);
		}
		
	}
}
