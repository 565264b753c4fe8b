/*
 * Sizes the scroll content to fit all listed images stacked vertically.
 */
using SolmetorCore;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class R_UIScrollContent : MonoBehaviour {

    public List<RawImage> images = new List<RawImage>();

    void Start () {
        float height = 0;
        foreach (RawImage image in images)
        {
            RectTransform rt = image.rectTransform;
            height += rt.rect.height;

        }

        // Width is fixed at 720 and height gets 400 extra, e.g. images of 600 and 800 give 1800.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(720, height + 400, 0);


    }
    
}
