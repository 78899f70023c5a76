// Plays the engine's part: builds the menu and the game scene in code, as the engine would from its scene
// files, loads the menu and runs frames on typed commands. Art and sound are blank named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// What a button's click calls, as set in the scene.
/// </summary>
public class Button : MonoBehaviour
{
    public Action OnClick;
}

public static class Game
{
    private static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();
    private static GameState _gameState;

    public static void Load()
    {
        Engine.Reset();
        _assets.Clear();
        _gameState = new GameState { name = "Game State" };
        SceneManager.Scenes[0] = BuildMenu;
        SceneManager.Scenes[1] = BuildGame;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed command; false once the game is to end.
    /// </summary>
    public static bool Run(string command)
    {
        var words = command.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1] : "";
        int.TryParse(argument, out var frames);
        switch (words[0])
        {
            case "click":
                var button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == argument);
                if (button == null)
                {
                    Console.WriteLine("no button " + argument);
                    break;
                }

                button.OnClick();
                Engine.Frame();
                break;
            case "left":
            case "right":
                Input.Horizontal = words[0] == "left" ? -1 : 1;
                Frames(frames);
                Input.Horizontal = 0;
                break;
            case "jump":
            case "escape":
                Input.Press(words[0] == "jump" ? "Jump" : "Escape");
                Engine.Frame();
                break;
            case "wait":
                Frames(frames);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click NAME, left N, right N, jump, escape, wait N, quit");
                break;
        }

        return !Application.QuitRequested;
    }

    public static string Screen()
    {
        var lines = new List<string>();
        foreach (var component in Object.FindObjectsOfType<Component>())
        {
            var name = component.gameObject.name;
            if (component is TextMeshProUGUI text)
            {
                lines.Add($"{name}: {text.text}");
            }
            else if (component is Image image)
            {
                lines.Add($"{name}: [{image.sprite?.name}]");
            }
            else if (component is SpriteRenderer renderer)
            {
                var position = component.transform.position;
                lines.Add($"{name}: [{renderer.sprite?.name}] at ({position.x:0.##}, {position.y:0.##}) scale {component.transform.localScale.x:0.##}");
            }
        }

        return string.Join(Environment.NewLine, lines);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.QuitRequested; i++)
        {
            Engine.Frame();
        }
    }

    private static void BuildMenu()
    {
        var music = Make("Music");
        Add<BackgroundMusic>(music);
        Add<AudioSource>(music, "clip", Asset<AudioClip>("music"));
        var levels = Window("Levels");
        Add<HideOnEscape>(levels);
        var play = Make("Play");
        SetClick(play, Add<PlayButton>(play, "_levelsWindow", levels).ShowLevelsWindow);
        for (int i = 0; i < 2; i++)
        {
            var index = i;
            var level = Make("Level " + (i + 1), levels);
            Add<Image>(level);
            Add<LevelButton>(level, "_unlockedSprite", Asset<Sprite>("unlocked"), "_lockedSprite", Asset<Sprite>("locked"), "_levelIndex", i);
            var launch = Add<LaunchLevelButton>(level);
            SetClick(level, () => launch.LaunchLevel(index));
        }

        var sound = Make("Sound");
        Add<Image>(sound);
        SetClick(sound, Add<SoundButton>(sound, "_soundOnSprite", Asset<Sprite>("sound on"), "_muteSprite", Asset<Sprite>("mute")).ChangeSoundState);
        var exit = Make("Exit");
        SetClick(exit, Add<ExitButton>(exit).Exit);
    }

    private static void BuildGame()
    {
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var ballPrefab = Ball(prefabs, 0);
        var expansion = Bonus<ExpansionBonus>(prefabs, "Expansion");
        var multiply = Bonus<MultiplyBonus>(prefabs, "Multiply", "_ballPrefab", ballPrefab);
        var speedUp = Bonus<SpeedUpBonus>(prefabs, "Speed Up");
        var level1 = Make("Level 1", prefabs);
        Add<LevelBehaviour>(level1);
        Brick(level1, "Strong Brick", 0, 2);
        Brick(level1, "Speed Up Brick", 1, 1, speedUp);
        Brick(level1, "Expansion Brick", 2, 1, expansion);
        Brick(level1, "Multiply Brick", 3, 1, multiply);
        Brick(level1, "Brick", 4, 1);
        var level2 = Make("Level 2", prefabs);
        Add<LevelBehaviour>(level2);
        Brick(level2, "Brick", 2, 1);
        Brick(level2, "Strong Brick", 3, 2);
        Add<HorizontalMoveBehaviour>(Body("Obstacle", level2, 0, 0.5f, 1, 0.5f, "obstacle", true), "_speed", 2f);

        Add<PadController>(Body("Pad", null, 0, -4, 2, 0.5f, "pad", true), "_deltaX", 5f, "_gameState", _gameState);
        var ball = Ball(null, -3.5f);
        Body("Left Wall", null, -5, 0, 1, 12);
        Body("Right Wall", null, 5, 0, 1, 12);
        Body("Top Wall", null, 0, 5, 11, 1);
        var dangerZone = Body("Danger Zone", null, 0, -5.5f, 12, 1);
        dangerZone.tag = "Danger Zone";
        dangerZone.GetComponent<BoxCollider2D>().isTrigger = true;
        Add<HP>(Text("HP"), "_gameState", _gameState);
        Add<Points>(Text("Points"), "_gameState", _gameState, "_prefix", "Score ");
        Add<Level>(Text("Level"), "_gameState", _gameState, "_prefix", "Level ");

        var nextLevelWindow = Window("Next Level");
        var gameOverWindow = Window("Game Over");
        var pauseWindow = Window("Pause");
        var game = Make("Game");
        var gameController = Add<GameController>(game, "_ball", ball.GetComponent<BallBehaviour>(), "_gameState", _gameState,
            "_levelPrefabs", new List<GameObject> { level1, level2 }, "_gameOverWindow", gameOverWindow, "_nextLevelWindow", nextLevelWindow);
        Add<DestroySoundPlayer>(game, "_destroySound", Asset<AudioClip>("destroy"), "_gameState", _gameState);
        Add<PauseManager>(game, "_pauseWindow", pauseWindow);

        Add<RecordText>(Text("Record", nextLevelWindow), "_gameState", _gameState, "_prefix", "Record ");
        Add<HpPointsText>(Text("HP Points", nextLevelWindow), "_gameState", _gameState, "_prefix", "Lives ");
        Add<AllPointsText>(Text("All Points", nextLevelWindow), "_gameState", _gameState, "_prefix", "Total ");
        var next = Make("Next", nextLevelWindow);
        SetClick(next, Add<NextLevelButton>(next, "_gameController", gameController).NextLevel);
        var restart = Make("Restart", gameOverWindow);
        SetClick(restart, Add<RestartButton>(restart, "_gameController", gameController).RestartGame);
        foreach (var window in new[] { nextLevelWindow, gameOverWindow, pauseWindow })
        {
            var menu = Make("Menu", window);
            SetClick(menu, Add<NavigationButton>(menu, "_sceneIndex", 0).Navigate);
        }
    }

    private static GameObject Ball(GameObject parent, float y)
    {
        var ball = Body("Ball", parent, 0, y, 0.5f, 0.5f, "ball", false);
        Add<BallBehaviour>(ball, "_defaultSpeed", 5f, "_gameState", _gameState);
        return ball;
    }

    private static GameObject Bonus<T>(GameObject parent, string name, params object[] fields) where T : BonusBehaviour, new()
    {
        var bonus = Body(name, parent, 0, 0, 0.5f, 0.5f, name.ToLower(), false);
        bonus.GetComponent<BoxCollider2D>().isTrigger = true;
        Add<T>(bonus, fields.Append("_speed").Append(6f).ToArray());
        return bonus;
    }

    private static void Brick(GameObject level, string name, float y, int strength, GameObject bonus = null)
    {
        var brick = Body(name, level, 0, y, 1, 0.5f);
        Add<SpriteRenderer>(brick);
        var fields = new object[] { "_gameState", _gameState, "_strength", strength, "_destroySound", Asset<AudioClip>("hit"),
            "_brickSprites", new List<Sprite> { Asset<Sprite>("brick"), Asset<Sprite>("strong brick") } };
        if (bonus == null)
        {
            Add<BrickBehaviour>(brick, fields);
        }
        else
        {
            Add<BonusBrickBehaviour>(brick, fields.Append("_bonusPrefab").Append(bonus).ToArray());
        }
    }

    private static GameObject Body(string name, GameObject parent, float x, float y, float width, float height, string sprite = null, bool? kinematic = null)
    {
        var body = Make(name, parent, x, y);
        Add<BoxCollider2D>(body, "size", new Vector2(width, height));
        if (sprite != null)
        {
            Add<SpriteRenderer>(body, "sprite", Asset<Sprite>(sprite));
        }

        if (kinematic != null)
        {
            Add<Rigidbody2D>(body, "isKinematic", kinematic.Value);
        }

        return body;
    }

    private static GameObject Text(string name, GameObject parent = null)
    {
        var text = Make(name, parent);
        Add<TextMeshProUGUI>(text);
        return text;
    }

    private static GameObject Window(string name)
    {
        var window = Make(name);
        window.SetActive(false);
        return window;
    }

    private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// Adds a component and sets its fields by name, private ones too, as the engine does from a scene.
    /// </summary>
    private static T Add<T>(GameObject target, params object[] fields) where T : Component, new()
    {
        var component = target.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = null;
            for (var type = typeof(T); field == null; type = type.BaseType)
            {
                field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }

            field.SetValue(component, fields[i + 1]);
        }

        return component;
    }

    private static void SetClick(GameObject target, Action click)
    {
        target.AddComponent<Button>().OnClick = click;
        if (target.GetComponent<Image>() == null)
        {
            Add<TextMeshProUGUI>(target, "text", target.name);
        }
    }

    private static T Asset<T>(string name) where T : Object, new()
    {
        if (!_assets.TryGetValue(name, out var asset))
        {
            _assets[name] = asset = new T { name = name };
        }

        return (T)asset;
    }
}
