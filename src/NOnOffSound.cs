/*
 * Toggles sound effects: each Check flips the state, swaps the sprite, enables or disables
 * KJCanary sound effects and saves the state under key.
 */
using UnityEngine;
using UnityEngine.UI;

public class NOnOffSound : MonoBehaviour
{
    public Sprite on;
    public Sprite off;
    public Image image;
    public string key = string.Empty;

    private bool isEnable = true;

    void Start ()
    {
        // With nothing saved, the default true is inverted to false and Check flips it back, so
        // sound starts enabled.
        isEnable = !PlayerPrefsX.GetBool(key, true);
        Check();
        this.GetComponent<Button>().onClick.AddListener(Check);
    }
	
	public void Check ()
    {
        isEnable = !isEnable;
        if (isEnable)
        {
            image.sprite = on;
            KJCanary.EnableSoundEffects();
        }
        else
        {
            image.sprite = off;
            KJCanary.DisableSoundEffects();
        }
        PlayerPrefsX.SetBool(key, isEnable);
    }
}
