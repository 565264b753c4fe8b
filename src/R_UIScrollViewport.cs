/*
 * Sets the viewport's RectTransform size to 720 by 1480 when the scene starts.
 */
using SolmetorCore;
using UnityEngine;
using UnityEngine.UI;

public class R_UIScrollViewport : MonoBehaviour {

	void Start () {

        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(720, 1480, 0);

    }
	
}
