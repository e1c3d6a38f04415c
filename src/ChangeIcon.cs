using UnityEngine;

/// <summary>
/// #### ChangeIcon SCRIPT ####
/// Allows you to change your icon (Free/Delivery/Quest)
/// </summary>
public class ChangeIcon : MonoBehaviour {
	
	
	
	void Start () {
		// Tests run in order on the object name; no match leaves the sprite unchanged.
		if(name.Contains("Quest"))
			GetComponent<UISprite>().spriteName = "quest_bus";
		else if(name.Contains("uberbtn"))
			GetComponent<UISprite>().spriteName = "free_bus";
		else if(name.Contains("taxibtn"))
			GetComponent<UISprite>().spriteName = "taxi_bus";
	}
	
	
	void Update () {
		
	}
}
