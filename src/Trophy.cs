/*
 * Tweens a GUI element to _EndPos and _EndScale while changing its colour, using chained action
 * components on a helper object, mAnimObj. Start runs the entry animation at once.
 * beginAnimationWithCallBack first adjusts the targets for the screen aspect, then starts it after
 * _InitialStartDelay. Destroying mAnimObj cancels whatever animation is running.
 */
using UnityEngine;
using System.Collections;

public class Trophy : MonoBehaviour 
{
	/// <summary>
	/// Holds every action component of the current animation; each new animation destroys the
	/// previous one first.
	/// </summary>
	GameObject mAnimObj;
	public EaseType _easeType;

	public Vector3 _EndPos = new Vector3(0f,0f,0f);
	public Vector2 _StartScale = new Vector2(1f,1f);
	public Vector2 _EndScale = new Vector2(1f,1f);
	public bool _FadeOut = true;
	/// <summary>
	/// Start and end colours are equal by default, so there is no fade unless
	/// beginAnimationWithCallBack applies _FadeOut.
	/// </summary>
	protected Color _StartColor = new Color(0.5f,0.5f,0.5f,0.5f);
	protected Color _EndColor = new Color(0.5f,0.5f,0.5f,0.5f);
	public float _InitialStartDelay = 1f;
	public float _duration = 1f;
	public bool _VisibleOnStart = true;
	public bool _alignCenterAccordingToScreen = true;
	public bool _maintainBaseSize = true;
	public EaseActionType _actionType = EaseActionType.EaseNormal;
	float mfCurrentResolution;
	/// <summary>
	/// Reference width/height ratio; dividing it by the current ratio gives mfResMultiplier.
	/// </summary>
	float mfDefaultResolution = 1.3333334f;
	float mfResMultiplier = 1f;

	void Start () 
	{		
		beginEntryAnimation();
	}	

	public void beginAnimationWithCallBack()
	{
		ButtonAnimation lMBA=this.gameObject.GetComponent<ButtonAnimation>();
		if(lMBA!=null)
		{
			lMBA.stopAnimation();
		}

		// On a screen with ratio 1.7777778 the multiplier is 1.3333334 / 1.7777778 = 0.75.
		mfCurrentResolution=((float)Screen.width/(float)Screen.height);
		mfResMultiplier=(mfDefaultResolution/mfCurrentResolution);
		// Centred mode scales x about 0.5: an end x of 0.9 becomes (0.9 - 0.5) * 0.75 + 0.5 = 0.8.
		if(_alignCenterAccordingToScreen)
		{
			_EndPos.x-=0.5f;
			_EndPos.x*=(mfResMultiplier);
			_EndPos.x+=0.5f;
		}
		else
		{
			// These fields are changed in place, so each call compounds the scaling.
			_EndPos.x*=(mfResMultiplier);		
		}
		if(_maintainBaseSize)
		{
			_StartScale.x*=(mfResMultiplier);
			_EndScale.x*=(mfResMultiplier);
		}

		// Any running animation object is destroyed here.
		GameObject.Destroy(mAnimObj);
		if(_FadeOut)
		{
			_StartColor=new Color(0.5f,0.5f,0.5f,1f);
			_EndColor=new Color(0f,0f,0f,0f);
		}
		GUITexture lGUITexture = this.GetComponent<GUITexture>();
		if(lGUITexture!=null)
		{
			if(_VisibleOnStart)
			{
				lGUITexture.enabled=true;
			}
			else
			{
				lGUITexture.enabled=false;
			}
		}
		GUIText lGUIText = this.GetComponent<GUIText>();
		if(lGUIText!=null)
		{
			if(_VisibleOnStart)
			{
				lGUIText.enabled=true;
			}
			else
			{
				lGUIText.enabled=false;
			}
		}
		// The start scale is applied at once, keeping the current z scale.
		gameObject.transform.localScale=new Vector3(_StartScale.x,_StartScale.y,gameObject.transform.localScale.z);
		mAnimObj = new GameObject();
		mAnimObj.name="BeginAnim Delay";
		// A sequence of a delay and a callback runs beginEntryAnimation after _InitialStartDelay.
		CDelayTime lCDelayTime = mAnimObj.AddComponent<CDelayTime>();
		lCDelayTime.actionWithDuration(_InitialStartDelay);
		CCallFunc lcCF=mAnimObj.AddComponent<CCallFunc>();
		lcCF.actionWithCallBack(new CCallFunc.CallBack(beginEntryAnimation));
		CSequence lCS=mAnimObj.AddComponent<CSequence>();
		lCS.actionWithActions(lCDelayTime,lcCF);
		lCS.runAction();
	}

	public void beginEntryAnimation()
	{
		// Clears any earlier animation object first.
		GameObject.Destroy(mAnimObj);
		GUITexture lGUITexture = this.GetComponent<GUITexture>();
		if(lGUITexture!=null)
		{
			lGUITexture.enabled=true;
			lGUITexture.color=_StartColor;
		}
		GUIText lGUIText = this.GetComponent<GUIText>();
		if(lGUIText!=null)
		{
			lGUIText.enabled=true;
			lGUIText.material.color=_StartColor;
		}


		// EaseNone skips tweening and jumps straight to the end position, scale and colour.
		if(_actionType!=EaseActionType.EaseNone)
		{
			mAnimObj = new GameObject();
			mAnimObj.name="BeginAnimation "+this.gameObject.name;
			// Move, scale and colour all use _duration, so they finish together.
			CMoveTo lCMoveTo = mAnimObj.AddComponent<CMoveTo>();
			lCMoveTo.actionWith(this.gameObject,_EndPos,_duration);
			CEaseNone lCEN;
			CAction lCMT;
			// The same ease is chosen for move and scale; an unlisted type falls back to
			// CEaseNone.
			switch(_actionType)
			{
			case EaseActionType.EaseNormal:
				lCEN = mAnimObj.AddComponent<CEaseNone>();
				lCEN.actionWithAction(lCMoveTo);
				lCMT=lCEN;
				break;
			case EaseActionType.EaseCubic:
				CEaseCubic lCEC=mAnimObj.AddComponent<CEaseCubic>();
				lCEC.actionWithAction(lCMoveTo,_easeType);
				lCMT=lCEC;
				break;
			case EaseActionType.EaseExponential:
				CEaseExponential lCEE=mAnimObj.AddComponent<CEaseExponential>();
				lCEE.actionWithAction(lCMoveTo,_easeType);
				lCMT=lCEE;
				break;
			case EaseActionType.EaseElastic:
				CEaseElastic lCEP= mAnimObj.AddComponent<CEaseElastic>();
				lCEP.actionWithAction(lCMoveTo,_easeType);
				lCMT=lCEP;
				break;
			default:
				lCEN = mAnimObj.AddComponent<CEaseNone>();
				lCEN.actionWithAction(lCMoveTo);
				lCMT=lCEN;
				break;
			}

			CScaleTo lCScaleTo = mAnimObj.AddComponent<CScaleTo>();
			lCScaleTo.actionWith(this.gameObject,new Vector2(_EndScale.x,_EndScale.y),_duration);
			CAction lCST;
			switch(_actionType)
			{
			case EaseActionType.EaseNormal:
				lCEN = mAnimObj.AddComponent<CEaseNone>();
				lCEN.actionWithAction(lCScaleTo);
				lCST=lCEN;
				break;
			case EaseActionType.EaseCubic:
				CEaseCubic lCEC=mAnimObj.AddComponent<CEaseCubic>();
				lCEC.actionWithAction(lCScaleTo,_easeType);
				lCST=lCEC;
				break;
			case EaseActionType.EaseExponential:
				CEaseExponential lCEE=mAnimObj.AddComponent<CEaseExponential>();
				lCEE.actionWithAction(lCScaleTo,_easeType);
				lCST=lCEE;
				break;
			case EaseActionType.EaseElastic:
				CEaseElastic lCEP= mAnimObj.AddComponent<CEaseElastic>();
				lCEP.actionWithAction(lCScaleTo,_easeType);
				lCST=lCEP;
				break;
			default:
				lCEN = mAnimObj.AddComponent<CEaseNone>();
				lCEN.actionWithAction(lCScaleTo);
				lCST=lCEN;
				break;
			}
			CAction lCCGUIT;
			// The colour tween targets the GUITexture if there is one, otherwise the GUIText
			// material, so one of the two must exist.
			if(this.GetComponent<GUITexture>()!=null)
			{
				CChangeColorGUITexture lCCC1 = mAnimObj.AddComponent<CChangeColorGUITexture>();
				lCCC1.actionWith(this.GetComponent<GUITexture>(),_EndColor,_duration);
				lCCGUIT=lCCC1;
			}
			else
			{
				CChangeColorMat lCCM = mAnimObj.AddComponent<CChangeColorMat>();
				lCCM.actionWith(this.GetComponent<GUIText>().material,_EndColor,_duration);
				lCCGUIT=lCCM;
			}
			// The spawn runs move, scale and colour in parallel; the sequence calls
			// beginAnimationFinished once they end.
			CSpawnAction lCSpA=mAnimObj.AddComponent<CSpawnAction>();
			lCSpA.actionWithActions(lCMT,lCST,lCCGUIT);
			CCallFunc lCCF= mAnimObj.AddComponent<CCallFunc>();
			lCCF.actionWithCallBack(new CCallFunc.CallBack(beginAnimationFinished));
			CSequence lCS=mAnimObj.AddComponent<CSequence>();
			lCS.actionWithActions(lCSpA,lCCF);
			lCS.runAction();
		}
		else
		{
			// Without tweening, position is set directly, with no aspect correction beyond what
			// was already applied.
			this.gameObject.transform.position=_EndPos;
			this.gameObject.transform.localScale=new Vector3(_EndScale.x,_EndScale.y,this.gameObject.transform.localScale.z);
			if(lGUITexture!=null)
			{
				lGUITexture.color=_EndColor;
			}
			if(lGUIText!=null)
			{
				lGUIText.material.color=_EndColor;
			}

			this.beginAnimationFinished();
		}
	}

	/// <summary>
	/// Called when the entry animation ends; it currently does nothing.
	/// </summary>
	public void beginAnimationFinished()
	{
	}

	/// <summary>
	/// Waits 2 seconds, moves to a fixed point, then calls stopAllActions. It adds to mAnimObj, so
	/// that object must still exist.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(2);
		CMoveTo lCM= mAnimObj.AddComponent<CMoveTo>();
		lCM.actionWith(this.gameObject,new Vector3(1.2f,0.9f,2f),_duration);
		CCallFunc lCCF= mAnimObj.AddComponent<CCallFunc>();
		lCCF.actionWithCallBack(new CCallFunc.CallBack(stopAllActions));
		CSequence lCS=mAnimObj.AddComponent<CSequence>();
		lCS.actionWithActions(lCM,lCCF);
		lCS.runAction();
	}

	public void stopAllActions()
	{
		// The element itself is destroyed only when an animation object is present.
		if(mAnimObj!=null)
		{
			GameObject.Destroy(mAnimObj);
			mAnimObj=null;
			GameObject.Destroy(this.gameObject);
		}
	}
}
