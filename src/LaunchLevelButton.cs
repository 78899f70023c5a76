/*
 * Starts the game scene at a chosen level if that level is unlocked, saving the index for
 * GameController.Start to read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LaunchLevelButton : MonoBehaviour
{
    public void LaunchLevel(int levelIndex)
    {
        if (PlayerPrefs.GetInt(Preferences.MAX_UNLOCKED_INDEX, 0) >= levelIndex)
        {
            PlayerPrefs.SetInt(Preferences.LEVEL_INDEX, levelIndex);
            PlayerPrefs.Save();
            // Scene index 1 is assumed to be the game scene.
            SceneManager.LoadScene(1);
        }
    }
}
