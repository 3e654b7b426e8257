/*
 * Moves this object forward at a constant speed every LateUpdate. It turns the object about the
 * world up axis by a horizontal turn rate, and pitches the child `craft` by a vertical turn rate.
 * The arrow keys speed those rates up within clamps, and Left/Right also roll the craft about its
 * forward axis. When a key pair is released, its rate decays toward zero, and a released
 * horizontal pair also rolls the craft back toward level. Rotation uses the rates left from the
 * previous frame, so input changes take effect one frame later.
 */
using UnityEngine;

public class FlyMoveControl : MonoBehaviour {

    public float moveSpeed = 5;
    public float horizontalRotateMax = 15;
    public float verticalRotateMax = 3;
    public float pilotDegree = 30;

    public float accHorizontal = 5;
    public float accVertical = 5;
    public float speedPilot = 5;

    /// <summary>
    /// Each attenuation scales the decay against its acceleration: with accHorizontal 5 and
    /// attenHorizontal 0.5, an idle turn rate drops by 2.5 per second.
    /// </summary>
    [Range(0, 1)]
    public float attenHorizontal = 0.5f;
    [Range(0, 1)]
    public float attenVertical = 0.5f;
    [Range(0, 1)]
    public float attenPilot = 0.5f;

    private float curHorizonRotateSpeed;
    private float curVerticalRotateSpeed;

    public Transform craft;

    void Start()
    {

    }

    /// <summary>
    /// `craft` must be assigned before this runs. Holding both keys of a pair adds and subtracts
    /// the same step, so the rate stays put apart from clamping.
    /// </summary>
    void LateUpdate()
    {
        //前进
        transform.position += transform.forward * moveSpeed * Time.deltaTime;
        //水平旋转
        transform.Rotate(Vector3.up, curHorizonRotateSpeed * Time.deltaTime);
        //垂直旋转
        craft.transform.Rotate(Vector3.right, curVerticalRotateSpeed * Time.deltaTime);

        bool isHorizontalButtonUp = true;
        bool isVerticalButtonUp = true;

        if (Input.GetKey(KeyCode.UpArrow))
        {
            isVerticalButtonUp = false;
            // Up lowers the vertical rate and Down raises it, each clamped to ±verticalRotateMax.
            curVerticalRotateSpeed = Mathf.Clamp(curVerticalRotateSpeed - accVertical * Time.deltaTime, -verticalRotateMax, verticalRotateMax);
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            isVerticalButtonUp = false;
            curVerticalRotateSpeed = Mathf.Clamp(curVerticalRotateSpeed + accVertical * Time.deltaTime, -verticalRotateMax, verticalRotateMax);
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            isHorizontalButtonUp = false;
            curHorizonRotateSpeed = Mathf.Clamp(curHorizonRotateSpeed - accHorizontal * Time.deltaTime, -horizontalRotateMax, horizontalRotateMax);
            craft.transform.Rotate(Vector3.forward, -speedPilot * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            isHorizontalButtonUp = false;
            curHorizonRotateSpeed = Mathf.Clamp(curHorizonRotateSpeed + accHorizontal * Time.deltaTime, -horizontalRotateMax, horizontalRotateMax);
            craft.transform.Rotate(Vector3.forward, speedPilot * Time.deltaTime);
        }

        // Decay runs only when neither Left nor Right is held, so a held key keeps both the turn
        // rate and the roll.
        if (isHorizontalButtonUp)
        {
            curHorizonRotateSpeed = Mathf.MoveTowards(curHorizonRotateSpeed, 0, accHorizontal * attenHorizontal * Time.deltaTime);

            // MoveTowardsAngle takes the shortest way round, so a roll of 350 moves up through 360
            // to 0 rather than back through 180.
            float z = Mathf.MoveTowardsAngle(craft.transform.localEulerAngles.z, 0, speedPilot * Time.deltaTime * attenPilot);
            craft.transform.localEulerAngles = new Vector3(craft.transform.localEulerAngles.x, craft.transform.localEulerAngles.y, z);
        }
        if (isVerticalButtonUp)
        {
            curVerticalRotateSpeed = Mathf.MoveTowards(curVerticalRotateSpeed, 0, accVertical * attenVertical * Time.deltaTime);
        }
    }
}
