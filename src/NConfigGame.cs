/*
 * Holds the store product IDs and coin amounts set in the Inspector and exposes the object through
 * the static Instance set in Awake. NIAPController reads these IDs in its field initializers, so
 * this Awake must have run before that controller is created.
 */
using UnityEngine;

public class NConfigGame : MonoBehaviour
{

    public static NConfigGame Instance = null;


    [Header("IAP ID")]
    public string IAP_ID_pack1Coin;
    public string IAP_ID_pack2Coin;
    public string IAP_ID_pack3Coin;
    public string IAP_ID_pack4Coin;
    public string IAP_ID_hc1Coin;
    public string IAP_ID_hc2Coin;
    public string IAP_ID_hc3Coin;
    public string IAP_ID_hc4Coin;
    public string IAP_ID_hc5Coin;

    [Header("IAP ID Subscription")]
    public string IAP_ID_Subscription;

    [Header("Shop IAP & Pack")]
    public int pack1Coin = 50;
    public int pack2Coin = 125;
    public int pack3Coin = 250;
    public int pack4Coin = 500;

    public int hc1Coin = 50;
    public int hc2Coin = 125;
    public int hc3Coin = 250;
    public int hc4Coin = 500;
    public int hc5Coin = 500;

    void Awake()
    {
        Instance = this;
    }


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
