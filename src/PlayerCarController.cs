using UnityEngine;

/// <summary>
/// The player's car as the game scene sees it: its speed, brake, camera mounts and start place.
/// The driving itself moves the transform and sets currentSpeed.
/// </summary>
public class PlayerCarController : MonoInstance<PlayerCarController>
{
	[HideInInspector]
	public Transform m_transform;
	/// <summary>
	/// Mount of the in-car camera.
	/// </summary>
	public Transform cam1;
	/// <summary>
	/// The outside body, hidden while the camera is in the car.
	/// </summary>
	public GameObject carbody;
	/// <summary>
	/// The body paint; GameController gives it the colour chosen in the menu.
	/// </summary>
	public Material carMaterial;
	public float currentSpeed;
	/// <summary>
	/// While set the car is held: its speed stays 0.
	/// </summary>
	public bool isbrake;
	public bool isincar;
	private Vector3 startpos;
	private Quaternion startrot;

	protected override void Awake()
	{
		base.Awake();
		m_transform = transform;
		startpos = m_transform.position;
		startrot = m_transform.rotation;
	}

	void Update()
	{
		if (isbrake) {
			currentSpeed = 0;
			if (rigidbody != null) {
				rigidbody.velocity = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// The outside (follow camera) view: the body shows.
	/// </summary>
	public void camset()
	{
		isincar = false;
		if (carbody != null) {
			carbody.SetActiveRecursively(true);
		}
	}

	/// <summary>
	/// The in-car view: the body is hidden so it does not block the camera.
	/// </summary>
	public void cam1set()
	{
		isincar = true;
		if (carbody != null) {
			carbody.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Back to where the car stood when the scene started, standing still.
	/// </summary>
	public void resetPos()
	{
		m_transform.position = startpos;
		m_transform.rotation = startrot;
		currentSpeed = 0;
		if (rigidbody != null) {
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
