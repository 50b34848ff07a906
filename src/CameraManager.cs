using UnityEngine;

public class CameraManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Orthographic size Calculation
		transform.GetComponent<Camera>().orthographicSize = Screen.height/200.0f;
		
	}
}
