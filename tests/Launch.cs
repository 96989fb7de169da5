using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the host's scene over a prefs file of the test's own, and plays it as a player would:
/// through the host's run, drag and click.
/// </summary>
public static class Launch
{
    /// <summary>A first launch over fresh prefs, optionally with a saved level.</summary>
    public static Scene Fresh(int level = 0)
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tower-" + Guid.NewGuid().ToString("N") + ".prefs");
        PlayerPrefs.Unload();
        if (level > 0)
        {
            PlayerPrefs.SetInt("save - level", level);
            PlayerPrefs.Save();
        }
        return Again();
    }

    /// <summary>A new launch over the same prefs file.</summary>
    public static Scene Again()
    {
        IronSource.Agent.rewardedVideoReady = true;
        return Scene.Launch(7);
    }

    /// <summary>Runs frames until the condition holds; fails after that many seconds.</summary>
    public static void RunUntil(Scene scene, Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds; t += Scene.Frame)
        {
            if (condition()) return;
            scene.Run(Scene.Frame);
        }
        Assert.True(condition(), "not reached in " + seconds + " s");
    }

    /// <summary>
    /// Turns the tower so that the next ring shows a gap, a safe part or a trap ("gap", "safe",
    /// "trap") under the ball, reading the angles as the screen command shows them.
    /// </summary>
    public static Plat Aim(Scene scene, string kind)
    {
        Plat ring = scene.NextRing();
        float best = float.NaN;
        float bestScore = float.MinValue;
        for (int angle = -180; angle < 180; angle += 5)
        {
            float nearest = 360;
            foreach (PlatPart part in ring.parts)
            {
                if (!part.gameObject.activeSelf) continue;
                float d = Math.Abs(Scene.Signed(angle - part.transform.rotation.eulerAngles.y));
                if (kind == "gap" || part.isTrigger == (kind == "trap")) nearest = Math.Min(nearest, d);
            }
            float score = kind == "gap" ? nearest : -nearest;
            if (score > bestScore)
            {
                bestScore = score;
                best = angle;
            }
        }
        scene.Drag(2 * best);
        Assert.Equal(kind, Scene.UnderBall(ring, scene.ball.transform.position));
        return ring;
    }

    /// <summary>Drops the ball through the gaps of that many rings in a row.</summary>
    public static void PassRings(Scene scene, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Plat ring = Aim(scene, "gap");
            RunUntil(scene, () => ring.isFall, 5);
        }
    }

    /// <summary>Bounces the ball once on a safe part of the next ring.</summary>
    public static void Bounce(Scene scene)
    {
        Aim(scene, "safe");
        RunUntil(scene, () => scene.ball.GetComponent<Rigidbody>().velocity.y > 0, 5);
    }

    /// <summary>
    /// On a saved level 3 (rings 5 and on have a trap): passes rings 0 to 4 with bounces on rings
    /// 2 and 3, so no streak of three smashes a ring, and drops the ball onto ring 5's trap.
    /// </summary>
    public static Plat Die(Scene scene)
    {
        PassRings(scene, 2);
        Bounce(scene);
        PassRings(scene, 1);
        Bounce(scene);
        PassRings(scene, 2);
        Plat trap = Aim(scene, "trap");
        RunUntil(scene, () => scene.mainLogic.gameOver, 5);
        return trap;
    }

    /// <summary>Steers every ring's gap under the ball until the level ends.</summary>
    public static void PlayToEnd(Scene scene, float seconds)
    {
        for (int frame = 0; frame < seconds / Scene.Frame && !scene.mainLogic.gameOver; frame++)
        {
            Plat ring = scene.NextRing();
            if (frame % 15 == 0 && ring != null && Scene.UnderBall(ring, scene.ball.transform.position) != "gap")
            {
                Aim(scene, "gap");
            }
            scene.Run(Scene.Frame);
        }
        Assert.True(scene.mainLogic.gameOver);
    }

    /// <summary>What the stand-ins print while the action runs.</summary>
    public static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return output.ToString();
    }
}
