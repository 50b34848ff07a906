/*
 * Behaviour with no effect: its Start body is empty.
 */
using UnityEngine;

public class RayCastSelect : MonoBehaviour 
{

	void Start () 
	{
	
	}
}
