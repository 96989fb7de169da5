// Stand-in for the phone vibration plug-in: prints each vibration.
using System;

/// <summary>Vibrates the phone (here: prints it).</summary>
public static class Vibration
{
    /// <summary>Prints the vibration and its length.</summary>
    public static void Vibrate(long milliseconds)
    {
        Console.WriteLine("[vibration] vibrate " + milliseconds + " ms");
    }
}
