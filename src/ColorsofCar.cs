/*
 * Serializable car colour list with its ColorPrice entries.
 */
using UnityEngine;

[System.Serializable]
public class ColorsofCar{
	public Color[] carcolors;
	public ColorPrice[] colorprice;
}
