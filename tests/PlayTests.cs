/*
 * Plays single moments of a level through Launch's aiming helpers and reads the results off the
 * scene: a bounce on a safe part, a pass through a gap, a fall onto a trap, a trap smashed after a
 * streak, and the finish. Sounds and vibration are checked in the text printed while frames run,
 * scores and labels through Scene.Screen, and saved values in the prefs file.
 */
using System.IO;
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    private static Rigidbody Body(Scene scene)
    {
        return scene.ball.GetComponent<Rigidbody>();
    }

    [Fact]
    public void SafePartBouncesTheBallLeavesADecalAndResetsTheStreak()
    {
        Scene scene = Launch.Fresh();
        Launch.PassRings(scene, 1);
        Assert.Equal(1, scene.mainLogic.passPlatWithOutStop);
        Plat ring = Launch.Aim(scene, "safe");
        string printed = Launch.Printed(() => Launch.RunUntil(scene, () => Body(scene).velocity.y > 0, 5));
        // A bounce sends the ball up at more than 14 and at most 15 units a second.
        Assert.True(Body(scene).velocity.y > 14 && Body(scene).velocity.y <= 15);
        Assert.Contains("[audio] play 球落下", printed);
        Assert.Contains("[vibration]", printed);
        Assert.Equal(0, scene.mainLogic.passPlatWithOutStop);
        Assert.Contains(ring.parts, p => p.GetComponentInChildren<HitEffect>() != null);

        // With vibration off, the next bounce on the same unturned ring still plays the sound but
        // prints no vibration.
        scene.mainLogic.isVibration = false;
        scene.Run(1.5f);
        printed = Launch.Printed(() => Launch.RunUntil(scene, () => Body(scene).velocity.y > 0, 5));
        Assert.Contains("[audio] play 球落下", printed);
        Assert.DoesNotContain("[vibration]", printed);
    }

    [Fact]
    public void GapBreaksTheRingScoresThePopupAndBuildsTheRingEightAhead()
    {
        Scene scene = Launch.Fresh();
        Plat ring = Launch.Aim(scene, "gap");
        Launch.RunUntil(scene, () => ring.isFall, 5);
        Assert.Contains("Score: 1", scene.Screen());
        Assert.Contains("JumpScore(Clone): +1", scene.Screen());
        // One ring of PlatNum(0) = 18 reached.
        Assert.Equal(1f / 18, scene.ui.transform.Find("Progress").GetComponent<Image>().fillAmount, 4);
        // The score is already in the prefs file, written as key, type and value split by tabs.
        Assert.Contains("save - score\tint\t1", File.ReadAllText(PlayerPrefs.path));
        // Passing ring 0 builds ring 8, so eight rings stay ahead of the ball.
        Assert.Contains(Scene.Active<Plat>(), p => p.index() == 8);

        // 0.6 s in, the remaining parts have flown out and shrunk; by 0.8 s the ring is inactive
        // and back under the Pool object, and by 2 s the +1 popup is gone.
        scene.Run(0.6f);
        PlatPart part = ring.parts.First(p => p.gameObject.activeSelf);
        Assert.NotEqual(Vector3.zero, part.transform.localPosition);
        Assert.True(part.transform.localScale.x < 1);
        scene.Run(0.2f);
        Assert.False(ring.gameObject.activeSelf);
        Assert.Equal("Pool", ring.transform.parent.name);
        scene.Run(1.2f);
        Assert.Empty(Scene.Active<JumpScore>());
    }

    [Fact]
    public void TrapEndsTheLevelWithTheReachedPercentAndAShakeInSlowedTime()
    {
        Scene scene = Launch.Fresh(3);
        Launch.Die(scene);
        Assert.True(scene.ui.m_fail.gameObject.activeSelf);
        // Ring 5 of PlatNum(3) = 19 reached: 5 / 19 ≈ 26.3%, shown as 26%.
        Assert.Contains("Process: 26% COMPLETED", scene.Screen());
        Assert.True(scene.camera.GetComponent<ProCamera2DShake>().isShaking);
        // The shake plays at time scale 1, which rises to 1.4 within 0.6 s.
        Assert.Equal(1f, Time.timeScale);
        scene.Run(0.6f);
        Assert.Equal(1.4f, Time.timeScale);
    }

    [Fact]
    public void AfterThreeGapsInARowTheBallSmashesATrapInItsColour()
    {
        Scene scene = Launch.Fresh(3);
        // Five gaps in a row leave a streak of 5, past the three after which the ball smashes a
        // trap.
        Launch.PassRings(scene, 5);
        Plat trap = Launch.Aim(scene, "trap");
        string printed = Launch.Printed(() => Launch.RunUntil(scene, () => trap.isFall, 5));
        Assert.Contains("[audio] play 墨汁声", printed);
        Assert.False(scene.mainLogic.gameOver);
        Color ball = scene.ball.color;
        // The smashed trap's remaining parts take the ball's colour.
        Assert.All(trap.parts.Where(p => p.gameObject.activeSelf), p => Assert.Equal(ball, p.platColor));
    }

    [Fact]
    public void FinishPassesTheLevelAndStartsTheNextTwoSecondsLater()
    {
        Scene scene = Launch.Fresh();
        Launch.PlayToEnd(scene, 60);
        Assert.Contains("SuccessText:  Level 1 Passed!", scene.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("save - level"));
        Assert.False(scene.camera.GetComponent<ProCamera2D>().enabled);
        // The camera stops following and rests between 19 and 20, while the ball lands below 3 on
        // the finish.
        Assert.InRange(scene.camera.position.y, 19f, 20f);
        Assert.True(scene.ball.transform.position.y < 3);

        // The next level starts between 1.5 and 1.65 s of run time after the finish, with 8 new
        // rings and the ball back at the launch height of 114.
        scene.Run(1.5f);
        Assert.True(scene.mainLogic.gameOver);
        scene.Run(0.15f);
        Assert.False(scene.mainLogic.gameOver);
        Assert.Contains("CurrentLevel: 2", scene.Screen());
        Assert.Equal(8, Scene.Active<Plat>().Count);
        Assert.Equal(114f, scene.ball.transform.position.y, 1);
        scene.Run(0.5f);
        Assert.False(scene.ui.m_success.gameObject.activeSelf);
        Assert.True(scene.ball.transform.position.y < 113);
    }
}
