/*
 * Chase camera that trails target. Each late frame it eases its yaw toward the target's yaw and
 * its height toward the target's height plus height. It then places itself distance behind the
 * target along that eased yaw and turns to face the target. The damping fields scale how quickly
 * yaw and height catch up each second.
 */
using UnityEngine;
public class CarCamera : MonoBehaviour {
	
	// Smoothly follows a target
	
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	
	//camera
	private float currentHeight;
	private Quaternion currentRotation;
	private float currentRotationAngle;
	public static CarCamera instance;
	
	//Cached components
	private Transform m_Transform;
	private Vector3 temppos;
	
	void Awake()
	{
		instance=this;
		m_Transform=transform;
	}
	
	private float wantedRotationAngle;
	private float wantedHeight;
	void LateUpdate() {
		
		if (target!=null) {
			
			wantedRotationAngle = target.eulerAngles.y;
			wantedHeight = target.position.y + height;
			
			//get current rotationAngle
			currentRotationAngle = m_Transform.eulerAngles.y;
			currentHeight = m_Transform.position.y;
			
			
			
			
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping* Time.deltaTime);
			
			
			
			
			currentRotation = Quaternion.Euler(0, currentRotationAngle,0 );
			
			temppos=target.position;
			
			// Steps back along the eased yaw; for yaw 90 and distance 5, forward becomes (1,0,0),
			// so x drops by 5.
			temppos -= currentRotation*Vector3.forward * distance;
			
			temppos = new Vector3(temppos.x,currentHeight,temppos.z);
			
			m_Transform.position = Vector3.Lerp(m_Transform.position,temppos,Time.time);
			
			m_Transform.LookAt (target);
		}
	}
}
