/*
 * Serializable unlock level and coin or gem cost of one car.
 */
using UnityEngine;

[System.Serializable]
public class CarPrice{
	public int unlocklevel;
	public int buytype;  //0.money  1.gem
	public int coin;
	public int gem;
}
