/*
 * Plays a sound whenever GameState's destroyed-brick count changes. It compares the count against
 * the value seen in the previous frame, because a destroyed brick cannot play its own sound.
 */
using UnityEngine;

public class DestroySoundPlayer : MonoBehaviour
{
    private int _destroyedBricks;
    private AudioSource _audioSource;
    [SerializeField] private AudioClip _destroySound;
    [SerializeField] private GameState _gameState;

    private void Start()
    {
        _audioSource = GetComponent<AudioSource>();
        if (_audioSource == null)
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }

        _audioSource.clip = _destroySound;
        _destroyedBricks = _gameState.DestroyedBricks;
    }

    private void Update()
    {
        // Skipping a change to 0 keeps a game reset from sounding. Several bricks broken in one
        // frame produce one play.
        if (_destroyedBricks != _gameState.DestroyedBricks && _gameState.DestroyedBricks != 0)
        {
            PlayDestroyBrickSound();
        }

        _destroyedBricks = _gameState.DestroyedBricks;
    }

    private void PlayDestroyBrickSound()
    {
        _audioSource.Play();
    }
}
