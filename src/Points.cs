/*
 * Shows the prefix followed by brick points only, excluding the HP bonus, refreshed every frame.
 */
using TMPro;
using UnityEngine;

public class Points : MonoBehaviour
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
        _text.text = _prefix + _gameState.Points;
    }
}
