/*
 * At start, gives each child a random tilt, spin, colour and forward speed, then destroys the
 * whole group after 0.4 seconds.
 */
using UnityEngine;

public class Force : MonoBehaviour {

	public float _Velocitymin=1.0f;
	public float _VelocityMax=10.0f;
	void Start () {
	
		for(int i=0;i<transform.childCount;i++)
		{
			// The angle bounds are ints, so tilt is a whole number from -15 to 14 and spin from 0
			// to 359.
			transform.GetChild(i).transform.eulerAngles=new Vector3(Random.Range(-15,15),Random.Range(-15,15),Random.Range(0,360));
			transform.GetChild(i).transform.GetComponent<Renderer>().material.color=RandomColorChange.instance.GetColor();
			transform.GetChild(i).GetComponent<Rigidbody>().velocity=Vector3.forward*Random.Range(_Velocitymin,_VelocityMax);
		}
		Destroy(transform.gameObject,0.4f);
	}
}
