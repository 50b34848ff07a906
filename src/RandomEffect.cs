/*
 * Gives a spawned effect one random diagonal drift and spin direction, moves and spins it each
 * frame when enabled, and destroys it _LifeTime seconds after Start.
 */
using UnityEngine;
 
public class RandomEffect : MonoBehaviour
{
    public bool _MakeItRotating;
    public bool _MakeItMoving;
    public float _MovementSpeed = 1.0f;
    public float _RotationSpeed = 1.0f;
    public float _LifeTime = 1.0f;
 
    public float _xIncValue;
    public float _xDecValue;
 
    public float _yIncValue;
    public float _yDecValue;
 
    float mdx;
    float mdy;
 
    float mdir;
 
 
    void Start()
    {
 
        // The int overload excludes 4, so one of four diagonals is chosen; mdir is +1 when x
        // increases and -1 when it decreases, which ties the spin to the drift.
        int iRand = Random.Range(0, 4);
        switch(iRand)
        {
            case 0:
                mdx = _xIncValue;
                mdy = _yIncValue;
                mdir = 1.0f;
                break;
            case 1:
                mdx = _xIncValue;
                mdy = -_yDecValue;
        mdir = 1.0f;
                break;
            case 2:
                mdx = -_xDecValue;
                mdy = _yIncValue;
        mdir = -1.0f;
                break;
             
            case 3:
                mdx = -_xDecValue;
                mdy = -_yDecValue;
        mdir = -1.0f;
                break;
             
            default:
                mdx = _xIncValue;
                mdy = _yIncValue;
        mdir = 1.0f;
                break;
             
        }
 
        SelfDestruct();
         
    }
 
    void Update()
    {
        if(_MakeItMoving == true)
        {
            // Lerping toward a point one step (mdx, mdy) away with t = deltaTime * speed moves
            // about step * speed per second, a steady drift.
            transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x + mdx, transform.position.y + mdy, transform.position.z), Time.deltaTime * _MovementSpeed);
        }
        if (_MakeItRotating == true)
        {
            // Spins about the forward axis by a fixed amount per frame, then pins the x and y
            // rotation so only the z spin remains.
            transform.Rotate ( transform.forward * _RotationSpeed * mdir);
            transform.eulerAngles = new Vector3 (0, 180.0f, transform.eulerAngles.z);
        }
    }
 
    void SelfDestruct()
    {
        Destroy(gameObject, _LifeTime);
    }
}
