/*
 * Spins this tunnel about its forward axis while the game is unpaused. It starts from a random
 * quarter turn, and that quarter also fixes the spin direction. mfSpeed stays 0, so there is no
 * rotation, until ChangeTunnelTex sets it from the play speed; ChangeTunnelTex also picks the
 * texture by game mode.
 */
using UnityEngine;

public class tunnel : MonoBehaviour {
	private float mfSpeed;
	public Texture[] _TunnelTex;
	public float _RotationSpeed;
	public float _StartAngle;
	public float _RotationAngle;
	private float mAngle;
	
	private float mtime;
	private int mdir;

	private int miStartQuarter;

	private bool mbEnable = false;

	void OnGUI ()
	{ 
	}

	// Use this for initialization
	void Start () {
		mAngle = 0;
		miStartQuarter = Random.Range (0, 4);
		// Random.Range with int bounds excludes 4. Quarters 0 and 3 spin one way, and quarters 1
		// and 2 spin the other.
		switch (miStartQuarter) {
		case 0:_StartAngle = 0;mdir = 1;break;
		case 1:_StartAngle = 90;mdir = -1;break;
		case 2:_StartAngle = 180;mdir = -1;break;
		case 3:_StartAngle = 270;mdir = 1;break;
		}

		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, _StartAngle);
		mtime = _RotationAngle / _RotationSpeed;
	}

	// Update is called once per frame
	void Update () {
		if (!GameManager.instance.Ispaused()) {
						// The rate is _RotationSpeed times speed/8: with _RotationSpeed 10 and
						// play speed 16, the tunnel turns 20 degrees a second.
						transform.Rotate (transform.forward * _RotationSpeed * Time.deltaTime * mfSpeed * mdir);
				}
	}

	
	public void ChangeTunnelTex() {	
		if(PlayAreaManager.instance != null){
			mfSpeed = (PlayAreaManager.instance.GetSpeed ()/8);
		}

		// Cash play always uses the first texture, normal mode picks any index from 0 to Length-1,
		// and other modes keep the current texture.
		if (GameManager.instance.GameMode == _GameMode.cashplay) {
			transform.GetComponent<Renderer>().material.mainTexture = _TunnelTex [0];
		}else if(GameManager.instance.GameMode == _GameMode.normal) {
			transform.GetComponent<Renderer>().material.mainTexture = _TunnelTex [Random.Range (0, _TunnelTex.Length)];
		}
	}

}
