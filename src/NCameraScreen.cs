/*
 * Picks the orthographic camera size once on Awake from the screen's height-to-width ratio: 10 for
 * ratios above 1.9, otherwise 8.
 */
using UnityEngine;

public class NCameraScreen : MonoBehaviour {

    public Camera Camera;
    private void Awake()
    {
        float screenRatio = (float)Screen.height / Screen.width;
        // 1920/1080 = 1.7
        //2435/1125 =2.1
        if (screenRatio > 1.9f)
        {
            Camera.orthographicSize = 10.0f;
        }
        else
        {
            Camera.orthographicSize = 8.0f;
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
