// Stand-in for the ad service (not rebuilt): no ad is ever shown or available here, so each call
// only logs that an ad would be shown, and a rewarded video grants nothing.
using UnityEngine;

public class AdsController
{
    public static AdsController _AdsController = new AdsController();

    public void ON_FAIL() { Debug.Log("Ad service stand-in: a level-failed ad would be shown here."); }
    public void ON_PAUSE() { Debug.Log("Ad service stand-in: a pause ad would be shown here."); }
    public void ON_SUCCESS() { Debug.Log("Ad service stand-in: a level-complete ad would be shown here."); }
    public void REWARDED_VIDEO() { Debug.Log("Ad service stand-in: no rewarded video is available."); }
}
