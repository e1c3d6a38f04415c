using UnityEngine;

/// <summary>
/// The pool of traffic cars.
/// </summary>
public class AICarPoolController : MonoInstance<AICarPoolController>
{
	/// <summary>
	/// How many traffic cars the pool keeps on the road; the guide sets it to 0.
	/// </summary>
	public int CurPhonetypeAIcarNum = 10;
}
