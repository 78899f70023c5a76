/*
 * Shows the prefix followed by the HP bonus (HP × 100) from GameState, refreshed every frame.
 */
using TMPro;
using UnityEngine;

public class HpPointsText : MonoBehaviour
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
        _text.text = _prefix + _gameState.HpPoints;
    }
}
