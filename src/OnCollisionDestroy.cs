/*
 * Destroys its object on entering the tunnel end trigger, except after game over or while paused.
 */
using UnityEngine;
 
public class OnCollisionDestroy : MonoBehaviour
{
    void OnTriggerEnter(Collider other) 
    {
        if(!GameManager.instance.GetGameOverStatus () && !GameManager.instance.Ispaused () && other.CompareTag ("TunnelEnd"))
        {
             Destroy(gameObject);
        }
     }
}
