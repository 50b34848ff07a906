/*
 * Plays the pass-through effect when a collider tagged Obstacle enters this trigger.
 */
using UnityEngine;

public class CoinSensor : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Obstacle"))
		   {
			GameManager.instance.PlayEffectSound("PassThrough");
		}
	}
}
