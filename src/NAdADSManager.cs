using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded videos of Unity Ads.
/// </summary>
public class NAdADSManager : MonoBehaviour
{
    public static NAdADSManager Instance;
    public string rewardedPlacementId = "rewardedVideo";

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs the callback once the video has played to its end.
    /// </summary>
    public void ShowAdRewardUnity(Action callback)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            if (result == ShowResult.Finished)
            {
                callback();
            }
        };
        Advertisement.Show(rewardedPlacementId, options);
    }
}
