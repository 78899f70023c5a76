/*
 * Shows the prefix followed by the combined score (HP bonus plus brick points) from the shared
 * GameState, rewritten every frame.
 */
using TMPro;
using UnityEngine;

public class AllPointsText : MonoBehaviour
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
        _text.text = _prefix + _gameState.AllPoints;
    }
}
