/*
 * Checks the first moments of a launch: the level labels, the rings laid out under the ball in the
 * level's colours, the ball dropping with the camera behind it, and drags that turn the tower.
 * PlatExtensions reads a ring's depth from its name for these tests and the other test files.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LaunchBuildsTheSavedLevelBelowTheBallInItsColoursAndDropsTheBall()
    {
        Scene scene = Launch.Fresh();
        string screen = scene.Screen();
        Assert.Contains("CurrentLevel: 1", screen);
        Assert.Contains("NextLevel: 2", screen);

        List<Plat> rings = Scene.Active<Plat>().OrderBy(p => p.index()).ToList();
        Assert.Equal(8, rings.Count);
        Assert.Equal("Plat_0_0 - 0", rings[0].name);
        for (int i = 0; i < 8; i++)
        {
            Assert.Same(scene.world, rings[i].transform.parent);
            // Rings are 6 apart from 109 down, so ring 7 sits at 67.
            Assert.Equal(109f - 6 * i, rings[i].transform.position.y, 3);
            Assert.StartsWith("Plat_0_", rings[i].name);
        }
        // The ball starts 5 above the top ring.
        Assert.Equal(114f, scene.ball.transform.position.y, 3);

        ValueManager.PlatColor colours = GameManager.value.GetLevelColors(0);
        Assert.Equal(colours.ball, scene.ball.GetComponent<MeshRenderer>().material.color);
        Assert.Equal(colours.cylinder, scene.world.Find("Cylinder").GetComponent<MeshRenderer>().material.color);

        scene.Run(0.5f);
        Assert.True(scene.ball.transform.position.y < 113f);
        // The camera follows 8 above the ball.
        Assert.Equal(scene.ball.transform.position.y + 8, scene.camera.position.y, 3);
    }

    [Fact]
    public void DragTurnsTheTowerHalfADegreeAPixelUntilTheLevelEnds()
    {
        Scene scene = Launch.Fresh();
        Plat ring = scene.NextRing();
        float before = ring.parts[4].transform.rotation.eulerAngles.y;
        // 300 px of drag turn the tower by −150°, half a degree a pixel against the drag's sign,
        // and the ring's parts turn with it.
        scene.Drag(300);
        Assert.Equal(-150f, Scene.Signed(scene.world.localEulerAngles.y), 2);
        Assert.Equal(Scene.Signed(before - 150), Scene.Signed(ring.parts[4].transform.rotation.eulerAngles.y), 2);
        Assert.Contains("turned -150.0 degrees", scene.Screen());

        // Once the level has ended, drags no longer turn the tower.
        scene.mainLogic.GameOver(true);
        scene.Drag(-100);
        Assert.Equal(-150f, Scene.Signed(scene.world.localEulerAngles.y), 2);
    }
}

public static class PlatExtensions
{
    /// <summary>The ring's depth, from the " - N" its name ends with.</summary>
    public static int index(this Plat plat)
    {
        // For "Plat_0_0 - 4" the text after the last space is "4"; a name without a number there
        // makes int.Parse throw.
        return int.Parse(plat.name.Substring(plat.name.LastIndexOf(' ') + 1));
    }
}
