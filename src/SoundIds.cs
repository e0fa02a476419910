using UnityEngine;

/// <summary>
/// The sound names passed to AudioController.PlayMusic; each must match an audio item set up in
/// the scene's AudioController.
/// </summary>
public class SoundIds : MonoBehaviour
{
    public const string Background = "Background";
    public const string Clicker = "Clicker";
    public const string GameOver = "Gameover";
    public const string LevelUp = "Level up";
    public const string Matched = "Matched";
    public const string NoMoreMatch = "No more match";
    public const string NotMatch = "NotMatch";
    public const string UseSuggest = "Use suggest";
}
