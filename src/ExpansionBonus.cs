/*
 * Bonus that enlarges every ball in play to the fixed expanded scale.
 */
using UnityEngine;

public class ExpansionBonus : BonusBehaviour
{
    protected override void UseBonus()
    {
        var balls = FindObjectsOfType<BallBehaviour>();
        foreach (var ball in balls)
        {
            ball.Increase();
        }
    }
}
