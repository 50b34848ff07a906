/*
 * Pulses the object's scale up by _ScaleOffset and back again, each leg 0.5 seconds, through
 * actions held on a separate helper object. Once the parent's PlayAreaManager reports
 * GetPauseStaus() false, the helper is destroyed and this object is deactivated.
 */
using UnityEngine;

public class Scaling : MonoBehaviour 
{
	public Vector2 _ScaleOffset;
	
	Vector3 mPresentScale;
	GameObject mAnimationsObj;
	bool mbActionsStopped=false;
	void Start()
	{
		mPresentScale = transform.localScale;
		ScalingAnimation();
	}

    void Update()
    {
       
        // Requires a parent carrying PlayAreaManager; the flag makes StopActions run only once.
        if (!transform.parent.GetComponent<PlayAreaManager>().GetPauseStaus())
        {
            if (!mbActionsStopped)
            {
                mbActionsStopped = true;
                StopActions();
               
            }
        }
      
    }
	
	void ScalingAnimation()
	{
		mAnimationsObj = new GameObject();
		
		CScaleTo scale = mAnimationsObj.AddComponent<CScaleTo>();
		scale.actionWith(gameObject, new Vector2(mPresentScale.x + _ScaleOffset.x, mPresentScale.y + _ScaleOffset.y), 0.5f);
		
		CScaleTo scale1 = mAnimationsObj.AddComponent<CScaleTo>();
		scale1.actionWith(gameObject, new Vector2(mPresentScale.x, mPresentScale.y), 0.5f);
		
		CSequence SeqScale = mAnimationsObj.AddComponent<CSequence>();
		SeqScale.actionWithActions(scale, scale1);
		
		CRepeat RScale = mAnimationsObj.AddComponent<CRepeat>();
		RScale.actionWithAction(SeqScale, -1);
		RScale.runAction();
		
	}

    public void StopActions()
    {
        if (mAnimationsObj)
        {
            // Destroying the helper removes every action component added to it, which ends the
            // repeat.
            Destroy(mAnimationsObj);
        }
        gameObject.SetActive(false);
    }
}
