/*
 * Bonus that spawns two extra balls beside each ball in play. The new balls move diagonally right,
 * one up and one down, at the source ball's speed, and they start already launched.
 */
using UnityEngine;

public class MultiplyBonus : BonusBehaviour
{
    [SerializeField] private GameObject _ballPrefab;

    protected override void UseBonus()
    {
        // Snapshot taken before spawning, so new balls are not multiplied in the same call.
        var balls = FindObjectsOfType<BallBehaviour>();
        foreach (var ball in balls)
        {
            CreateBallsAround(ball);
        }
    }

    private void CreateBallsAround(BallBehaviour ball)
    {
        GameObject newBall1 = CreateBall(ball);
        GameObject newBall2 = CreateBall(ball);
        // With Speed 10, (1, -1) normalized is (0.707, -0.707), giving velocity (7.07, -7.07) with
        // magnitude 10.
        SetBallSpeed(newBall1.GetComponent<BallBehaviour>(), ball.Speed * new Vector2(1, -1).normalized);
        SetBallSpeed(newBall2.GetComponent<BallBehaviour>(), ball.Speed * new Vector2(1, 1).normalized);
    }

    private GameObject CreateBall(BallBehaviour ball)
    {
        var ballParent = ball.transform.parent;
        var newBall = Instantiate<GameObject>(_ballPrefab, ballParent);
        newBall.transform.localPosition = ball.transform.localPosition;
        newBall.transform.localRotation = Quaternion.identity;
        // The new ball's OnEnable ran during Instantiate, so its default scale stays the prefab's
        // scale, not this copied one.
        newBall.transform.localScale = ball.transform.localScale;
        return newBall;
    }

    private void SetBallSpeed(BallBehaviour newBall, Vector2 velocity)
    {
        // Fetched directly because the new ball's Start, which caches the body, has not run yet.
        var rigidbody = newBall.GetComponent<Rigidbody2D>();
        newBall.Activate();
        // Overrides the default speed set in OnEnable so that FixedUpdate keeps this magnitude.
        newBall.Speed = velocity.magnitude;
        rigidbody.velocity = velocity;
    }
}
