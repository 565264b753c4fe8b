using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobSetting : MonoBehaviour
{
	[Header("Admob Interstitial On Map Screen")]
	public string interstitial_Android;
	public string interstitial_IOS;

	[Header("Admob Interstitial On Game Over")]
	public string int_Android;
	public string int_IOS;

	public static AdmobSetting instance;
	private InterstitialAd interstitial;
	private InterstitialAd interstitialGo;
	private BannerView bannerView;
	private RewardBasedVideoAd rewardBasedVideo;

	void Awake ()
	{
		DontDestroyOnLoad (this.gameObject);

		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	private void Start()
	{
	
	}

	public void reqestInterstitial()
	{
		string adUnitId = string.Empty;
		#if UNITY_ANDROID
				adUnitId = interstitial_Android;
		#elif UNITY_IPHONE
				adUnitId = interstitial_IOS;
		#endif

		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);

		string adUnitIdGo = string.Empty;
		#if UNITY_ANDROID
				adUnitIdGo = int_Android;
		#elif UNITY_IPHONE
				adUnitIdGo = int_IOS;
		#endif

		interstitialGo = new InterstitialAd(adUnitIdGo);
		// Create an empty ad request.
		AdRequest requestInt = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitialGo.LoadAd(requestInt);
	}

	public void showinterstitial(bool showAd = true)
	{
		if (interstitial.IsLoaded() && showAd == true) {
			interstitial.Show ();
		} 
		else if (interstitialGo.IsLoaded() && showAd == false) {
			interstitialGo.Show ();
		}
	}
}
