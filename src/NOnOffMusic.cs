/*
 * A music toggle button: each Check flips the state, swaps the sprite, resumes or mutes KJCanary
 * and saves the state under key.
 */
using UnityEngine;
using UnityEngine.UI;

public class NOnOffMusic : MonoBehaviour
{
    public Sprite on;
    public Sprite off;
    public Image image;
    public string key = string.Empty;

    private bool isEnable = true;
    // Use this for initialization
    void Start()
    {
        // Stored inverted because Check flips it at once: a saved true becomes false here and true
        // again in Check, which then applies the on state.
        isEnable = !PlayerPrefsX.GetBool(key, true);
        Check();
        this.GetComponent<Button>().onClick.AddListener(Check);
    }

    public void Check()
    {
        isEnable = !isEnable;
        if (isEnable)
        {
            image.sprite = on;
            KJCanary.Resume();
        }
        else
        {
            image.sprite = off;
            KJCanary.Mute();
        }
        PlayerPrefsX.SetBool(key, isEnable);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
