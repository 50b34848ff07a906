/*
 * Moves its object in the screen plane from device tilt or from the keyboard axes, scaled by speed
 * and frame time and clamped to a box that grows with the screen's ratio to 1024x768.
 */
using UnityEngine;
 
public class Player : MonoBehaviour
{
    public float speed;
    
    float mfWidthRatio = 1.0f;
    float mfHeightRatio = 1.0f;
     
    void Start()
    {
        mfWidthRatio = Screen.width/1024.0f;
        mfHeightRatio = Screen.height/768.0f;
         
    }
   
   void Accelaration()
   {
      Vector3 dir = Vector3.zero;
      
      // Forward tilt sets vertical motion: z in (-0.6, 0] gives 1 + z (z = -0.3 gives 0.7), z at
      // or below -0.6 moves down by z, and positive z gives full upward speed.
      if(Input.acceleration.z > -0.6f && Input.acceleration.z <= 0.0f)
      {
         dir.y = 1.0f + Input.acceleration.z;
      }
      else if(Input.acceleration.z <= -0.6f)
      {
         dir.y = Input.acceleration.z;
      }
      else if(Input.acceleration.z > 0.0f)
      {
         dir.y = 1.0f;
      }
      
      
      
      // Sideways tilt is tripled, then the vector is capped at length 1.
      dir.x = 3.0f * Input.acceleration.x;
      
      if(dir.sqrMagnitude > 1.0f)
         dir.Normalize();
      
      dir *= Time.deltaTime;

      transform.Translate(dir * speed);

      transform.position = new Vector3(Mathf.Clamp(transform.position.x,-1.0f * mfWidthRatio, 1.0f * mfWidthRatio), Mathf.Clamp(transform.position.y,-1.0f *mfHeightRatio, 1.0f * mfHeightRatio), transform.position.z);
   }
   
   void KeyBoardControls()
   {
      Vector3 dir = Vector3.zero;
      
      dir.x = Input.GetAxis("Horizontal");
      dir.y = Input.GetAxis("Vertical");
      
      if(dir.sqrMagnitude > 1.0f)
         dir.Normalize();
      
      dir *= Time.deltaTime;

      // Keyboard motion is a tenth of the tilt speed and is clamped to a box twice the size of the
      // tilt box.
      transform.Translate(dir * speed/10.0f);
      transform.position = new Vector3(Mathf.Clamp(transform.position.x, -2.0f * mfWidthRatio, 2.0f * mfWidthRatio), Mathf.Clamp(transform.position.y, -2.0f * mfHeightRatio, 2.0f * mfHeightRatio), transform.position.z);
   }
   
}
