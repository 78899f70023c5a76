/*
 * Keeps one music object alive across scene loads by destroying any later copy, and each frame
 * pauses all game audio while the saved sound setting is 0.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
    private static BackgroundMusic _instance;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        AudioListener.pause = (PlayerPrefs.GetInt(Preferences.SOUND, 1) == 0);
    }
}
