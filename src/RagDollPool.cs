using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guests' ragdolls, one per guest model, kept hidden under the pool until a guest dies.
/// </summary>
public class RagDollPool : MonoInstance<RagDollPool>
{
	/// <summary>
	/// The ragdoll of each guest model, indexed by GuestAnimation.ragdollnum.
	/// </summary>
	public GameObject[] guestRagdolls;
	private List<GameObject> handedout = new List<GameObject>();

	protected override void Awake()
	{
		base.Awake();
		if (guestRagdolls != null) {
			for (int i = 0; i < guestRagdolls.Length; i++) {
				if (guestRagdolls[i] != null) {
					guestRagdolls[i].transform.parent = transform;
					guestRagdolls[i].SetActiveRecursively(false);
				}
			}
		}
	}

	/// <summary>
	/// The ragdoll for model n when it is free (hidden and not handed out), else null.
	/// </summary>
	public GameObject GetGuestRagdoll(int n)
	{
		if (guestRagdolls == null || n < 0 || n >= guestRagdolls.Length) {
			return null;
		}
		GameObject obj = guestRagdolls[n];
		if (obj == null || obj.activeSelf || handedout.Contains(obj)) {
			return null;
		}
		handedout.Add(obj);
		return obj;
	}

	/// <summary>
	/// Takes a ragdoll back: under the pool again and hidden.
	/// </summary>
	public void RecycleGuestRadoll(GameObject obj)
	{
		if (obj == null) {
			return;
		}
		handedout.Remove(obj);
		obj.transform.parent = transform;
		obj.SetActiveRecursively(false);
	}
}
