// Stand-in for the NGUI plug-in's UISprite, written for this project; not NGUI's code.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	public string spriteName = "";
	public float fillAmount = 1f;
	public Color color = Color.white;
	public Flip flip = Flip.Nothing;
	public int width = 100;
	public int height = 100;

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}
