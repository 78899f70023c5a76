/*
 * Base for falling pickups: each frame it sets a constant downward velocity. Touching the pad runs
 * the subclass effect and removes the pickup, and reaching the danger zone removes it unused.
 */
using UnityEngine;

public abstract class BonusBehaviour : MonoBehaviour
{
    private Rigidbody2D _rigiBody;
    [SerializeField] private float _speed;

    private void Start()
    {
        _rigiBody = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        _rigiBody.velocity = new Vector2(0, _speed * -1);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<PadController>() != null)
        {
            UseBonus();
            Destroy(gameObject);
        }

        if (collision.tag == "Danger Zone")
        {
            Destroy(gameObject);
        }
    }

    protected abstract void UseBonus();
}
