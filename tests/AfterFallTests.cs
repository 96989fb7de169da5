/*
 * Checks what follows a fall onto a trap at saved level 3: the revive offered for a rewarded
 * video, the replay after an interstitial, and the new-record badge. Each test starts with
 * Launch.Fresh(3), and Launch.Die leaves the ball dead on ring 5's trap with a known score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AfterFallTests
{
    [Fact]
    public void ReviveForAVideoPutsTheBallOverARebuiltSafeRingOncePerLevel()
    {
        Scene scene = Launch.Fresh(3);
        string printed = Launch.Printed(() => Launch.Die(scene));
        Assert.Contains("[facebook] event play_fail_level value=3 floors=4 have_tools=0 used=0", printed);
        Assert.Empty(ADManager.Instance.dic);
        Assert.True(IronSource.Agent.bannerShown);
        // Taken before the revive so that the ball's new height can be checked against the ring it
        // died on.
        Plat trap = scene.NextRing();

        printed = Launch.Printed(() => Assert.True(scene.Click("Revive")));
        Assert.Contains("[ironsource] show rewarded video second_chance", printed);
        Assert.False(scene.ui.m_fail.gameObject.activeSelf);
        Assert.False(scene.mainLogic.gameOver);
        Assert.False(IronSource.Agent.bannerShown);
        // The revive lifts the ball to 10 units above the ring it fell on.
        Assert.Equal(trap.transform.position.y + 10, scene.ball.transform.position.y, 3);
        // The ring under the ball is built anew, and the ball now hangs over one of its safe
        // parts.
        Plat rebuilt = scene.NextRing();
        Assert.Equal("Plat_0_0 - 4", rebuilt.name);
        Assert.Equal("safe", Scene.UnderBall(rebuilt, scene.ball.transform.position));

        // A second death in the same level: after a bounce, one pass and a trap, the fail panel
        // returns without its revive button, so the revive is offered once per level.
        Launch.RunUntil(scene, () => scene.ball.GetComponent<Rigidbody>().velocity.y > 0, 3);
        Launch.PassRings(scene, 1);
        Launch.Aim(scene, "trap");
        Launch.RunUntil(scene, () => scene.mainLogic.gameOver, 5);
        Assert.True(scene.ui.m_fail.gameObject.activeSelf);
        Assert.False(scene.ui.m_fail.m_ReviveBtn.gameObject.activeSelf);

        Scene noVideo = Launch.Fresh(3);
        // Set after the launch because Launch.Again makes the video ready on every launch; with no
        // video ready, the first fall already hides the revive.
        IronSource.Agent.rewardedVideoReady = false;
        Launch.Die(noVideo);
        Assert.False(noVideo.ui.m_fail.m_ReviveBtn.gameObject.activeSelf);
    }

    [Fact]
    public void ReplayRepeatsTheLevelFromTheTopWithScoreZeroAfterAnInterstitial()
    {
        Scene scene = Launch.Fresh(3);
        Launch.Die(scene);
        // Counted before the click so that exactly one interstitial can be matched to the replay.
        int interstitials = IronSource.Agent.interstitialsShown;
        Assert.True(scene.Click("Replay"));
        Assert.Equal(interstitials + 1, IronSource.Agent.interstitialsShown);
        Assert.False(scene.ui.m_fail.gameObject.activeSelf);
        scene.Run(1f);
        Assert.False(scene.mainLogic.gameOver);
        // Saved level 3 shows as level 4, as level 0 shows as 1 in StartTests, so the replay has
        // not advanced the level.
        Assert.Contains("CurrentLevel: 4", scene.Screen());
        Assert.Contains("Score: 0", scene.Screen());
        Assert.Equal(8, Scene.Active<Plat>().Count);
        Assert.Equal("Plat_0_0 - 0", scene.NextRing().name);
        // The ball starts more than 4 units above the top ring again.
        Assert.True(scene.ball.transform.position.y > scene.NextRing().transform.position.y + 4);
    }

    [Fact]
    public void AFallAfterANewBestShowsTheRecordAndTheNextFallWithoutOneDoesNot()
    {
        Scene scene = Launch.Fresh(3);
        Launch.Die(scene);
        GameObject badge = scene.ui.m_fail.transform.Find("NewRecord").gameObject;
        Assert.True(badge.activeSelf);
        // The asserted sum fits a pass scoring its streak times the shown level 4: Die's streaks
        // 1, 2, then 1, then 1, 2 give 4 + 8 + 4 + 4 + 8 = 28.
        Assert.Contains("Record: 28", scene.Screen());

        scene.Click("Replay");
        scene.Run(1f);
        // A bounce before each pass keeps every streak at 1, so five passes score 5 × 4 = 20,
        // below the record of 28, and the badge stays hidden.
        for (int i = 0; i < 5; i++)
        {
            Launch.Bounce(scene);
            Launch.PassRings(scene, 1);
        }
        Launch.Aim(scene, "trap");
        Launch.RunUntil(scene, () => scene.mainLogic.gameOver, 5);
        Assert.Contains("Score: 20", scene.Screen());
        Assert.False(badge.activeSelf);
    }
}
