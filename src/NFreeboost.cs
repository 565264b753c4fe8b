/*
 * Runs the free-booster popup: Start shows it, ShowAdsReward asks NAdADSManager for a rewarded ad
 * with GetBoostReward as the completion callback, and the reward grants one random booster and
 * switches the popup to its result view. isShowFreeBoost is true from Start or ShowAdsReward until
 * Hide clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NFreeboost : MonoBehaviour
{
    public GameObject boostPanel;
    public GameObject buttonReward;
    public GameObject textBoost;
    public static NFreeboost Instance;
    public Sprite[] spriteListItemBoost;
    public Image boostImage;
    public NPopup freeBoostPopup;
    public bool isShowFreeBoost;
    public void ShowAdsReward()
    {
        Application.runInBackground = true;
        NAdADSManager.Instance.ShowAdRewardUnity(GetBoostReward);
      
        isShowFreeBoost = true;
    }
    void GetBoostReward()
    {
        // The integer upper bound is exclusive, so rdNum is 1 to 5: 1 single, 2 column, 3 row, 4
        // rainbow, 5 oven breaker.
        int rdNum = UnityEngine.Random.Range(1, 6);
        if (rdNum == 1)
            CoreData.instance.SaveSingleBreaker(CoreData.instance.GetSingleBreaker() + 1);
        else if (rdNum == 3)
            CoreData.instance.SaveRowBreaker(CoreData.instance.GetRowBreaker() + 1);
        else if (rdNum == 2)
            CoreData.instance.SaveColumnBreaker(CoreData.instance.GetColumnBreaker() + 1);
        else if (rdNum == 4)
            CoreData.instance.SaveRainbowBreaker(CoreData.instance.GetRainbowBreaker() + 1);
        else if (rdNum == 5)
            CoreData.instance.SaveOvenBreaker(CoreData.instance.GetOvenBreaker() + 1);

        // rdNum 3 picks sprite index 2, so spriteListItemBoost needs at least five sprites in the
        // same order as the cases above.
        boostImage.sprite = spriteListItemBoost[rdNum - 1];
        boostPanel.SetActive(true);
        Booster.instance.SetBoost();
        textBoost.SetActive(false);
        buttonReward.SetActive(false);
    }
    public void Hide()
    {
        freeBoostPopup.Hide();
      
        isShowFreeBoost = false;
    }
    // Use this for initialization
    void Start ()
    {
       
        isShowFreeBoost = true;
        boostPanel.SetActive(false);
        freeBoostPopup.Show();

    }
    private void Awake()
    {
        Instance = this;
    }
    // Update is called once per frame
    void Update ()
    {
		
	}
}
