/*
 * Shop panel that shows coin offers and packs, buys them through IAPManager and credits the player
 * through CoreData. Start fills the labels from NConfigGame, Configuration and NIAPController. It
 * also decides, by whether coinPlay is assigned, if the panel sits on the map or in play. Each
 * BuyHc and BuyPack method passes a reward callback to IAPManager and also runs it directly when
 * isIAPTest is set. Rewards go through AddCoin or GetItemAndCoin, which save to CoreData and then
 * refresh either the map label or the in-play label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolmetorCore;
public class R_UI_MapShop : MonoBehaviour 
{

	public Image topBar;
    // price
	public Text coin1;
	public Text cost1;

	public Text coin2;
	public Text cost2;

	public Text coin3;
	public Text cost3;

	public Text coin4;
	public Text cost4;

	public Text coin5;
	public Text cost5;

	public Text pack1coin;
	public Text pack2coin;
	public Text pack3coin;
	public Text pack4coin;

    public GameObject g_pack3;
    public GameObject g_pack4;
	public Text t_moreOffer;
	public List<Text> priceTextList;
	public List<Text> priceSubTextList;
    
    public Text coinPlay; // get coin play scene
    
    /// <summary>
    /// False at start, so the first ShowMoreOffer call reveals packs 3 and 4.
    /// </summary>
    bool isShowOffer;
    /// <summary>
    /// Stays true unless Start finds coinPlay assigned; AddCoin and GetItemAndCoin use it to choose
    /// which coin display to refresh.
    /// </summary>
    bool isMap = true;
    void Start() {
        // Screen height in units where the width is 720, e.g. 1920 by 1080 gives 1280; half of it,
        // 640, is the distance from the centre to the top edge.
        float height = (float)Screen.height / Screen.width *720;
        topBar.GetComponent<RectTransform>().localPosition = new Vector3(0,height / 2,0);
        
        pack1coin.text = NConfigGame.Instance.pack1Coin.ToString();
        pack2coin.text = NConfigGame.Instance.pack2Coin.ToString();
        pack3coin.text = NConfigGame.Instance.pack3Coin.ToString();
        pack4coin.text = NConfigGame.Instance.pack4Coin.ToString();
        coin1.text = Configuration.instance.product1Coin.ToString();
        coin2.text = Configuration.instance.product2Coin.ToString();
        coin3.text = Configuration.instance.product3Coin.ToString();
        coin4.text = Configuration.instance.product4Coin.ToString();
        coin5.text = Configuration.instance.product5Coin.ToString();
        cost1.text = "$"+ Configuration.instance.product1Price.ToString();
        cost2.text = "$"+Configuration.instance.product2Price.ToString();
        cost3.text = "$"+Configuration.instance.product3Price.ToString();
        cost4.text = "$"+Configuration.instance.product4Price.ToString();
        cost5.text = "$"+Configuration.instance.product5Price.ToString();
		// Overwrites the priceTextList and priceSubTextList labels with text fetched per product
		// id from NIAPController.
		SetPriceText();
        // An assigned coinPlay label marks the play-scene copy of the shop; the map copy leaves it
        // empty and keeps isMap true.
        if(coinPlay != null) {
            isMap = false;
            coinPlay.text = CoreData.instance.GetPlayerCoin().ToString();
        }
    }
	public void SetPriceText()
	{
		// Label i is paired with the id at index i, so comsumableIDGoogle needs at least as many
		// entries as priceTextList, and subIDSubscription as many as priceSubTextList.
		for (int i =0; i < priceTextList.Count;i++)
		{
			priceTextList[i].text = NIAPController.Singleton.GetAndSetProductMeta(NIAPController.Singleton.comsumableIDGoogle[i]);
		}
		for (int i =0; i < priceSubTextList.Count;i++)
		{
			priceSubTextList[i].text = NIAPController.Singleton.GetAndSetProductMeta(NIAPController.Singleton.subIDSubscription[i]);
		}
	}
    public void ShowMoreOffer() {
        // Both packs take the state opposite to the current flag before it flips, so they are
        // shown exactly when the flag becomes true.
        g_pack3.SetActive(!isShowOffer);
        g_pack4.SetActive(!isShowOffer);
        isShowOffer = !isShowOffer;
        if(isShowOffer)
		{
			t_moreOffer.text = "Hide Offer";
		}else
		{
			t_moreOffer.text = "More Offer";
		}
    }
    public void ButtonClickAudio(){
        SFXManager.instance.ButtonClickAudio();

    }
	public void BuyHc1()
	{
		// GetHc1 is handed over as the reward callback; when isIAPTest is set it is also run right
		// away, so the coins arrive without a store purchase. Every Buy method below follows this
		// pattern.
		IAPManager.Instance.BuyHC1(GetHc1);
		if (IAPManager.Instance.isIAPTest)
		{
			GetHc1();
		}
	}
	public void BuyHc2()
	{
		IAPManager.Instance.BuyHC2(GetHc2);
		if (IAPManager.Instance.isIAPTest)
		{
			GetHc2();
		}
	}
	public void BuyHc3()
	{
		IAPManager.Instance.BuyHC3(GetHc3);
		if (IAPManager.Instance.isIAPTest)
		{
			GetHc3();
		}
	}
	public void BuyHc4()
	{
		IAPManager.Instance.BuyHC4(GetHc4);
		if (IAPManager.Instance.isIAPTest)
		{
			GetHc4();
		}

	}
	public void BuyHc5()
	{
		IAPManager.Instance.BuyHC5(GetHc5);
		if (IAPManager.Instance.isIAPTest)
		{
			GetHc5();
		}
	}
    void GetHc1()
    {
        AddCoin(NConfigGame.Instance.hc1Coin);
    }
    void GetHc2()
    {
        AddCoin(NConfigGame.Instance.hc2Coin);
    }
    void GetHc3()
    {
        AddCoin(NConfigGame.Instance.hc3Coin);
        
    }
    void GetHc4()
    {
        AddCoin(NConfigGame.Instance.hc4Coin);
    }
    void GetHc5()
    {
       AddCoin(NConfigGame.Instance.hc5Coin);
    }

	// get pack play scene
	public void BuyPack1() {
		// Packs use the same callback pattern as the BuyHc methods but grant boosters as well as
		// coins.
		IAPManager.Instance.BuyPack1(GetPack1);
		if (IAPManager.Instance.isIAPTest)
		{
			GetPack1();
		}
    }
    public void BuyPack2() {
        IAPManager.Instance.BuyPack2(GetPack2);
        if (IAPManager.Instance.isIAPTest)
        {
            GetPack2();
        }
    }
    public void BuyPack3() {
        IAPManager.Instance.BuyPack3(GetPack3);
        if (IAPManager.Instance.isIAPTest)
        {
            GetPack3();
        }
    }
    public void BuyPack4() {
        IAPManager.Instance.BuyPack4(GetPack4);
        if (IAPManager.Instance.isIAPTest)
        {
            GetPack4();
        }
    }
    /// <summary>
    /// Reads the saved coin total, adds addCoin and saves it back, e.g. 120 plus 50 stores 170;
    /// isMap picks whether the map label or coinPlay is refreshed.
    /// </summary>
    void AddCoin(int addCoin){
        CoreData.instance.SavePlayerCoin(CoreData.instance.GetPlayerCoin() + addCoin);
        if(isMap) {
            MapScene.Instance.UpdateCoinAmountLabel();
        }else {
            coinPlay.text = CoreData.instance.GetPlayerCoin().ToString();
        }
    }
     void GetPack1() {
        print("GetPack1");
        GetItemAndCoin(NConfigGame.Instance.pack1Coin,1);
    }
     void GetPack2() {
        GetItemAndCoin(NConfigGame.Instance.pack2Coin,1);
    }
     void GetPack3() {
        GetItemAndCoin(NConfigGame.Instance.pack3Coin,3);
    }
     void GetPack4() {
         GetItemAndCoin(NConfigGame.Instance.pack4Coin,5);
    }
    
    /// <summary>
    /// Adds addCoin to coins and addItem to each of the eight booster counts, so GetPack4 with
    /// addItem 5 raises every booster by 5.
    /// </summary>
    void GetItemAndCoin(int addCoin, int addItem) {
        CoreData.instance.SavePlayerCoin(CoreData.instance.GetPlayerCoin() + addCoin);
        CoreData.instance.SaveSingleBreaker(CoreData.instance.GetSingleBreaker() + addItem);
        CoreData.instance.SaveRowBreaker(CoreData.instance.GetRowBreaker() + addItem);
        CoreData.instance.SaveColumnBreaker(CoreData.instance.GetColumnBreaker() + addItem);
        CoreData.instance.SaveRainbowBreaker(CoreData.instance.GetRainbowBreaker() + addItem);
        CoreData.instance.SaveBeginFiveMoves(CoreData.instance.GetBeginFiveMoves() + addItem);
        CoreData.instance.SaveOvenBreaker(CoreData.instance.GetOvenBreaker() + addItem);
        CoreData.instance.SaveBeginRainbow(CoreData.instance.GetBeginRainbow() + addItem);
        CoreData.instance.SaveBeginBombBreaker(CoreData.instance.GetBeginBombBreaker() + addItem);
        if(isMap) {
            MapScene.Instance.UpdateCoinAmountLabel();
        }else {
            coinPlay.text = CoreData.instance.GetPlayerCoin().ToString();
            // Only the play-scene copy refreshes the boosters after the counts change.
            Booster.instance.SetBoost();
        }
    }
}
