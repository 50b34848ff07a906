/*
 * Makes this object pulse in scale using action components that all sit on one temporary holder
 * object, so destroying the holder ends the effect. StartAnimation first removes any earlier
 * holder, then chains the two scale targets into a sequence and wraps that sequence in a repeat.
 */
using UnityEngine;

public class ButtonAnimation : MonoBehaviour {

	public Vector2 _Scalefactor = new Vector2(1.0f,1.0f);
	public Vector2 _Scalefactor2 = new Vector2(1.2f,1.2f);
	private GameObject mAnimationsObj;
    private GameObject AnimationObject;
	public float duration1 = 1.0f;
	public float duration2 = 1.0f;
	public float delay_duration = 1.0f;

	public void StartAnimation(){

        // Clearing first keeps only one holder per button. Without it, AnimationObject would be
        // overwritten and the previous holder left behind.
        stopAnimation();
        AnimationObject = new GameObject();
        CScaleTo mScaleAction = AnimationObject.AddComponent<CScaleTo>();
		// Targets are relative to the scale at call time. With a current scale of (2,2) and the
		// default factors, the sequence aims at (2.4,2.4) first and then back to (2,2).
		Vector2 mScaleFactor = new Vector2 (gameObject.transform.localScale.x, gameObject.transform.localScale.y);
		mScaleAction.actionWith (gameObject, new Vector2 (mScaleFactor.x * _Scalefactor.x, mScaleFactor.y * _Scalefactor.y), duration1);
        CScaleTo mScaleAction2 = AnimationObject.AddComponent<CScaleTo>();
		mScaleAction2.actionWith (gameObject, new Vector2 (mScaleFactor.x * _Scalefactor2.x, mScaleFactor.y * _Scalefactor2.y), duration2);
        CSequence mSequence2 = AnimationObject.AddComponent<CSequence>();
		mSequence2.actionWithActions (new [] { mScaleAction2, mScaleAction});
        CRepeat mRepeat2 = AnimationObject.AddComponent<CRepeat>();
		mRepeat2.actionWithAction (mSequence2, -1);
		mRepeat2.runAction ();
	}

	public void stopAnimation(){
        if (AnimationObject != null)
        {
            Destroy(AnimationObject);
            AnimationObject = null;
        }
 
	}
}
