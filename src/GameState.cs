/*
 * Holds the state that all components share through one asset reference: the level, destroyed
 * bricks, points, HP and the end flags. Setting HP to 0 or below raises GameOver, which
 * GameController polls.
 */
using UnityEngine;

[CreateAssetMenu]
public class GameState : ScriptableObject
{
    public static int MAX_HP = 3;
    public static int DELTA_POINTS = 10;

    private int _hp = MAX_HP;

    public int CurrentLevelIndex { get; set; }
    public int DestroyedBricks { get; set; }
    public int Points { get; set; }

    public int HP
    {
        get => _hp;
        set
        {
            _hp = value;

            if (value <= 0)
            {
                GameOver = true;
            }
        }
    }

    public int HpPoints => _hp * 100;
    /// <summary>
    /// Example: 2 HP and 15 bricks give 200 + 150 = 350.
    /// </summary>
    public int AllPoints => HpPoints + Points;
    public bool Victory { get; set; }
    public bool GameOver { get; set; }
}
