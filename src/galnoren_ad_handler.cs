// Stand-in for the ad network handler: there is no ad network here, so no ad is ever shown and no reward is given.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records what was asked ("VideoAd", "RewardAd") in Requested.
/// </summary>
public class galnoren_ad_handler : MonoBehaviour
{
    static galnoren_ad_handler Instance;
    public List<string> Requested = new List<string>();

    public static galnoren_ad_handler instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = new GameObject("galnoren_ad_handler").AddComponent<galnoren_ad_handler>();
                DontDestroyOnLoad(Instance.gameObject);
            }
            return Instance;
        }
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
