/*
 * Detects contact with objects tagged Obstacle or Glass, both through a short forward raycast in
 * Update and through trigger entry. On a hit it plays a break sound, spawns broken glass, hides
 * and destroys the hit object, and asks GameManager whether to continue. AniamteCamera builds a
 * shake of left-right swings from action components on a temporary holder, and its final callback
 * destroys that holder.
 */
using UnityEngine;

public class Sensor : MonoBehaviour {

	private Transform mPlayer;
	private GameManager mGameManager;
	public GameObject _pBrokenGlass;
	private GameObject mAnimationsObj;
	private Vector3 Pos = new Vector3 (0.0f, 0.0f, 1.0f);
	private RaycastHit mHit;
	public bool isCollided = false;
	public float _fSpeed = 1;
	public float radius = 2.5f;
	public float power = 10f;
	// Use this for initialization
	void Start () {
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}

	public void onStart( ){
		isCollided = false;
		// Clears the collision flag and moves the object back to a fixed starting point.
		transform.position = new Vector3(0.5f, 0.5f, -10);
	}
	
	// Update is called once per frame
	void Update () {
		if (isCollided == false) {
			// The ray reaches only 0.5 units along transform.forward.
			if (Physics.Raycast(transform.position, transform.forward, out mHit, 0.5f)){
				if(mHit.collider.CompareTag("Obstacle") || mHit.collider.CompareTag("Glass"))
				{
					isCollided = true;
					mGameManager.PlayBtnSound("GlassBreak");	
					InstantiateBrokenGlass();
					// Hiding the renderer makes the object vanish immediately, since Destroy only
					// takes effect at the end of the frame.
					mHit.collider.gameObject.GetComponent<Renderer>().enabled = false;
					Destroy(mHit.collider.gameObject);
					GameOver();
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		// Unlike the raycast path, this path also ignores hits while the game is over or paused.
		if (!isCollided && !GameManager.instance.GetGameOverStatus() && !GameManager.instance.Ispaused()) {
			if (other.CompareTag ("Obstacle") || other.CompareTag ("Glass")) {
				mGameManager.PlayBtnSound ("GlassBreak");	
				InstantiateBrokenGlass ();
				other.gameObject.GetComponent<Renderer> ().enabled = false;
				Destroy (other.gameObject);
				GameOver ();
			}
		}
	}

	void GameOver(){
		isCollided = false;
		GameManager.instance.OnAskForContinue();
	}

	public void AniamteCamera(){
		mAnimationsObj = new GameObject();
		Vector3 pos = transform.position;
		CMoveTo mMoveAction = mAnimationsObj.AddComponent<CMoveTo> ();
		// Each swing moves 0.2 units right or left of the position at call time in 0.1 seconds.
		mMoveAction.actionWith (gameObject, new Vector2 (pos.x + 0.2f, pos.y), 0.1f);
		CEaseElastic action1 = mAnimationsObj.AddComponent<CEaseElastic> ();
		action1.actionWithAction (mMoveAction, EaseType.EaseOut);

		CMoveTo mMoveAction2 = mAnimationsObj.AddComponent<CMoveTo> ();
		mMoveAction2.actionWith (gameObject, new Vector2 (pos.x - 0.2f, pos.y), 0.1f);
		CEaseElastic action2 = mAnimationsObj.AddComponent<CEaseElastic> ();
		action2.actionWithAction (mMoveAction2, EaseType.EaseIn);
		CMoveTo mMoveAction3 = mAnimationsObj.AddComponent<CMoveTo> ();
		// Snaps back to the starting position in 0.001 seconds; it is used between swings and
		// again after the repeats.
		mMoveAction3.actionWith (gameObject, new Vector2 (pos.x, pos.y), 0.001f);
		CCallFuncWithObj mCallAction = mAnimationsObj.AddComponent<CCallFuncWithObj> ();
		mCallAction.actionWithCallBack (StopActions, mAnimationsObj);
		CSequence mSequence2 = mAnimationsObj.AddComponent<CSequence> ();
		mSequence2.actionWithActions (new CAction[] { action1, mMoveAction3,action2});
		CRepeat mRepeat2 = mAnimationsObj.AddComponent<CRepeat> ();
		// Three right-left swings run, then the outer sequence recentres once more and calls
		// StopActions to destroy the holder.
		mRepeat2.actionWithAction (mSequence2, 3);
		CSequence mSequence3 = mAnimationsObj.AddComponent<CSequence> ();
		mSequence3.actionWithActions (new CAction[] { mRepeat2, mMoveAction3, mCallAction});
		mSequence3.runAction ();
	}

	void StopActions(GameObject mObj){
		if (mObj) {
			Destroy(mObj);			
		}
	}

	public void InstantiateBrokenGlass(){

		// No position is passed, so both copies take the prefab's own position and rotation.
		Instantiate(_pBrokenGlass);
		Instantiate(_pBrokenGlass);

	}
}
