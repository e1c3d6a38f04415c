// Stand-in for the NGUI plug-in's UILabel, written for this project; not NGUI's code.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
