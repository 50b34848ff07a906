/*
 * Declares a GUIText target, an accumulator, a frame counter, remaining time and a 0.5-second
 * update interval for a frames-per-second readout.
 */
using UnityEngine;

public class fps : MonoBehaviour {
	public GUIText fpsText;
	private float accum = 0.0f; 
	private int frames = 0;
	private float timeleft;
	public float updateInterval= 0.5f;
}
