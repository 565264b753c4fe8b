/*
 * Subclasses NPopup with empty Start and Update, adding no behaviour.
 */
using UnityEngine;

public class NDailyLoginPopup : NPopup
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
