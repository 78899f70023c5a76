/*
 * Forwards a button click to GameController.RestartGame.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    [SerializeField] private GameController _gameController;

    public void RestartGame()
    {
        _gameController.RestartGame();
    }
}
