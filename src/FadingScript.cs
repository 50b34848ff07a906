/*
 * Fades this object's material to full opacity on start while keeping its RGB. A colour-change
 * action and a callback are chained on a new holder object, and the callback destroys that holder.
 */
using UnityEngine;

public class FadingScript : MonoBehaviour {
	private Color mOrigianlColor;
	private Color mEndColor;
	private GameObject mAnimationObj;
	public float _FadeSpeed = 1.0f;
	private float mfFadeSpeed;
	// Use this for initialization
	void Start () {
		mOrigianlColor = transform.GetComponent<Renderer> ().material.color;
		// Only alpha changes: a colour of (1,0,0,0.2) targets (1,0,0,1).
		mEndColor = new Color (mOrigianlColor.r, mOrigianlColor.g, mOrigianlColor.b, 1.0f);
		FadeIn ();
	}

	public void FadeIn(){
		mAnimationObj = new GameObject();
		CChangeColorMat mColorAction = mAnimationObj.AddComponent<CChangeColorMat> ();
		mColorAction.actionWith (gameObject.GetComponent<Renderer> ().material, mEndColor, _FadeSpeed);
		CCallFunc mCallFunc = mAnimationObj.AddComponent<CCallFunc> ();
		mCallFunc.actionWithCallBack (DestroyAnimObj);
		CSequence mSequence2 = mAnimationObj.AddComponent<CSequence> ();
		mSequence2.actionWithActions (new CAction[] { mColorAction, mCallFunc });
		mSequence2.runAction ();
	}

	void DestroyAnimObj(){
		if (mAnimationObj) {
			Destroy(mAnimationObj);
		}
	}
}
