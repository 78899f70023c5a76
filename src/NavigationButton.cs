/*
 * Loads the configured scene and logs a message if loading throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavigationButton : MonoBehaviour
{
    [SerializeField] private int _sceneIndex;

    public void Navigate()
    {
        try
        {
            SceneManager.LoadScene(_sceneIndex);
        }
        catch
        {
            Debug.Log("Wrong scene index");
        }
    }
}
