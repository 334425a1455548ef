// Stand-in for the ad and store service: it says which call came; no ad or store page is shown and
// no reward is given.
using UnityEngine;

public static class AdInitializer
{
    public static void ShowStartButtonPressAdd()
    {
        Debug.Log("Ad service: ShowStartButtonPressAdd called; no ad is shown");
    }

    public static void ShowUnityAdIncentivized()
    {
        Debug.Log("Ad service: ShowUnityAdIncentivized called; no ad is shown and no reward is given");
    }

    public static void RateUsButtonPress()
    {
        Debug.Log("Ad service: RateUsButtonPress called; no store page is opened");
    }

    public static void MoreAppsButtonPress()
    {
        Debug.Log("Ad service: MoreAppsButtonPress called; no store page is opened");
    }
}
