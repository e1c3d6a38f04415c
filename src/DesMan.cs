using UnityEngine;

/// <summary>
/// The person waiting at a destination.
/// </summary>
public class DesMan : MonoBehaviour
{
	public Animation anima;
	/// <summary>
	/// Set once the delivery is taken.
	/// </summary>
	public bool istaken;

	/// <summary>
	/// Takes the delivery: plays the "take" animation when there is one.
	/// </summary>
	public void getexpresslater()
	{
		istaken = true;
		if (anima != null) {
			anima.Play("take");
		}
	}
}
