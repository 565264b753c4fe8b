/*
 * Runs this object's scene transition when the play button is clicked.
 */
using SolmetorCore;
using UnityEngine;


public class MenuScene : MonoBehaviour 
{
    void Start () 
    {

    }

    public void PlayButtonClick()
    {
        GetComponent<SceneTransition>().PerformTransition();
    }

}
