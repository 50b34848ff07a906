/*
 * Scrolls its object backwards at the play area's speed while unpaused; at the tunnel end it
 * destroys itself and asks the play area to advance and spawn the next pattern.
 */
using UnityEngine;
 
public class Movement : MonoBehaviour
{
     
    float mfSpeed = 1.0f;
    bool mbSoundPlayed = false;
     
    void Start()
    {
        // Read once, so later speed increases affect only objects spawned afterwards.
        mfSpeed = PlayAreaManager.instance.GetSpeed();
         
    }
     
     
    void Update()
    {
        if(!GameManager.instance.Ispaused ())
        {
            transform.Translate(-Vector3.forward * Time.deltaTime * mfSpeed);
             
        }
    }
     
    void OnTriggerEnter(Collider other) {
        if (other.CompareTag ("TunnelEnd")) 
        {
             Destroy(gameObject);
             PlayAreaManager.instance.IncSpeedAndCreatePatern ();
        }
    }
}
