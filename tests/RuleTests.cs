/*
 * Checks the level rules without playing: the ring count per level from Difficult.PlatNum, and, by
 * calling PassPlat and setting arrivePlat directly, the streak score, the progress bar and the
 * rings built ahead.
 */
using Xunit;

public class RuleTests
{
    [Fact]
    public void PlatNumGrowsOneARingFromLevelThreeAndStopsAtSixtyEight()
    {
        Assert.Equal(18, Difficult.PlatNum(0));
        Assert.Equal(18, Difficult.PlatNum(2));
        // One more ring per level from level 3: 18 + (3 − 2) = 19, up to 18 + (52 − 2) = 68, the
        // cap.
        Assert.Equal(19, Difficult.PlatNum(3));
        Assert.Equal(68, Difficult.PlatNum(52));
        Assert.Equal(68, Difficult.PlatNum(500));
    }

    [Fact]
    public void StreakScoreProgressAndTheRingsBuiltAhead()
    {
        Scene scene = Launch.Fresh(2);
        scene.mainLogic.arrivePlat = 3;
        Assert.Contains(Scene.Active<Plat>(), p => p.index() == 11);
        for (int i = 0; i < 3; i++)
        {
            // Three passes in a row score streaks 1, 2 and 3 times the shown level 3: 3 + 6 + 9 =
            // 18.
            scene.mainLogic.PassPlat();
        }
        Assert.Contains("Score: 18", scene.Screen());
        // Fits (arrivePlat 3 + 1) over PlatNum(2) = 18.
        Assert.Equal(4f / 18, scene.ui.transform.Find("Progress").GetComponent<UnityEngine.UI.Image>().fillAmount, 4);

        int built = Scene.Active<Plat>().Count;
        // Each setting builds the ring eight deeper: 9 builds ring 17, the last of the 18, while
        // 10 would need a ring 18 the level lacks, so only one ring is added.
        scene.mainLogic.arrivePlat = 9;
        scene.mainLogic.arrivePlat = 10;
        Assert.Equal(built + 1, Scene.Active<Plat>().Count);
        Assert.Contains(Scene.Active<Plat>(), p => p.index() == 17);
    }
}
