/*
 * Checks game rules through the Player helper: some tests build GameState or bare GameObjects
 * directly, others start Level 1 with menu commands, advance time with "wait" and then read the
 * screen text, PlayerPrefs or the live components. Start deletes the saved prefs first, so each
 * played test begins from an empty save. The assembly disables test parallelization, so these
 * tests never run at the same time.
 */
using UnityEngine;
using Xunit;
using static Player;

public class RuleTests
{
    [Fact]
    public void NoLivesEndTheGameForGoodAndEachLifeLeftIsWorthAHundredPoints()
    {
        // Points 40 and HP 2 give HpPoints 2 × 100 = 200 and AllPoints 40 + 200 = 240.
        var state = new GameState { Points = 40, HP = 2 };
        Assert.Equal(200, state.HpPoints);
        Assert.Equal(240, state.AllPoints);
        Assert.False(state.GameOver);

        state.HP = 0;
        Assert.True(state.GameOver);
        // Once HP has reached 0, GameOver stays true even after HP goes back to 3.
        state.HP = 3;
        Assert.True(state.GameOver);
    }

    [Fact]
    public void NearHorizontalBallIsPushedDownAndKeepsItsSpeed()
    {
        Start(Level1);
        Do("jump", "wait 1");
        var body = All<BallBehaviour>()[0].GetComponent<Rigidbody2D>();
        // A y of 0.02 against an x of 8 is nearly flat; one second later the ball must move
        // downward at a speed of 5.
        body.velocity = new Vector2(8, 0.02f);

        Do("wait 1");
        Assert.True(body.velocity.y < 0);
        Assert.Equal(5, body.velocity.magnitude, 3);
    }

    [Fact]
    public void BonusesDoNotCompoundAndALostBallReturnsAsItStarted()
    {
        Start(Level1);
        var ball = All<BallBehaviour>()[0];
        ball.SpeedUp();
        ball.SpeedUp();
        ball.Increase();
        ball.Increase();
        // Two SpeedUp calls give 10 and two Increase calls give a scale of 1.4.
        Assert.Equal(10, ball.Speed);
        Assert.Equal(1.4f, ball.transform.localScale.x, 3);

        ball.SetDefaultParameters();
        Assert.Equal(5, ball.Speed);
        Assert.Equal(1, ball.transform.localScale.x);
    }

    [Fact]
    public void RecordAndUnlockedIndexAreOnlyRaised()
    {
        Start();
        // These values are set after Start cleared the prefs, so the run sees a record of 999 for
        // index 0 and an unlocked index of 2.
        PlayerPrefs.SetInt(Preferences.MAX_UNLOCKED_INDEX, 2);
        PlayerPrefs.SetInt(Preferences.LEVEL_RECORD + 0, 999);
        Do("click Play", "click Level 1", "jump", "wait 355");
        Assert.Contains("Record: Record 999", Screen);
        Assert.Equal(2, PlayerPrefs.GetInt(Preferences.MAX_UNLOCKED_INDEX, 0));
    }

    [Fact]
    public void LevelCountsOnlyItsDirectChildBricks()
    {
        var level = new GameObject("Level");
        // The level is built while inactive, and the count is read only after it is activated.
        level.SetActive(false);
        var counter = level.AddComponent<LevelBehaviour>();
        var brick = new GameObject("Brick");
        brick.AddComponent<BrickBehaviour>();
        brick.transform.parent = level.transform;
        var holder = new GameObject("Holder");
        holder.transform.parent = level.transform;
        var nested = new GameObject("Nested Brick");
        nested.AddComponent<BonusBrickBehaviour>();
        nested.transform.parent = holder.transform;

        level.SetActive(true);
        // The bonus brick under Holder is not counted.
        Assert.Equal(1, counter.BrickAmount);
    }

    [Fact]
    public void ExtraBallInTheDangerZoneIsOnlyRemoved()
    {
        Start(Level1);
        Do("jump", "wait 1");
        // The copy is placed at y -5.5, low enough that it is removed on the next wait.
        Object.Instantiate(All<BallBehaviour>()[0].gameObject, new Vector3(3, -5.5f, 0), Quaternion.identity);
        Assert.Equal(2, All<BallBehaviour>().Length);

        Do("wait 1");
        Assert.Single(All<BallBehaviour>());
        // Removing the extra ball costs no life.
        Assert.Contains("HP: 3", Screen);
    }

    [Fact]
    public void BonusThatReachesTheDangerZoneIsLost()
    {
        Start(Level1);
        Do("jump", "wait 170");
        Assert.Contains("Speed Up: [speed up]", Screen);

        Do("right 30", "wait 60");
        Assert.DoesNotContain("Speed Up:", Screen);
    }
}
