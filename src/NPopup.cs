using UnityEngine;

/// <summary>
/// A popup: shows and hides its own GameObject.
/// </summary>
public class NPopup : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
