// Stand-in for the RiseSdk ad plug-in's RiseSdk class, written for this project; not the SDK's code.
// An ad shown plays through at once; every call is printed to Host.Out as "[ad] ...".
using UnityEngine;

public class RiseSdk
{
	public enum AdEventType { Rewarded, NoAds }

	public static RiseSdk Instance { get; } = new RiseSdk();

	public void ShowAd(string tag)
	{
		Host.Out.WriteLine("[ad] show ad " + tag);
	}

	public void ShowMore()
	{
		Host.Out.WriteLine("[ad] show more games");
	}

	public void OnExit()
	{
		Host.Out.WriteLine("[ad] exit");
	}

	public void ShowRewardAd(int id)
	{
		Host.Out.WriteLine("[ad] reward ad " + id + " played");
		RiseSdkListener.Raise(AdEventType.Rewarded, id, "reward");
	}
}
