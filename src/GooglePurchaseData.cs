using System;
using UnityEngine;

/// <summary>
/// Reads a Google Play receipt: its Payload holds a "json" string with the purchase's details.
/// A product with no receipt gives empty details.
/// </summary>
public class GooglePurchaseData
{
    public GooglePurchaseJson json = new GooglePurchaseJson();

    public GooglePurchaseData(string receipt)
    {
        if (string.IsNullOrEmpty(receipt))
        {
            return;
        }
        GoogleReceipt unified = JsonUtility.FromJson<GoogleReceipt>(receipt);
        GooglePayload payload = JsonUtility.FromJson<GooglePayload>(unified.Payload);
        json = JsonUtility.FromJson<GooglePurchaseJson>(payload.json);
    }

    [Serializable]
    class GoogleReceipt
    {
        public string Payload;
    }

    [Serializable]
    class GooglePayload
    {
        public string json;
    }

    [Serializable]
    public class GooglePurchaseJson
    {
        public bool autoRenewing;
        public string orderId;
        public string packageName;
        public string productId;
        public long purchaseTime;
        public int purchaseState;
        public string purchaseToken;
    }
}
