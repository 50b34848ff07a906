using UnityEngine;

public class TextureAnimation : MonoBehaviour {

    public Texture2D[] _tFrames;
	
	public Texture2D _tWheelText;
	
    public float _fFrameTime;         // the amount of time that should elapse before switching a frame (lower = faster animation) 

    float mfLastFrameTime;    // the time the last frame was switch
    int miCurrentFrame;       // the current frame number of the animation
   
	void Start()
    {
        // Counting from Start means the first switch waits one full _fFrameTime.
        mfLastFrameTime = Time.time;
    }
   
 
    void Update()
    {
		// if it has been long enough, then switch to the next frame
        if ( Time.time - mfLastFrameTime >= _fFrameTime)
        {
			// increment our animation frame, go back to zero if out of bounds
			miCurrentFrame = ++miCurrentFrame % _tFrames.Length;
        	// Frame 0 is never assigned until the first interval elapses, so the material keeps
        	// its original texture for that first interval. An empty _tFrames makes the modulo
        	// divide by zero.
        	GetComponent<Renderer>().material.mainTexture = _tFrames[miCurrentFrame];
			// reset our frame time
			mfLastFrameTime = Time.time;
        }
    }
}
