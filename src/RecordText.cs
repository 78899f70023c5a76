/*
 * Shows the prefix followed by the stored best score for the current level, read from PlayerPrefs
 * every frame; 0 if none is stored.
 */
using TMPro;
using UnityEngine;

public class RecordText : MonoBehaviour
{
    [SerializeField] private GameState _gameState;
    [SerializeField] private string _prefix;
    private TextMeshProUGUI _text;

    private void Start()
    {
        _text = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        int levelIndex = _gameState.CurrentLevelIndex;
        int record = PlayerPrefs.GetInt(Preferences.LEVEL_RECORD + levelIndex, 0);
        _text.text = _prefix + record;
    }
}
