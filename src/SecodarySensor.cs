using UnityEngine;

/// <summary>
/// Each frame casts a short forward ray from just behind the object. When it hits an Obstacle or
/// Glass while the game is neither paused nor over, it removes the hit object and either ends the
/// game (cashplay) or asks to continue (normal).
/// </summary>
public class SecodarySensor : MonoBehaviour {
	Ray mray;
	RaycastHit mhit;
	GameManager mGameManager;
	Vector3 RayPos;
	int miDist;

	void Start () 
	{
		RayPos = new Vector3 (transform.position.x,transform.position.y,transform.position.z-0.1f);
	}	

	void Update()
	{
		// The ray starts 0.14 behind the object and is 0.2 long, so it reaches 0.06 in front.
		if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y,transform.position.z-0.14f),Vector3.forward,out mhit,0.2f) && !GameManager.instance.Ispaused ())
		{
			if((mhit.collider.CompareTag("Obstacle") || mhit.collider.CompareTag("Glass")))
			{
				if (!GameManager.instance.GetGameOverStatus () && !GameManager.instance.Ispaused ()) {
					Debug.Log("from Collision Ray : "+mhit.collider.name);
					// The renderer is hidden at once because Destroy takes effect only at the end
					// of the frame.
					mhit.collider.gameObject.GetComponent<Renderer>().enabled=false;
					Destroy(mhit.collider.gameObject);

					// The distance is read before GameOver or OnAskForContinue changes the
					// play-area state.
					switch(GameManager.instance.GameMode)
					{
					case _GameMode.cashplay:
						miDist=PlayAreaManager. instance.GetDistanceCrossed();
						GameManager.instance.GameOver();
						break;
					case _GameMode.normal:
						miDist=PlayAreaManager. instance.GetDistanceCrossed();
						GameManager.instance.OnAskForContinue();
						break;
					}
				}
			}
		}
	}
}
