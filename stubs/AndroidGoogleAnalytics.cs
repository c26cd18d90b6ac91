// Stand-in for the Android Google Analytics plug-in: the service can't be reached, so each hit is
// logged with what it would send.
using UnityEngine;

public class SA_Singleton<T> : SingeltonBase<T> where T : Component
{
	public static T instance { get { return Instance; } }
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public void SendView(string screen)
	{
		Debug.Log("Analytics view: " + screen);
	}

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics event: " + category + ", " + action + ", " + label);
	}
}
