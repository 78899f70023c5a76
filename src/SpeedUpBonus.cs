/*
 * Bonus that sets every ball in play to twice its default speed.
 */
using UnityEngine;

public class SpeedUpBonus : BonusBehaviour
{
    protected override void UseBonus()
    {
        var balls = FindObjectsOfType<BallBehaviour>();

        foreach (var ball in balls)
        {
            ball.SpeedUp();
        }
    }
}
