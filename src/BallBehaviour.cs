/*
 * Drives a ball that rests on the pad until the Jump button launches it, and then holds its speed
 * constant in every physics step. While the ball is inactive, each Update puts it back on top of
 * the pad, so it follows the pad. Bonuses change Speed and scale through the public methods, and
 * SetDefaultParameters undoes both. In the danger zone, the last remaining ball costs one HP and
 * is reset, while any extra ball is destroyed.
 */
using UnityEngine;

public class BallBehaviour : MonoBehaviour
{
    private bool _ballIsActive;
    private Rigidbody2D _rigiBody;
    [SerializeField] private float _defaultSpeed;
    [SerializeField] private GameState _gameState;
    private PadController _pad;
    private static float INCREASE_DELTA = 1.4f;
    /// <summary>
    /// Scale captured on enable; Increase and SetDefaultParameters work from it, so repeated
    /// expansions never compound.
    /// </summary>
    private Vector3 _defaultScale;
    public float Speed { get; set; }

    private void OnEnable()
    {
        Speed = _defaultSpeed;
        _defaultScale = transform.localScale;
    }

    private void Start()
    {
        _rigiBody = GetComponent<Rigidbody2D>();
        _pad = FindObjectOfType<PadController>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("Jump") && !_ballIsActive)
        {
            PushBall();
            _ballIsActive = true;
        }

        if (!_ballIsActive)
        {
            SetDefaultPosition();
        }
    }

    private void PushBall()
    {
        _rigiBody.velocity = new Vector2(0, _defaultSpeed);
    }

    private void FixedUpdate()
    {
        if (_ballIsActive)
        {
            var velocity = _rigiBody.velocity;
            // Keeps a nearly horizontal ball from bouncing sideways forever. With Speed 10 and
            // velocity (10, 0.05), 0.05 < 0.1, so y becomes 0.05 - 0.1 = -0.05 and the ball tilts
            // downward before rescaling.
            if (Mathf.Abs(velocity.y) < Speed / 100)
            {
                var delta = velocity.y - (Speed / 100);
                var newVector = new Vector2(velocity.x, delta);
                _rigiBody.velocity = newVector.normalized * Speed;
            }
            // Rescaling to Speed in every step keeps the speed fixed after bounces, and applies a
            // bonus-changed Speed at the next step.
            _rigiBody.velocity = _rigiBody.velocity.normalized * Speed;
        }
    }
    
    public void SetDefaultParameters()
    {
        SetDefaultPosition();
        transform.localScale = _defaultScale;
        Speed = _defaultSpeed;
    }

    public void Increase()
    {
        transform.localScale = 
            new Vector3(_defaultScale.x * INCREASE_DELTA, _defaultScale.y * INCREASE_DELTA, _defaultScale.z);
    }

    public void SpeedUp()
    {
        // Always twice the default speed, so a second speed-up bonus has no further effect.
        Speed = _defaultSpeed * 2;
    }

    /// <summary>
    /// Marks the ball as launched without pushing it, so Update stops snapping it to the pad.
    /// </summary>
    public void Activate()
    {
        _ballIsActive = true;
    }

    private void SetDefaultPosition()
    {
        _rigiBody.velocity = Vector2.zero;
        _ballIsActive = false;

        float padHeight = _pad.GetComponent<Collider2D>().bounds.size.y;
        float padX = _pad.transform.position.x;
        float padY = _pad.transform.position.y;
        float ballHeight = GetComponent<Collider2D>().bounds.size.y;

        // Rests the ball on the pad's top edge: a pad at y = -4 with height 0.5 and a ball of
        // height 0.3 give y = -4 + 0.25 + 0.15 = -3.6.
        Vector3 position = new Vector3(padX, padY + padHeight / 2 + ballHeight / 2, _pad.transform.position.z);
        GetComponent<Transform>().position = position;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Danger Zone")
        {
            // The count includes this ball, so 1 means no other ball is left in play.
            if (BallIsAlone())
            {
                _gameState.HP--;
                _ballIsActive = false;
                SetDefaultParameters();
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    private bool BallIsAlone()
    {
        return FindObjectsOfType<BallBehaviour>().Length == 1;
    }
}
