using UnityEngine;

public class NSub : MonoBehaviour
{
	public bool isSub = true;

	void Start () {
		
	}

    public void ShowSubDialog()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
