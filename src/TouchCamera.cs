using UnityEngine;

/// <summary>
/// The garage camera. While unlocked, a one-finger drag turns it round the show car; when the
/// finger stops, the turn glides on a little and eases to a stop. Locked, it holds where it is.
/// With a target the camera is placed at distance from it (and height above it), facing it;
/// without one the object is the pivot itself and only turns.
/// </summary>
public class TouchCamera : MonoBehaviour
{
    public bool lockCamera = true;
    /// <summary>
    /// The angle round the car, in degrees.
    /// </summary>
    public float rotationX;
    /// <summary>
    /// Where the glide after a drag ends.
    /// </summary>
    public float lerpRotationX;
    /// <summary>
    /// How far the glide has come, 0 to 1.
    /// </summary>
    public float lerpPercent;
    /// <summary>
    /// The last drag step in degrees.
    /// </summary>
    public float speedx;

    /// <summary>
    /// Degrees per pixel of drag.
    /// </summary>
    public float ratio = 0.3f;
    /// <summary>
    /// The glide: this many drag steps more after the finger stops.
    /// </summary>
    public float glide = 5f;
    /// <summary>
    /// The glide is over in 1 / easespeed seconds.
    /// </summary>
    public float easespeed = 2f;

    public Transform target;
    public float distance = 6f;
    public float height = 1.5f;

    void Start()
    {
        rotationX = transform.eulerAngles.y;
        lerpRotationX = rotationX;
        lerpPercent = 1;
        speedx = 0;
        Place();
    }

    void Update()
    {
        if (lockCamera)
        {
            return;
        }
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            speedx = Input.GetTouch(0).deltaPosition.x * ratio;
            rotationX += speedx;
            lerpRotationX = rotationX + speedx * glide;
            lerpPercent = 0;
        }
        else if (lerpPercent < 1)
        {
            lerpPercent = Mathf.Clamp(lerpPercent + Time.deltaTime * easespeed, 0, 1);
            rotationX = Mathf.Lerp(rotationX, lerpRotationX, lerpPercent);
            if (lerpPercent >= 1)
            {
                rotationX = lerpRotationX;
                speedx = 0;
            }
        }
        Place();
    }

    void Place()
    {
        transform.rotation = Quaternion.Euler(0, rotationX, 0);
        if (target != null)
        {
            // Behind the car as seen along rotationX, so the camera faces it.
            transform.position = target.position + transform.rotation * new Vector3(0, height, -distance);
        }
    }
}
