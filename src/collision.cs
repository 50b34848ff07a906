/*
 * Prints "collision" to the console on each physics collision this object's collider receives.
 */
using UnityEngine;

public class collision : MonoBehaviour
{
	void OnCollisionEnter(Collision collision){
		print ("collision");
	}
}
