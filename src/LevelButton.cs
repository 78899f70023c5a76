/*
 * Shows a level button as unlocked or locked by comparing its index to the saved highest unlocked
 * index, rechecked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    [SerializeField] private Sprite _unlockedSprite;
    [SerializeField] private Sprite _lockedSprite;
    [SerializeField] private int _levelIndex;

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
        // With the default of 0, level 0 is always shown as unlocked.
        if (PlayerPrefs.GetInt(Preferences.MAX_UNLOCKED_INDEX, 0) >= _levelIndex)
        {
            GetComponent<Image>().sprite = _unlockedSprite;
        }
        else
        {
            GetComponent<Image>().sprite = _lockedSprite;
        }
    }
}
