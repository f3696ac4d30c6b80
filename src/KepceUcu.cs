/*
 * Rotates this object about one local axis at 30 degrees per second while a key is held, with
 * clockwise taking priority. When no key is held and autoSpin is on, it sweeps back and forth
 * instead, and angle tracks the travel against minAngle and maxAngle.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;

public class KepceUcu : MonoBehaviour
{

    public int spinDirection = 1;

    public enum Axis
    {
        x, 
        y,
        z
    }

    public Axis MainAxis;
    public float maxAngle;
    public float minAngle;

    private float angle = 0;

    public bool autoSpin;
    /// <summary>
    /// Starts false, so an automatic sweep first turns toward minAngle.
    /// </summary>
    private bool autoSpinDirection;

    public KeyCode clockwise;
    public KeyCode counterClockwise;


    private Vector3 AxisToVector3()
    {
        switch (MainAxis)
        {
            case Axis.x:
                return Vector3.right;
            case Axis.y:
                return Vector3.up;
            case Axis.z:
                return Vector3.forward;
            default:
                return Vector3.up;
        }
    }

    private float GetAxisPos(Vector3 vec)
    {
        switch (MainAxis)
        {
            case Axis.x:
                return vec.x;
            case Axis.y:
                return vec.y;
            case Axis.z:
                return vec.z;
            default:
                return vec.y;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        bool clockwiseKey = CrossPlatformInputManager.GetKey(clockwise);
        bool counterKey = CrossPlatformInputManager.GetKey(counterClockwise);

        int inputDir = 0;

        if (clockwiseKey)
            inputDir = 1;
        else if (counterKey)
            inputDir = -1;

        if(inputDir != 0)
        {
            // Limits are checked before stepping, so angle can pass a bound by one step, and only
            // the key that pushes further is blocked.
            if(angle > maxAngle && clockwiseKey)
            {
                return;
            }
            else if (angle < minAngle && inputDir < 0)
            {
                return;
            }
            else
            {
                // With a fixedDeltaTime of 0.02, each step turns 0.6 degrees.
                float spinAngle = Time.fixedDeltaTime * 30f * inputDir;

                // spinDirection flips only the visible rotation; angle records the step before it
                // is applied, so the limits stay in input terms.
                transform.Rotate(AxisToVector3(), spinAngle * spinDirection, Space.Self);
                angle += spinAngle;
            }
        }
        else if(autoSpin)
        {
            float spinAngle = (autoSpinDirection ? 1 : -1) * Time.fixedDeltaTime * 30f;

            transform.Rotate(AxisToVector3(), spinAngle * spinDirection, Space.Self);
            angle += spinAngle;

            // The sweep reverses only after angle has crossed a bound.
            if(angle < minAngle)
            {
                autoSpinDirection = true;
            }
            else if(angle > maxAngle)
            {
                autoSpinDirection = false;
            }
        }
    }
}
