/*
 * Toggles pause with Escape or a button call by switching the time scale between 0 and 1 and
 * showing the pause window to match.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    private bool _paused;
    [SerializeField] private GameObject _pauseWindow;

    private void Start()
    {
        // Time scale persists across scene loads, so it is reset in case the scene was left while
        // paused.
        Time.timeScale = 1;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ChangePauseState();
        }
    }

    public void ChangePauseState()
    {
        _paused = !_paused;
        if (_paused)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

        _pauseWindow.SetActive(_paused);
    }
}
