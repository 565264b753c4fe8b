using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map scene: its coin label shows the saved coins from the start on.
/// </summary>
public class MapScene : MonoBehaviour
{
    public static MapScene Instance;
    public Text coinAmountLabel;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UpdateCoinAmountLabel();
    }

    public void UpdateCoinAmountLabel()
    {
        coinAmountLabel.text = CoreData.instance.GetPlayerCoin().ToString();
    }
}
