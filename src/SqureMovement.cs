/*
 * Moves the object around a rectangle whose corner is its start position, repeating, using move
 * actions held on a helper object. When the parent's PlayAreaManager reports GetPauseStaus()
 * false, the helper is destroyed and the object is deactivated, once.
 */
using UnityEngine;

public class SqureMovement : MonoBehaviour
{
    GameObject mAnimationsObj;
    public Vector2 _PosOffset;
    Vector3 mPresentPos;
    bool mbActionsStopped = false;
    public float _Speed = 0.5f;
    void Start()
    {
        mPresentPos = transform.position;
        MovingAnimation();
    }

    void Update()
    {

        // Requires a parent that has a PlayAreaManager component.
        if (!transform.parent.GetComponent<PlayAreaManager>().GetPauseStaus())
        {
            if (!mbActionsStopped)
            {
                mbActionsStopped = true;
                StopActions();

            }
        }

    }

    void MovingAnimation()
    {
        mAnimationsObj = new GameObject();

        CMoveTo postion1 = mAnimationsObj.AddComponent<CMoveTo>();
        // The legs go left, up, right and down: start (2,3) with offset (1,0.5) visits (1,3),
        // (1,3.5), (2,3.5) and then (2,3). Each leg gets _Speed in the argument slot where
        // ScoreText passes a duration.
        postion1.actionWith(gameObject, new Vector2(mPresentPos.x - _PosOffset.x, mPresentPos.y), _Speed);

        CMoveTo postion2 = mAnimationsObj.AddComponent<CMoveTo>();
        postion2.actionWith(gameObject, new Vector2(mPresentPos.x - _PosOffset.x, mPresentPos.y + _PosOffset.y), _Speed);

        CMoveTo postion3 = mAnimationsObj.AddComponent<CMoveTo>();
        postion3.actionWith(gameObject, new Vector2(mPresentPos.x, mPresentPos.y + _PosOffset.y), _Speed);

        CMoveTo postion4 = mAnimationsObj.AddComponent<CMoveTo>();
        postion4.actionWith(gameObject, new Vector2(mPresentPos.x, mPresentPos.y), _Speed);





        CSequence SeqPostion = mAnimationsObj.AddComponent<CSequence>();
        SeqPostion.actionWithActions(postion1, postion2, postion3, postion4);

        CRepeat RScale = mAnimationsObj.AddComponent<CRepeat>();
        RScale.actionWithAction(SeqPostion, -1);
        RScale.runAction();

    }

    public void StopActions()
    {
        if (mAnimationsObj)
        {
            Destroy(mAnimationsObj);
        }
        gameObject.SetActive(false);
    }
}
