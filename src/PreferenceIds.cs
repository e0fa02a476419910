/*
 * Holds the PlayerPrefs key strings; MainSceneManager reads the sound setting, best score and best
 * level under these.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class PreferenceIds
{
    public static string IS_SOUND_ON = "SoundOn";
    public static string BEST_LEVEL_INDEX = "BEST_LEVEL_INDEX";
    public static string BEST_SCORE = "BEST_SCORE";
    public static string IS_RATE_ANSWERED = "IS_RATE_ANSWERED";
}
