/*
 * Drives the subscription popup: SetButton shows the buy button until the saved isSubscription
 * flag is true and the get button after that, and GetItem hands out the daily reward and restarts
 * the countdown to the next local midnight. ShowPopup fills in the price from NIAPController,
 * creating that controller on first use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NSubscriptManager : MonoBehaviour
{
    public NTimerCounter timer;
    public GameObject buttonBuy;
    public GameObject buttonGet;
    public NPopup popup;
    public Text priceText;
    public static NSubscriptManager Instance;
	// Use this for initialization
	void Awake ()
    {
        Instance = this;

	}
    public void ShowPopup()
    {
        popup.Show();
        // Reads only index 0 of subIDSubscription; before the store initializes,
        // GetAndSetProductMeta returns a fixed string.
        priceText.text = NIAPController.Singleton.GetAndSetProductMeta(NIAPController.Singleton.subIDSubscription[0]);
    }
	void Start ()
    {
        SetButton();
	}
    public void SetButton()
    {
        print("PlayerPrefsX.GetBool(isSubscription, false)"+PlayerPrefsX.GetBool("isSubscription", false));
        if (PlayerPrefsX.GetBool("isSubscription", false) == false)
        {
            buttonBuy.SetActive(true);
            buttonGet.SetActive(false);
        }
        else
        {
            buttonBuy.SetActive(false);
            buttonGet.SetActive(true);
        }
    }

    public void BuyVIP()
    {
        // In IAP test mode the subscription is granted at once without the store; otherwise BuySub
        // gets SetButton as its callback so the buttons refresh after the purchase.
        if (IAPManager.Instance.isIAPTest)
        {
            PlayerPrefsX.SetBool("isSubscription", true);
            SetButton();
        }
        else
        {
            IAPManager.Instance.BuySub(SetButton);
        }
    }

    public void GetItem()
    {
        // At 22:30:00 the gap to midnight is 90 minutes; the casts below drop fractions, so at
        // 22:30:24 the 89.6 minutes become 89.
        DateTime midnight = DateTime.Today.AddDays(1);
        TimeSpan difference = midnight - DateTime.Now;
        print("GetItem"+difference.TotalMinutes);
        NNofi.ScheduleCustom("Free Item !", "Subscript item ready!", (int)difference.TotalMinutes);
        timer.StartTimer((int)difference.TotalMinutes);

        // Grants 250 coins plus 5 of each of the eight item types saved in GetItemAndCoin.
        GetItemAndCoin(250, 5);
        MapScene.Instance.UpdateCoinAmountLabel();
    }

    void GetItemAndCoin(int addCoin, int addItem)
    {
            CoreData.instance.SavePlayerCoin(CoreData.instance.GetPlayerCoin() + addCoin);
        MapScene.Instance.UpdateCoinAmountLabel();
        CoreData.instance.SaveSingleBreaker(CoreData.instance.GetSingleBreaker() + addItem);
        CoreData.instance.SaveRowBreaker(CoreData.instance.GetRowBreaker() + addItem);
        CoreData.instance.SaveColumnBreaker(CoreData.instance.GetColumnBreaker() + addItem);
        CoreData.instance.SaveRainbowBreaker(CoreData.instance.GetRainbowBreaker() + addItem);
        CoreData.instance.SaveBeginFiveMoves(CoreData.instance.GetBeginFiveMoves() + addItem);

        CoreData.instance.SaveOvenBreaker(CoreData.instance.GetOvenBreaker() + addItem);
        CoreData.instance.SaveBeginRainbow(CoreData.instance.GetBeginRainbow() + addItem);
        CoreData.instance.SaveBeginBombBreaker(CoreData.instance.GetBeginBombBreaker() + addItem);
    }
    // Update is called once per frame
    void Update ()
    {
		
	}
}
