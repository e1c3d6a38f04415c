/*
 * Drives a pedestrian passenger. It plays a taxi-call voice the first time the player car comes
 * within 20 units. After the passenger leaves the car, it walks away and is then deactivated. A
 * hit from the player car kills it: it swaps the animated body for a pooled ragdoll posed to
 * match, or plays a die clip. The guest is then deactivated after a delay, and its ragdoll is
 * returned to the pool. OnEnable restores the collider, gravity and the dead flag so that a pooled
 * guest can be reused.
 */
using UnityEngine;

public class GuestAnimation : MonoBehaviour {
	public Animation anima;
	public float speed=1.5f;
	public Transform ringflag;
	public GameObject ragDollObj;
	public Transform GuestPool;
	public Vector3 movementdir;
	public bool isoffcar;
	public bool isDie;
	public int ragdollnum;
	/// <summary>
	/// Static, so once any guest plays the call, none of the guests plays it again until the flag
	/// is set back to true.
	/// </summary>
	public static bool iscalltaxi=true;
	Vector3 deltaVelocity;
	Rigidbody m_rigidbody;
	Transform m_transform;
	public bool isgirl=false;
	Vector3 targetVelocity;
	void Awake () {
		m_transform = transform;
		m_rigidbody = rigidbody;
		// Until offcarset relaxes this, the guest can move only vertically.
		m_rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		
	}
	public void destroytheguest(){
		isoffcar = false;
		if(ragDollObj!=null){
			RagDollPool.instance.RecycleGuestRadoll(ragDollObj);
			ragDollObj = null;
		}
		gameObject.SetActiveRecursively(false);
	}

	
	void FixedUpdate () {
		if(iscalltaxi){
			if(Vector3.Distance(m_transform.position,PlayerCarController.instance.m_transform.position)<20){
				if(isgirl){
					MonoInstance<AudioController>.instance.play(AudioType.AI_TAXI_GIRL);
				}else{
					MonoInstance<AudioController>.instance.play(AudioType.AI_TAXI_BOY);
				}
				
				iscalltaxi=false;
			}
		}
		if(isoffcar){
			anima.Play("walk",PlayMode.StopAll);
			movementdir = m_transform.forward;
			targetVelocity = movementdir * speed;
			deltaVelocity = targetVelocity - m_rigidbody.velocity;
			// The force is the gap between the target velocity and the current velocity, times 25,
			// applied as acceleration. A standing guest first gets 1.5 × 25 = 37.5 along its
			// forward direction.
			m_rigidbody.AddForce(deltaVelocity * 25, ForceMode.Acceleration);
			m_rigidbody.angularVelocity = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Places the guest 1.5 units to the car's right, facing away from the car. It unlocks
	/// horizontal movement so that FixedUpdate can walk it away, and deactivates it after 3
	/// seconds.
	/// </summary>
	public void offcarset(){
		m_transform.position = PlayerCarController.instance.m_transform.position+PlayerCarController.instance.m_transform.right*1.5f;
		m_transform.forward=PlayerCarController.instance.m_transform.right;
		isoffcar=true;
		m_rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		m_transform.gameObject.SetActiveRecursively(true);
		ringflag.gameObject.SetActiveRecursively(false);
		Invoke("destroytheguest",3);
	}
	void OnCollisionEnter(Collision other) {
		// Only hits at a speed of 5 or more, in either direction, kill a living guest.
		if(!isDie && other.gameObject.layer == LayerMask.NameToLayer("PlayerCar") && Mathf.Abs(PlayerCarController.instance.currentSpeed) >= 5f)
		{
			isDie = true;
			OnDie();
		}
	}
	public void OnDie() {
		ringflag.gameObject.SetActiveRecursively(false);
		MonoInstance<AudioController>.instance.play (AudioType.CAR_CRASH_HUMAN);
		if (isgirl) {
			MonoInstance<AudioController>.instance.play(AudioType.CRASH_GIRL);
		}else{
			MonoInstance<AudioController>.instance.play(AudioType.CRASH_BOY);
		}
		GameController.instance.curMode.CrashPersonNum++;
		// A ragdoll is used only above the worst tier. Otherwise, or if the pool returns none, the
		// die animation plays instead.
		if (GlobalInf.CurrentQuality > Quality.Worst)
		{
			collider.enabled = false;
			m_rigidbody.useGravity = false;
			
			if (ragDollObj == null)
			{
				ragDollObj = RagDollPool.instance.GetGuestRagdoll(ragdollnum);
			}
			if (ragDollObj != null){
				ragDollObj.transform.parent = m_transform;
				ragDollObj.transform.localPosition = Vector3.zero;
				ragDollObj.transform.localRotation = Quaternion.identity;
				// Copies the current animated pose onto the ragdoll so that it starts from where
				// the body was.
				SetChildPos(anima.transform,ragDollObj.transform);
				anima.gameObject.SetActiveRecursively(false);
				ragDollObj.SetActiveRecursively(true);
			}else{
				anima.Play ("die", PlayMode.StopAll);
			}
		}
		else
		{
			anima.Play ("die", PlayMode.StopAll);
		}
		GameController.instance.curMode.timestop = true;
		Invoke("destroytheguest",2.0f);
	}
	void OnEnable() {
		collider.enabled = true;
		m_rigidbody.useGravity = true;
		isDie = false;
	}
	/// <summary>
	/// Recursively copies local position and rotation, pairing children by index. Any children of
	/// temp beyond the number in target keep their own pose.
	/// </summary>
	public void SetChildPos(Transform target,Transform temp){
		temp.localPosition = target.localPosition;
		temp.localRotation = target.localRotation;
		for(int i=0;i<temp.childCount;i++){
			if(i<target.childCount){
				SetChildPos(target.GetChild(i),temp.GetChild(i));
			}
		}
	}

	void Start () {
		isDie = false;
	}
	

	
}
