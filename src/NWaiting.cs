using UnityEngine;

/// <summary>
/// The waiting panel shown while the store is busy.
/// </summary>
public class NWaiting : MonoBehaviour
{
    public static NWaiting Instance;
    public GameObject panel;

    void Awake()
    {
        Instance = this;
    }

    public void ShowWaiting()
    {
        panel.SetActive(true);
    }

    public void HideWaiting()
    {
        panel.SetActive(false);
    }
}
