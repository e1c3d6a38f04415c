using UnityEngine;

/// <summary>
/// The first ride's tutorial texts and the hints the guide shows when the player takes long.
/// </summary>
public class FirstUIcontroller : MonoInstance<FirstUIcontroller>
{
	/// <summary>
	/// The tutorial texts in order; the first shows at the start.
	/// </summary>
	public string[] steps;
	public UILabel steplabel;
	public int curstep;
	public GameObject hintpanel;
	public UILabel hintlabel;
	/// <summary>
	/// Seconds a hint stays on screen.
	/// </summary>
	public float hintshowtime = 3f;
	private float hinttime;

	void Start()
	{
		curstep = 0;
		ShowStep();
		if (hintpanel != null) {
			hintpanel.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Goes on to the next tutorial text; past the last one the text is hidden. btn is the button
	/// clicked, or null.
	/// </summary>
	public void NextStep(GameObject btn)
	{
		curstep++;
		ShowStep();
	}

	void ShowStep()
	{
		if (steplabel == null) {
			return;
		}
		if (steps != null && curstep < steps.Length) {
			steplabel.text = steps[curstep];
			steplabel.enabled = true;
		} else {
			steplabel.text = "";
			steplabel.enabled = false;
		}
	}

	/// <summary>
	/// Shows the hint for hintshowtime seconds; a new hint restarts the time.
	/// </summary>
	public void taskhintappear(string hint)
	{
		if (hintlabel != null) {
			hintlabel.text = hint;
		}
		if (hintpanel != null) {
			hintpanel.SetActiveRecursively(true);
		}
		hinttime = hintshowtime;
	}

	void Update()
	{
		if (hinttime > 0) {
			hinttime -= Time.deltaTime;
			if (hinttime <= 0 && hintpanel != null) {
				hintpanel.SetActiveRecursively(false);
			}
		}
	}
}
