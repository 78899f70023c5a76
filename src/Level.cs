/*
 * Shows the prefix followed by the one-based level number; index 0 displays as 1.
 */
using TMPro;
using UnityEngine;

public class Level : MonoBehaviour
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
        _text.text = _prefix + (_gameState.CurrentLevelIndex + 1);
    }
}
