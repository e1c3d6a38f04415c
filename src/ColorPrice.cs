/*
 * Serializable cost of one car colour in coins and gems.
 */
using UnityEngine;

[System.Serializable]
public class ColorPrice {
	public int buytype;
	public int coin;
	public int gem;
}
