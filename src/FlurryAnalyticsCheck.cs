/*
 * Holds two static hooks that branch on the runtime platform; on every platform, iOS included, the
 * shown branches contain no statements, so both calls return without effect.
 */
using UnityEngine;

public class FlurryAnalyticsCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void StartFlurry(string EventsName)
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
			}
		}
	}

	public static void EndSessionFlurry()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
			}
		}
	}
}
