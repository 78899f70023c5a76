/*
 * Gives a brick a strength that each ball hit lowers by one. A hit that does not break the brick
 * plays the brick's sound. The last hit reports the break to GameState as one destroyed brick and
 * DELTA_POINTS points. Each frame the sprite is picked from the strength.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrickBehaviour : MonoBehaviour
{
    private AudioSource _audioSource;
    /// <summary>
    /// Set before Destroy takes effect, so a second ball hit in the same frame cannot count the
    /// brick twice.
    /// </summary>
    private bool _isDestroyed;

    [SerializeField] private GameState _gameState;
    [SerializeField] private int _strength;
    [SerializeField] private List<Sprite> _brickSprites;
    [SerializeField] private AudioClip _destroySound;

    private void Start()
    {
        _audioSource = GetComponent<AudioSource>();
        if (_audioSource == null)
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }

        _audioSource.clip = _destroySound;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.GetComponent<BallBehaviour>() != null && !_isDestroyed)
        {
            if (_strength == 1)
            {
                DestroyBrick();
            }
            else
            {
                _strength--;
                _audioSource.Play();
            }
        }
    }

    /// <summary>
    /// Virtual so that subclasses can add effects after the shared scoring and removal.
    /// </summary>
    protected virtual void DestroyBrick()
    {
        _isDestroyed = true;
        _gameState.DestroyedBricks++;
        _gameState.Points += GameState.DELTA_POINTS;
        Destroy(gameObject);
    }

    private void Update()
    {
        // Strength 3 selects the sprite at index 2; strength 1 selects the one at index 0.
        Sprite sprite = _brickSprites[_strength - 1];
        GetComponent<SpriteRenderer>().sprite = sprite;
    }
}
