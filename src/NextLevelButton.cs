/*
 * Forwards clicks to GameController.NextLevel and hides itself when the current level is the last
 * one.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour
{
    [SerializeField] private GameController _gameController;

    private void FixedUpdate()
    {
        if (_gameController.IsLastLevel)
        {
            gameObject.SetActive(false);
        }
    }

    public void NextLevel()
    {
        _gameController.NextLevel();
    }
}
