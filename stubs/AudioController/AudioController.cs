// Stand-in for the audio controller plug-in: plays no sound, prints what would be played.
using System;

/// <summary>Plays named sounds (here: prints them).</summary>
public static class AudioController
{
    /// <summary>Prints the sound's name.</summary>
    public static void Play(string name)
    {
        Console.WriteLine("[audio] play " + name);
    }
}
