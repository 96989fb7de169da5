using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the host's scene over a prefs file of the test's own, and plays it as a player would.
/// </summary>
public static class Launch
{
    public static string NewPrefs()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tower-" + System.Guid.NewGuid().ToString("N") + ".prefs");
        return PlayerPrefs.path;
    }

    /// <summary>A first launch over fresh prefs.</summary>
    public static Scene Fresh(int level = 0)
    {
        NewPrefs();
        if (level > 0)
        {
            PlayerPrefs.SetInt("save - level", level);
            PlayerPrefs.Save();
            PlayerPrefs.Unload();
        }
        return Again();
    }

    /// <summary>A new launch over the same prefs file.</summary>
    public static Scene Again()
    {
        IronSource.Agent.rewardedVideoReady = true;
        return Scene.Launch(7);
    }
}
