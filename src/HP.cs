/*
 * Displays the current HP from the shared GameState as plain text, refreshed every frame.
 */
using TMPro;
using UnityEngine;

public class HP : MonoBehaviour
{
    [SerializeField] private GameState _gameState;
    private TextMeshProUGUI _text;

    private void Start()
    {
        _text = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        _text.text = _gameState.HP.ToString();
    }
}
