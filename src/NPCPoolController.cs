using UnityEngine;

/// <summary>
/// The pool of pedestrians.
/// </summary>
public class NPCPoolController : MonoInstance<NPCPoolController>
{
	/// <summary>
	/// How many pedestrians the pool keeps on the street; the guide sets it to 0.
	/// </summary>
	public int CurPhonetypeAINum = 10;
}
