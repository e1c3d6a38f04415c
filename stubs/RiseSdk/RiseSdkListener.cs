// Stand-in for the RiseSdk ad plug-in's RiseSdkListener, written for this project; not the SDK's code.
using System;

public static class RiseSdkListener
{
	public static event Action<RiseSdk.AdEventType, int, string> OnRewardAdEvent;

	internal static void Raise(RiseSdk.AdEventType result, int id, string tag)
	{
		OnRewardAdEvent?.Invoke(result, id, tag);
	}
}
