using UnityEngine;

/// <summary>
/// The pool of pedestrians.
/// </summary>
public class NPCPoolController : MonoBehaviour
{
	public static NPCPoolController instance;
	/// <summary>
	/// How many pedestrians the pool keeps on the street; the guide sets it to 0.
	/// </summary>
	public int CurPhonetypeAINum = 10;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}
}
