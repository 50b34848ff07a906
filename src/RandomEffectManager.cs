/*
 * Fills the screen with background particles: a fifth of _MaxParticles at once, then one more
 * every _Delay seconds, each at a random point at depth -5 inside a box sized from the screen.
 */
using UnityEngine;
 
public class RandomEffectManager : MonoBehaviour
{
 
    public int _MaxParticles;
     
    public float _Delay;
     
     private float mfCounter;
     
     private int miParticleCount;
     
     public GameObject _pParticle;
     
    private float mfScreenWidth;
    private float mfScreenHeight;
 
    void Start()
    {
        // Half extents are screen pixels divided by 200, so 1024x768 gives ±5.12 by ±3.84.
        mfScreenWidth = Screen.width / 200.0f;
        mfScreenHeight = Screen.height / 200.0f;
         
        // Integer division: 12 gives 2, and fewer than 5 gives none.
        for(int i = 0; i < _MaxParticles / 5; i++)
        {
            GameObject _pTempParticle = Instantiate (_pParticle) as GameObject;
            _pTempParticle.transform.position = new Vector3 (Random.Range (mfScreenWidth, -mfScreenWidth), Random.Range (mfScreenHeight, -mfScreenHeight), -5.0f);
            _pTempParticle.transform.localScale = new Vector3 (Random.Range (0.01f, 0.05f), Random.Range (0.01f, 0.05f), 1.0f);
        }       
    }
     
    void Update()
    {
         if(miParticleCount <= _MaxParticles)
         {
              mfCounter += Time.deltaTime;
         
              if(mfCounter >= _Delay)
              {
                   mfCounter = 0.0f;
             
                   GameObject _pTempParticle = Instantiate (_pParticle) as GameObject;
            _pTempParticle.transform.position = new Vector3 (Random.Range (mfScreenWidth, -mfScreenWidth), Random.Range (mfScreenHeight, -mfScreenHeight), -5.0f);
            // Later particles get one uniform scale, while the initial ones scale x and y
            // independently.
            float scale = Random.Range (0.01f, 0.05f);
            _pTempParticle.transform.localScale = new Vector3 (scale, scale, 1.0f);
              }
         }
    }
}
