using UnityEngine;

public class NConfigDev : MonoBehaviour
{
    /// <summary>
    /// Static flags, read without any instance of this component.
    /// </summary>
    public static bool isGameTest = true;
    public static bool isCompleteTest = false;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
