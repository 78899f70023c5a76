using UnityEngine;
using Xunit;
using static Player;

public class JobTests
{
    [Fact]
    public void LevelPickerShowsLockedLevelsAndHidesOnEscape()
    {
        Start("click Play");
        Assert.Contains("Level 1: [unlocked]", Screen);
        Assert.Contains("Level 2: [locked]", Screen);

        PlayerPrefs.SetInt(Preferences.MAX_UNLOCKED_INDEX, 1);
        Do("wait 1");
        Assert.Contains("Level 2: [unlocked]", Screen);

        Do("escape");
        Assert.DoesNotContain("Level 1", Screen);
    }

    [Fact]
    public void UnlockedLevelLaunchesAtItsIndexAndLockedOneDoesNothing()
    {
        Start("click Play", "click Level 2");
        Assert.Contains("Level 2: [locked]", Screen);

        PlayerPrefs.SetInt(Preferences.MAX_UNLOCKED_INDEX, 1);
        Do("click Level 2", "wait 49");
        Assert.Equal(1, PlayerPrefs.GetInt(Preferences.LEVEL_INDEX, 0));
        Assert.Contains("Level: Level 2", Screen);
        Assert.Contains("Obstacle: [obstacle] at (2, 0.5)", Screen);
    }

    [Fact]
    public void SoundSwitchMutesEverySoundAndMusicOutlivesSceneLoads()
    {
        Start();
        var music = All<BackgroundMusic>()[0];
        Do("click Sound");
        Assert.Contains("Sound: [mute]", Screen);
        Assert.Equal(0, PlayerPrefs.GetInt(Preferences.SOUND, 1));

        var heard = Do("click Play", "click Level 1", "jump", "wait 100");
        Assert.Contains("Score 10", Screen);
        Assert.DoesNotContain("sound", heard);

        Do("escape", "click Menu", "click Sound");
        Assert.Same(music, Assert.Single(All<BackgroundMusic>()));
        Assert.Contains("Sound: [sound on]", Screen);
        Assert.Contains("sound: hit", Do("click Play", "click Level 1", "jump", "wait 35"));
    }

    [Fact]
    public void ExitButtonQuits()
    {
        Start();
        Assert.False(Game.Run("click Exit"));
    }

    [Fact]
    public void PadMovesAndBallWaitsOnItThenFliesAtConstantSpeedAndBounces()
    {
        Start(Level1);
        Assert.Contains("HP: 3", Screen);
        Assert.Contains("Points: Score 0", Screen);

        Do("right 10", "jump");
        Assert.Contains("Pad: [pad] at (1, -4)", Screen);
        Assert.Contains("Ball: [ball] at (1, -3.5)", Screen);

        Do("wait 10");
        Assert.Contains("Ball: [ball] at (1, -2.5)", Screen);
        Do("wait 80");
        Assert.Contains("Ball: [ball] at (1, 3.1)", Screen);
        Do("wait 80");
        Assert.Contains("Ball: [ball] at (1, -2.3)", Screen);
    }

    [Fact]
    public void BallHitTakesStrengthAndLastHitDestroysTheBrick()
    {
        Start(Level1);
        var heard = Do("jump", "wait 35");
        Assert.Contains("sound: hit", heard);
        Assert.Contains("Strong Brick: [brick]", Screen);
        Assert.Contains("Points: Score 0", Screen);

        heard = Do("wait 60");
        Assert.Contains("sound: destroy", heard);
        Assert.DoesNotContain("Strong Brick", Screen);
        Assert.Contains("Points: Score 10", Screen);

        var ball = All<BallBehaviour>()[0].gameObject;
        Object.Instantiate(ball, ball.transform.position, Quaternion.identity);
        Do("wait 75");
        Assert.DoesNotContain("Speed Up Brick", Screen);
        Assert.Contains("Points: Score 20", Screen);
    }

    [Fact]
    public void CaughtBonusesSpeedUpExpandAndMultiplyTheBalls()
    {
        Start(Level1);
        Do("jump", "wait 170");
        Assert.Contains("Speed Up: [speed up]", Screen);

        Do("wait 40");
        Assert.DoesNotContain("Speed Up:", Screen);
        Assert.Equal(10, All<BallBehaviour>()[0].Speed);

        Do("wait 70");
        Assert.Contains("scale 1.4", Screen);

        Do("wait 65");
        var balls = All<BallBehaviour>();
        Assert.Equal(3, balls.Length);
        Assert.Equal(10, balls[1].Speed, 3);
        Assert.Equal(10, balls[2].Speed, 3);
    }

    [Fact]
    public void LostLastBallCostsALifeAndNoLivesEndTheGameUntilRestart()
    {
        Start(Level1);
        Do("jump", "right 20", "wait 60");
        Assert.Contains("HP: 2", Screen);
        Assert.Contains("Ball: [ball] at (2, -3.5)", Screen);

        Do("jump", "left 20", "wait 160", "jump", "right 20", "wait 60");
        Assert.Contains("HP: 0", Screen);
        Assert.Contains("Restart: Restart", Screen);

        Do("left 10", "click Restart");
        Assert.Contains("Pad: [pad] at (2, -4)", Screen);
        Assert.Contains("HP: 3", Screen);
        Assert.Contains("Strong Brick: [strong brick]", Screen);
        Assert.DoesNotContain("Restart", Screen);
    }

    [Fact]
    public void CompletedLevelSavesRecordAndUnlocksTheNextOneForTheNextRun()
    {
        Start(Level1);
        Do("jump", "wait 345");
        Assert.Equal(3, All<BallBehaviour>().Length);

        Do("wait 10");
        Assert.Contains("Record: Record 350", Screen);
        Assert.Contains("HP Points: Lives 300", Screen);
        Assert.Contains("All Points: Total 350", Screen);
        Assert.Contains("Ball: [ball] at (0, -3.5) scale 1", Screen);
        Assert.Single(All<BallBehaviour>());
        Do("left 10");
        Assert.Contains("Pad: [pad] at (0, -4)", Screen);

        var heard = Do("click Next");
        Assert.DoesNotContain("sound", heard);
        Assert.Contains("Level: Level 2", Screen);
        Assert.DoesNotContain("Record", Screen);
        Do("jump", "wait 1000");
        Assert.Contains("Record: Record 320", Screen);
        Assert.DoesNotContain("Next", Screen);

        Restart("click Play");
        Assert.Contains("Level 2: [unlocked]", Screen);
        Assert.Equal(350, PlayerPrefs.GetInt(Preferences.LEVEL_RECORD + 0, 0));
    }

    [Fact]
    public void EscapeStopsTimeUnderThePauseWindowAndEscapeAgainResumes()
    {
        Start(Level1);
        Do("jump", "wait 5", "escape", "wait 10");
        Assert.Contains("Menu: Menu", Screen);
        Assert.Contains("Ball: [ball] at (0, -2.9)", Screen);

        Do("escape", "wait 5");
        Assert.DoesNotContain("Menu", Screen);
        Assert.Contains("Ball: [ball] at (0, -2.4)", Screen);
    }

    [Fact]
    public void MenuButtonLoadsTheMenuAndAWrongSceneIsOnlyLogged()
    {
        Start(Level1);
        Do("escape", "click Menu");
        Assert.Contains("Sound: [sound on]", Screen);

        Do("click Play", "click Level 1", "jump", "wait 10");
        Assert.Contains("Ball: [ball] at (0, -2.5)", Screen);
        Do("escape");
        UnityEngine.SceneManagement.SceneManager.Scenes.Remove(0);
        Assert.Contains("Wrong scene index", Do("click Menu"));
        Assert.Contains("Menu: Menu", Screen);
    }
}
