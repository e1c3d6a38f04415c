using UnityEngine;

/// <summary>
/// #### Camera Touch Orbit SCRIPT ####
/// - Touch Only X ( Left - Right)
/// - Can reset back to the original rotation
/// - Use it as CarGame Camera Rotating
/// </summary>
public class CameraTouchOrbit : MonoBehaviour
{
	//Clamping
	public float xMinLimit=0;
	/// <summary>
	/// With both limits left at 0 the drag angle always clamps to 0, so the view cannot turn.
	/// </summary>
	public float xMaxLimit=0;
	//Touch Delta Position
	private Vector2 touchDeltaPosition;
	//Private
	private float x = 0.0f;
	private float y = 0.0f;
	/// <summary>
	/// Degrees of turn per pixel of drag.
	/// </summary>
	private float ratio = 0.5f;
	public bool istrue;
	public bool isfirst;

	public static CameraTouchOrbit instance;
	void Awake()
	{
		if(instance == null)
			instance = this;
	}
	// Clamp Angle
	private static float ClampAngle(float angle, float min, float max)
	{
		//Clamping Angle
		if (angle < -360.0f)
		{
			angle += 360.0f;
		}
		
		//Clamping Angle
		if (angle > 360.0f)
		{
			angle -= 360.0f;
		}
		
		// Shifts by one turn at most before clamping, e.g. 370 becomes 10, then limited to [min,
		// max].
		return Mathf.Clamp(angle, min, max);
	}
	
	//Touching
	void LateUpdate()
	{
		// Rotation only eases toward the target on Moved frames, so it stops short when the finger
		// lifts.
		if(istrue)
		{
			//Touching
			if (Input.touchCount == 1)
			{
				//Moving Touch
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					
					//Saving Touch Position
					touchDeltaPosition = Input.GetTouch(0).deltaPosition;
					
					//Calculating Position
					x += touchDeltaPosition.x * ratio;
					y -= touchDeltaPosition.y * ratio;
					
					//Clamping Angle for Left-Right Drag
					x = ClampAngle(x, xMinLimit, xMaxLimit);
					
					//Setting the Camera rotation
					Quaternion rotation = Quaternion.Euler(0, -x, 0);
					
					//Changing Rotation
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 3f);
					
					
				}
				
			}
			
		}
	}
	
	//Reset Position
	public void reset()
	{
		transform.rotation = Quaternion.Euler(0, 0, 0);
		x = transform.eulerAngles.y;
		y = transform.eulerAngles.x;
	}

	void Start()
	{
		reset();
	}
	void  Update (){

		// One-shot trigger that resets rotation, enables dragging, then clears itself.
		if(isfirst)
		{reset();
			istrue=true;
			isfirst=false;
		}
	}
}
