using UnityEngine;

/// <summary>
/// #### ChangeName SCRIPT ####
/// Allows you to change your name (Free/Delivery/Quest)
/// </summary>
public class ChangeName : MonoBehaviour
{

	public string curName;

	void Start ()
	{
		// Exact, case-sensitive match; any other value, including empty, shows DELIVERY MODE.
		if (curName.Equals ("Taxi Driver"))
			GetComponent<UILabel> ().text = "Bus Driver";
		else if (curName.Equals ("Call A Taxi"))
			GetComponent<UILabel> ().text = "Call A Bus";
		else
			GetComponent<UILabel> ().text = "DELIVERY MODE";
	}


	void Update ()
	{
		
	}
}
