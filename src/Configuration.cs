using UnityEngine;

/// <summary>
/// The coins and prices that the shop shows for its five coin products, set in the scene.
/// </summary>
public class Configuration : MonoBehaviour
{
    public static Configuration instance;

    public int product1Coin;
    public int product2Coin;
    public int product3Coin;
    public int product4Coin;
    public int product5Coin;

    public float product1Price;
    public float product2Price;
    public float product3Price;
    public float product4Price;
    public float product5Price;

    void Awake()
    {
        instance = this;
    }
}
