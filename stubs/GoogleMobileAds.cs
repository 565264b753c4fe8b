// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, AdMob): interstitials load at once and log when shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log("Interstitial shown: " + adUnitId);
            loaded = false;
        }
    }

    public class BannerView
    {
    }

    public class RewardBasedVideoAd
    {
    }
}
