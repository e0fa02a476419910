// Stand-in for the audio toolkit's AudioController. Sound is a device: it plays nothing and keeps
// what was played and stopped, for the host's print and the tests.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static readonly List<string> Log = new List<string>();

    public float Volume = 1;

    public static void PlayMusic(string name)
    {
        Log.Add("play " + name);
    }

    public static void StopMusic(float fadeOut)
    {
        Log.Add("stop music, fading " + fadeOut + " s");
    }
}
