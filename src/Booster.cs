/*
 * Shows the five booster counts that CoreData reads from PlayerPrefs in the play scene's labels.
 * Awake publishes the instance and Start fills the labels; SetBoost can be called again after a
 * count changes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play scene's booster labels: each shows its saved count.
/// </summary>
public class Booster : MonoBehaviour
{
    public static Booster instance;
    public Text singleBreakerText;
    public Text rowBreakerText;
    public Text columnBreakerText;
    public Text rainbowBreakerText;
    public Text ovenBreakerText;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SetBoost();
    }

    public void SetBoost()
    {
        // CoreData.instance must already be set; the play scene adds CoreData in Managers before
        // Booster.
        singleBreakerText.text = CoreData.instance.GetSingleBreaker().ToString();
        rowBreakerText.text = CoreData.instance.GetRowBreaker().ToString();
        columnBreakerText.text = CoreData.instance.GetColumnBreaker().ToString();
        rainbowBreakerText.text = CoreData.instance.GetRainbowBreaker().ToString();
        ovenBreakerText.text = CoreData.instance.GetOvenBreaker().ToString();
    }
}
