// Stand-in for the NGUI plug-in's UISlider, written for this project; not NGUI's code.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}
