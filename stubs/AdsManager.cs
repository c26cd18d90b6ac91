// Stand-in for the ad service: it is not rebuilt, a full-screen ad is only logged as asked for.
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager>
{
	public void ShowFullScreenAd()
	{
		Debug.Log("Ads: full-screen ad asked for");
	}
}
