/*
 * Steers the object named Main Camera toward a point offset from its initial position by the
 * joystick, while touch is enabled and the game is unpaused. Start finds GameManager, Main Camera
 * and SingleJoystick(Clone) by name, so those objects must exist by then.
 */
using UnityEngine;
 
public class PlayerControl : MonoBehaviour
{
    public static PlayerControl instance;
     
    public float _PlayerMoveSpeed = 1.0f;
    public bool _IsTouchEnabled = true;
    public float _TouchOffset;
     
    CustomJoyStick mCustomJoystick; 
    GameManager mGameManager;
    Camera _UICamera;
     
    GameObject _Player;
     
    public Vector2 mPosition;
    Transform mPlayerTransform;
     
    public Vector3 mPlayerInitialPos = Vector3.zero;
     
    float mfWidthRatio = 1.0f;
    float mfHeightRatio = 1.0f;
    float mfOffset = 1.0f;
 
    void Start()
    {
        instance = this;
         
        mfWidthRatio = Screen.width/1024.0f;
        mfHeightRatio = Screen.height/768.0f;
         
        mfOffset = 1.8f;
         
        mGameManager = (GameManager) GameObject.Find ("GameManager").GetComponent ("GameManager");
         
        _Player = GameObject.Find ("Main Camera");
        mPlayerTransform = _Player.transform;
 
        mCustomJoystick = GameObject.Find ("SingleJoystick(Clone)").GetComponent <CustomJoyStick> (); 
         
        UpdateSensitivity();
    }
 
    void Update()
    {
        if(_IsTouchEnabled && !mGameManager.Ispaused ())
        {
             
             mPosition = mCustomJoystick.GetPosition();
              
            // The joystick output is scaled by 1.8 and added to the initial position; depth is
            // kept.
            mPosition = new Vector2 (mPosition.x * mfOffset, mPosition.y * mfOffset);
             
            // Lerp with speed times frame time covers that fraction of the remaining gap each
            // frame, so the motion slows as the target nears.
            mPlayerTransform.position = Vector3.Lerp (mPlayerTransform.position, new Vector3(mPlayerInitialPos.x + mPosition.x, mPlayerInitialPos.y + mPosition.y,mPlayerTransform.position.z), _PlayerMoveSpeed * Time.deltaTime);
         }
    }
     
    public void UpdateSensitivity()
    {
        // Maps sensitivity s to 0.5 + s * 0.45: 0 gives 0.5, 4 gives 2.3 and 10 gives 5.
        _PlayerMoveSpeed =  0.5f + (DataHandler.GetSensitivity()/10.0f * 4.5f);
    }
}
