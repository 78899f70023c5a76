/*
 * Opens the level-selection window when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    [SerializeField] private GameObject _levelsWindow;

    public void ShowLevelsWindow()
    {
        _levelsWindow.SetActive(true);
    }
}
