/*
 * Runs a play session: it loads the saved level prefab, watches the shared GameState in each
 * physics step, and shows the next-level or game-over window. Finishing a level saves the unlock
 * progress and the best score, then cuts the play down to one ball parked on the pad. NextLevel
 * and RestartGame tear down the level instance, reset the per-level state and build the next level
 * or the same one again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    [SerializeField] private BallBehaviour _ball;
    [SerializeField] private GameState _gameState;
    [SerializeField] private List<GameObject> _levelPrefabs;
    [SerializeField] private GameObject _gameOverWindow;
    [SerializeField] private GameObject _nextLevelWindow;
    private LevelBehaviour _level;

    /// <summary>
    /// With three prefabs, index 2 and above count as the last level.
    /// </summary>
    public bool IsLastLevel => _gameState.CurrentLevelIndex >= _levelPrefabs.Count - 1;

    private void Start()
    {
        ResetGameState();
        // Reads the index stored by the level-select screen; 0 when none is saved.
        _gameState.CurrentLevelIndex = PlayerPrefs.GetInt(Preferences.LEVEL_INDEX, 0);
        ActivateCurrentLevel();
    }

    public void RestartGame()
    {
        DeactivateCurrentLevel();
        ResetGameState();
        HideGameOverWindow();
        ActivateCurrentLevel();
    }

    private void FixedUpdate()
    {
        if (_level != null)
        {
            // Stays true, so the window logic reruns in every step until NextLevel resets the
            // counter.
            if (_gameState.DestroyedBricks == _level.BrickAmount)
            {
                ShowNextLevelWindow();
            }
        }

        if (_gameState.GameOver)
        {
            ShowGameOverWindow();
        }
    }

    private void ShowNextLevelWindow()
    {
        SaveMaxUnlockedLevel();
        SaveRecords();
        _gameState.Victory = true;
        // The original ball may have been destroyed in play, so _ball is replaced by a survivor
        // before it is reset.
        LeaveOneBall();
        _ball.SetDefaultParameters();
        _nextLevelWindow.SetActive(true);
    }

    public void NextLevel()
    {
        _nextLevelWindow.SetActive(false);
        DeactivateCurrentLevel();
        if (_gameState.CurrentLevelIndex < _levelPrefabs.Count - 1)
        {
            ResetGameState();
            _gameState.CurrentLevelIndex++;
            ActivateCurrentLevel();
        }

        _gameState.Victory = false;
    }

    private void DeactivateCurrentLevel()
    {
        Destroy(_level.gameObject);
    }

    private void ActivateCurrentLevel()
    {
        GameObject level = Instantiate(_levelPrefabs[_gameState.CurrentLevelIndex], transform);
        level.SetActive(true); 
        _level = level.GetComponent<LevelBehaviour>();
    }

    private void SaveMaxUnlockedLevel()
    {
        // Completing level 0 stores 1, unlocking level 1. The stored value only ever rises.
        if (PlayerPrefs.GetInt(Preferences.MAX_UNLOCKED_INDEX, 0) < _gameState.CurrentLevelIndex + 1)
        {
            PlayerPrefs.SetInt(Preferences.MAX_UNLOCKED_INDEX, _gameState.CurrentLevelIndex + 1);
            PlayerPrefs.Save();
        }
    }

    private void SaveRecords()
    {
        // One record key per level: the record prefix followed by the level index.
        string recordKey = Preferences.LEVEL_RECORD + _gameState.CurrentLevelIndex;
        int record = PlayerPrefs.GetInt(recordKey, 0);
        // AllPoints includes the HP bonus, so leftover lives raise the record.
        if (_gameState.AllPoints > record)
        {
            PlayerPrefs.SetInt(recordKey, _gameState.AllPoints);
            PlayerPrefs.Save();
        }
    }

    private void LeaveOneBall()
    {
        BallBehaviour[] balls = FindObjectsOfType<BallBehaviour>();
        if (balls.Length > 1)
        {
            for (int i = 1; i < balls.Length; i++)
            {
                Destroy(balls[i].gameObject);
            }
        }

        // Keeps the first ball found; the others are destroyed at the end of the frame.
        _ball = balls[0];
    }

    private void ShowGameOverWindow()
    {
        _gameOverWindow.SetActive(true);
    }

    private void HideGameOverWindow()
    {
        _gameOverWindow.SetActive(false);
    }

    /// <summary>
    /// Leaves CurrentLevelIndex untouched, so a restart replays the same level.
    /// </summary>
    private void ResetGameState()
    {
        _gameState.HP = GameState.MAX_HP;
        _gameState.DestroyedBricks = 0;
        _gameState.Points = 0;
        _gameState.GameOver = false;
        _gameState.Victory = false;
    }
}
