/*
 * Serializable pair of three-slot arrays holding car attribute data.
 */
using UnityEngine;

[System.Serializable]
public class CarAttributeData{
	public singledata[] attaingeldata=new singledata[3];
	public pricelvdata[] uppricedata=new pricelvdata[3];

}
