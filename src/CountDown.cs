/*
 * Shows a countdown in a GUIText. StartCountDown arms it, and Update then steps backwards through
 * _StringToShow once per interval until it hands control to PlayAreaManager through
 * OnCountDownFinished. The interval comes from the current play speed. Delay is a separate
 * coroutine that writes fixed labels and resumes play through OnResume.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

	private GameManager mGameManager;
	private GUIText _CountText;
	public string[] _StringToShow;
	private int miCount = 4;
	private float mfCount;
	private float mfTime;
	private bool stopCountDown = true;
	private bool mbOneTime;
	private bool mbPauseCountDown;

	private GameObject UICamera; 
	// Use this for initialization
	void Start () {
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		UICamera = GameObject.Find ("UICamera");
		if (transform.GetComponent<GUIText> () != null) {
						_CountText = transform.GetComponent<GUIText> ();
				}
		_CountText.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!stopCountDown && !mbPauseCountDown) {
			

						mfCount += Time.deltaTime; 
			if (mfCount >= mfTime && miCount >= 0) {
				
				mfCount = 0;
				miCount--;
				// Indices run 3, 2, 1, 0 here after StartCountDown has shown index 4, so
				// _StringToShow needs at least five entries. The tick after index 0 sees miCount
				// below zero and finishes.
				_CountText.text = _StringToShow [miCount + 1];

			} else if (miCount < 0) {
				_CountText.text = string.Empty;
				miCount = 0;
				
				CountDownFinished();

			}
		} else {
			// While stopped or paused, the label is cleared on every frame.
			_CountText.text = string.Empty;
		}
	}

	IEnumerator Delay () {

		float time = (PlayAreaManager.instance.GetSpeed()/8);

		_CountText.text = "3";
		stopCountDown = true;
		// Each wait of 1/time matches mfTime. At speed 8 each number lasts one second and Go!
		// lasts half a second.
		yield return new WaitForSeconds(1/time);
		_CountText.text = "2";
		yield return new WaitForSeconds(1/time);
		_CountText.text = "1";
		yield return new WaitForSeconds(1/time);
		_CountText.text = "Go!";	
		yield return new WaitForSeconds (0.5f/time);
		_CountText.text = string.Empty;	
		PlayAreaManager.instance.OnResume ();
		StopCoroutine ("Delay");
	}

	public void StartCountDown(){
		mbPauseCountDown = false;
		// At speed 16 this gives 1/(16/8) = 0.5 seconds per step.
		mfTime = (1 / (PlayAreaManager.instance.GetSpeed()/8));

		stopCountDown = false;
		miCount = 4;
		miCount--;
		_CountText.text = _StringToShow [miCount + 1];
	}

	private void CountDownFinished(){
		// Stopping first sends later frames to the clearing branch instead of the finished branch
		// again.
		stopCountDown = true;
		PlayAreaManager.instance.OnCountDownFinished ();
	}

	public void PauseCountDown(){
		mbPauseCountDown = true;
	}

	public void ResumeCountDown(){
		mbPauseCountDown = false;
	}
}
