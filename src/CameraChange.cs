/*
 * Switches the camera between free following, with CarCamera enabled and no parent, and a fixed
 * mount under the player car's cam1 transform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CameraChange : MonoBehaviour {

	public Transform cam;
	public CarCamera camC;
	public static CameraChange instance;

	void Awake()
	{
		if(instance == null)
			instance = this;
	}

	public void ChangePosition(bool flag)
	{
		if(flag)
		{
			// Unparent first so CarCamera moves the camera in world space.
			cam.parent = null;
			camC.enabled = true;
			PlayerCarController.instance.camset();
		}
		else
		{
			PlayerCarController.instance.cam1set();
			camC.enabled = false;
			cam.parent = PlayerCarController.instance.cam1;
			// Zeroed local pose makes the camera sit exactly at cam1.
			cam.localPosition = Vector3.zero;
			cam.localRotation = Quaternion.identity;
		}
	}
	void OnDestroy()
	{
		// Destroy the singleton
		if(instance == this) instance = null;
	}
}
