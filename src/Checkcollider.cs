/*
 * Latch that sets isEnter once when a Player-tagged collider stays inside nearly stopped; leaving
 * re-arms it.
 */
using UnityEngine;

public class Checkcollider : MonoBehaviour {
	public bool isEnter;
	public bool firstFlag;
	void Awake()
	{
		firstFlag=true;
	}
	void OnTriggerExit(Collider other)
	{
		if(other.transform.CompareTag("Player")){
			isEnter=false;
			firstFlag=true;
		}
	}
	void OnTriggerStay(Collider other)
	{
		// firstFlag keeps every later stay frame from re-latching.
		if(other.transform.CompareTag("Player")&&firstFlag&&Mathf.Abs(PlayerCarController.instance.currentSpeed)<1){
			isEnter=true;
			firstFlag=false;
		}
	}
}
