/*
 * Toggles the saved sound setting between 1 and 0 and shows the matching sprite, rechecked every
 * frame. BackgroundMusic reads the same setting to pause audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    [SerializeField] private Sprite _soundOnSprite;
    [SerializeField] private Sprite _muteSprite;

    /// <summary>
    /// A missing setting counts as on.
    /// </summary>
    public bool SoundOn => PlayerPrefs.GetInt(Preferences.SOUND, 1) == 1;

    private void Start()
    {
        UpdateSprite();
    }

    private void Update()
    {
        UpdateSprite();
    }

    private void UpdateSprite()
    {
        if (SoundOn)
        {
            GetComponent<Image>().sprite = _soundOnSprite;
        }
        else
        {
            GetComponent<Image>().sprite = _muteSprite;
        }
    }

    public void ChangeSoundState()
    {
        if (SoundOn)
        {
            PlayerPrefs.SetInt(Preferences.SOUND, 0);
        }
        else
        {
            PlayerPrefs.SetInt(Preferences.SOUND, 1);
        }

        // Writes to disk at once so the choice survives a quit.
        PlayerPrefs.Save();
    }
}
