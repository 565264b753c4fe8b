using UnityEngine;

public class NSub : MonoBehaviour
{
	public bool isSub = true;

	void Start () {
		
	}

    /// <summary>
    /// Forwards to NSubscriptManager.Instance, which must already have run Awake.
    /// </summary>
    public void ShowSubDialog()
    {
        NSubscriptManager.Instance.ShowPopup();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
