/*
 * PlayerPrefs key names shared by the menu, game and sound components.
 */
using UnityEngine;

public class Preferences
{
    public static string LEVEL_INDEX = "Level index";
    public static string MAX_UNLOCKED_INDEX = "Max unlocked index";
    /// <summary>
    /// Used as a prefix; the level index is appended per level.
    /// </summary>
    public static string LEVEL_RECORD = "Level Record";
    public static string SOUND = "Sound";
}
