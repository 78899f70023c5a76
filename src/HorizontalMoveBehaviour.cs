/*
 * Gives the body a constant horizontal velocity once, at start.
 */
using UnityEngine;

public class HorizontalMoveBehaviour : MonoBehaviour
{
    [SerializeField] private float _speed;

    private void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(_speed, 0);
    }
}
