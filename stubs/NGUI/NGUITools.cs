// Stand-in for the NGUI plug-in's NGUITools, written for this project; not NGUI's code.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActiveRecursively(state);
	}
}
