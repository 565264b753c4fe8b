using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolmetorCore
{
    /// <summary>
    /// Loads its scene by name.
    /// </summary>
    public class SceneTransition : MonoBehaviour
    {
        public string sceneName;

        public void PerformTransition()
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
