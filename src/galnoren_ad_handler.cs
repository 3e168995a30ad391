// Stand-in for the ad network handler: there is no ad network here, so no ad is ever shown and no reward is given.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records what was asked ("VideoAd", "RewardAd") in Requested.
/// </summary>
public class galnoren_ad_handler : MonoBehaviour
{
    public static galnoren_ad_handler instance;
    public List<string> Requested = new List<string>();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowVideoAd()
    {
        Requested.Add("VideoAd");
    }

    public void ShowReward_AD()
    {
        Requested.Add("RewardAd");
    }
}
