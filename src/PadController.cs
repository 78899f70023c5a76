/*
 * Moves the pad horizontally from raw input in each physics step, and freezes it once the game is
 * over or won.
 */
using UnityEngine;

public class PadController : MonoBehaviour
{
    private Rigidbody2D _rigidbody2D;
    private Vector2 _direction;
    [SerializeField] private float _deltaX;
    [SerializeField] private GameState _gameState;

    private void Start()
    {
        _rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        if (!_gameState.GameOver && !_gameState.Victory)
        {
            _direction.x = Input.GetAxisRaw("Horizontal");
            // Raw axis is -1, 0 or 1. With _deltaX 10 and a 0.02 s step, the pad moves 0.2 units
            // per step.
            _rigidbody2D.MovePosition(_rigidbody2D.position + _direction * _deltaX * Time.deltaTime);
        }
    }
}
