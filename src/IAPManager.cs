/*
 * Turns each shop purchase into a request to NIAPController by a fixed index: the four packs ask
 * for items 0 to 3 and the five coin products for items 4 to 8, while the subscription asks for
 * subscription 0. The callback is passed to the controller unchanged, and Awake publishes the
 * component as Instance.
 */
using System;
using UnityEngine;

/// <summary>
/// The shop's purchases: each pack and coin product asks NIAPController for its product, in
/// comsumableIDGoogle's order, and the subscription for the first subscription product.
/// </summary>
public class IAPManager : MonoBehaviour
{
    public static IAPManager Instance;
    public bool isIAPTest = false;

    void Awake()
    {
        Instance = this;
    }

    public void BuyPack1(Action callback)
    {
        // Pack1 is item 0; these indices must stay in step with the product order and with the
        // shop's price labels.
        NIAPController.Singleton.RequestBuyItem(0, callback);
    }

    public void BuyPack2(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(1, callback);
    }

    public void BuyPack3(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(2, callback);
    }

    public void BuyPack4(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(3, callback);
    }

    public void BuyHC1(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(4, callback);
    }

    public void BuyHC2(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(5, callback);
    }

    public void BuyHC3(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(6, callback);
    }

    public void BuyHC4(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(7, callback);
    }

    public void BuyHC5(Action callback)
    {
        NIAPController.Singleton.RequestBuyItem(8, callback);
    }

    public void BuySub(Action callback)
    {
        NIAPController.Singleton.BuySubscription(0, callback);
    }
}
