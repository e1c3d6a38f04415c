/*
 * Works out a device quality tier once, from screen size and system and graphics memory, and keeps
 * it in static fields. The CurrentQuality property runs the detection the first time it is read.
 * Low tiers also get a lower shader LOD and anti-aliasing turned off. SetBegin uses the tier to
 * mute music and sound effects once on the worst tier.
 */
using UnityEngine;

public class GlobalInf : MonoBehaviour
{
	public static int width,height;
	public static int memory;
	public static int graphicMemory;
	public static bool hasInit = false;
	public static CARCTRLTYPE carCtrlType;
	
	private static Quality currentQuality = Quality.Low;
	/// <summary>
	/// Example: an 800x480 screen with 512 MB of system memory and 256 MB of graphics memory goes
	/// to the last branch, where the sum of 768 gives Medium.
	/// </summary>
	private static void DetectQuality ()
	{
		width = Screen.width;
		height = Screen.height;
		memory = SystemInfo.systemMemorySize;
		graphicMemory = SystemInfo.graphicsMemorySize;
		hasInit = true;

		if (width < 321 && height < 241) {
			if (memory < 350 || graphicMemory < 140) {
				currentQuality = Quality.Worst;
			} else {
				currentQuality = Quality.Low;
			}
		} else if (width <= 481 && height < 321) {
			if (graphicMemory < 65) {
				currentQuality = Quality.Worst;
			} else if (memory + graphicMemory <= 512) {
				currentQuality = Quality.Low;
			} else {
				currentQuality = Quality.Medium;
			}
		} else {
			if (graphicMemory + memory <= 256) {
				currentQuality = Quality.Worst;
			} else if (graphicMemory + memory <= 512) {
				currentQuality = Quality.Low;
			} else if (graphicMemory + memory <= 1500) {
				currentQuality = Quality.Medium;
			} else {
				currentQuality = Quality.High;
			}
		}

		// Tiers above Low get shader LOD 301; the others get 201 with anti-aliasing switched off.
		if (currentQuality > Quality.Low) {
			Shader.globalMaximumLOD = 301;
		} else {
			if (QualitySettings.antiAliasing != 0) {
				QualitySettings.antiAliasing = 0;
			}
			Shader.globalMaximumLOD = 201;
		}
	}
	public static int GetEnergyFilltime(){
		int energ=PlayerPrefs.GetInt("energy");
		// Each unit of energy below 20 adds 300, so energy 17 gives 900; energy above 20 gives a
		// negative result.
		return (20-energ)*300;
	}

	public static Quality CurrentQuality
	{
		get {
			if (!hasInit) {
				DetectQuality ();
			}
			return currentQuality;
		}
	}

	public static bool ismusic = true;
	public static bool issfx = true;
	private static bool issetbegin=true;
	public static void SetBegin(){
		if(CurrentQuality==Quality.Worst){
			// The issetbegin flag limits the muting to once per run, so later changes to these
			// settings are not overwritten.
			if(issetbegin){
				PlayerPrefs.SetInt("musicstate",0);
				PlayerPrefs.SetInt("sfxstate",0);
				ismusic = false;
				issfx = false;
				issetbegin=false;
			}
		}
	}


}
