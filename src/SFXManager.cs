using UnityEngine;

/// <summary>
/// Plays the sound effects through KCSoundData, unless they are turned off.
/// </summary>
public class SFXManager : MonoBehaviour
{
    public static SFXManager instance;
    public KCSoundData soundData;
    public string buttonClickSound = "ButtonClick";

    void Awake()
    {
        instance = this;
        soundData.Initialize();
    }

    public void ButtonClickAudio()
    {
        if (KJCanary.SoundEffectsEnabled)
        {
            soundData.PlaySound(buttonClickSound, Vector2.zero);
        }
    }
}
