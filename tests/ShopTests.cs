/*
 * Covers the power-up shop and the other panels: the shop on launch while a rewarded video is
 * ready, the invincible and shield power-ups with their draining icons, the rate prompt, the
 * panels' zoom and slide, the level's colour set and the canvas size. Trap brings both power-up
 * tests to the same moment, a ball falling onto a trap with both power-ups in hand.
 */
using BraraNex.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static GameObject Panel(Scene s, string name)
    {
        return s.ui.transform.Find(name).gameObject;
    }

    static void Near(Color e, Color a)
    {
        // Sum of the four channel differences; below 0.02 allows for rounding in a blended colour.
        float d = Mathf.Abs(e.r - a.r) + Mathf.Abs(e.g - a.g) + Mathf.Abs(e.b - a.b) + Mathf.Abs(e.a - a.a);
        Assert.True(d < 0.02f, e + " != " + a);
    }

    /// Takes the power-ups, steers gaps to that depth, ends the streak (its super pass breaks traps) on a safe part, aims a trap.
    static Plat Trap(Scene s, int depth)
    {
        Assert.True(s.Click("GetTools"));
        // Steers only rings whose gap is not already under the ball, waiting for each to fall.
        while (s.NextRing().index() < depth)
        {
            Plat ring = s.NextRing();
            if (Scene.UnderBall(ring, s.ball.transform.position) != "gap")
            {
                Launch.Aim(s, "gap");
            }
            Launch.RunUntil(s, () => ring.isFall, 3);
        }
        Launch.Aim(s, "safe");
        // The bounce on a safe part brings the streak back to 0.
        Launch.RunUntil(s, () => s.mainLogic.passPlatWithOutStop == 0, 3);
        Plat trap = Launch.Aim(s, "trap");
        // Returns once the ball is falling toward the aimed trap, before it lands.
        Launch.RunUntil(s, () => s.ball.GetComponent<Rigidbody>().velocity.y < 0, 3);
        return trap;
    }

    [Fact]
    public void ShopOffersBothPowerUpsForAVideoAndClosesOnATouch()
    {
        Scene scene = Launch.Fresh();
        Assert.True(Panel(scene, "Panel_Shop").activeSelf);
        // A drag counts as the touch that closes the shop; the panel is gone after its 0.6 s hide.
        scene.Drag(10);
        scene.Run(0.6f);
        Assert.False(Panel(scene, "Panel_Shop").activeSelf);

        scene = Launch.Again();
        Assert.True(Panel(scene, "Panel_Shop").activeSelf);
        int placement = -1;
        var reward = IronSource.Agent.onRewardedVideoRewarded;
        // The reward callback is wrapped so that the placement ADManager holds at the moment of
        // reward can be read, and the original handler still runs.
        IronSource.Agent.onRewardedVideoRewarded = p =>
        {
            placement = ADManager.Instance.PlacementName;
            reward(p);
        };
        Assert.Contains("show rewarded video", Launch.Printed(() => scene.Click("GetTools")));
        Assert.Equal(1, placement);
        // One video grants both power-ups, shown as two icons and counted in Havetools.
        Assert.True(scene.ui.Invincible.gameObject.activeSelf);
        Assert.True(scene.ui.Invisible.gameObject.activeSelf);
        Assert.Equal(2, scene.mainLogic.Havetools);
        scene.Run(0.6f);
        Assert.False(Panel(scene, "Panel_Shop").activeSelf);

        IronSource.Agent.rewardedVideoReady = false;
        // Scene.Launch is called directly because Launch.Again would make the video ready again.
        Assert.False(Panel(Scene.Launch(7), "Panel_Shop").activeSelf);
    }

    [Fact]
    public void InvincibleBreaksTrapsForThreeSecondsThenShieldsWhileItsIconDrains()
    {
        Scene scene = Launch.Fresh(3);
        Plat ring = Trap(scene, 5);
        Image icon = scene.ui.Invincible.GetComponent<Image>();
        // Unscaled start time, so that the later run can stop 2 s after the click.
        float start = Time.unscaledTime;
        Assert.True(scene.Click("Invincible"));
        Assert.Equal(Color.gray, icon.color);
        Launch.RunUntil(scene, () => ring.isFall, 2);
        // The smashed trap counts as a pass, and the ball keeps falling.
        Assert.Equal(1, scene.mainLogic.passPlatWithOutStop);
        Assert.True(scene.ball.GetComponent<Rigidbody>().velocity.y < 0);
        // If run time is unscaled and play runs at time scale 1.4, this fits three seconds of
        // invincibility: 2 s is 2.8 game seconds, still invincible, and 2.2 s is 3.08, past it.
        scene.Run(2f - (Time.unscaledTime - start));
        Assert.True(scene.mainLogic.Invincible);
        Assert.False(scene.mainLogic.gameOver);
        scene.Run(0.2f);
        Assert.False(scene.mainLogic.Invincible);
        // When invincibility ends, the shield takes over on the same icon with the invisible
        // sprite, and the icon drains and hides within 1.5 s more.
        Assert.True(scene.mainLogic.Invisiable);
        Assert.Equal("invisible", icon.overrideSprite.name);
        scene.Run(1f);
        Assert.InRange(icon.fillAmount, 0.15f, 0.4f);
        Assert.True(icon.gameObject.activeSelf);
        scene.Run(0.5f);
        Assert.False(icon.gameObject.activeSelf);
    }

    [Fact]
    public void ShieldBouncesTheBallOffATrapAndDrainsItsIconOverFourSeconds()
    {
        Scene scene = Launch.Fresh(3);
        Trap(scene, 5);
        Image icon = scene.ui.Invisible.GetComponent<Image>();
        Assert.True(scene.Click("Invisible"));
        Assert.True(scene.mainLogic.Invisiable);
        // The icon turns gray when the shield meets the trap; a single bounce sound means the ball
        // bounced once.
        string printed = Launch.Printed(() => Launch.RunUntil(scene, () => icon.color == Color.gray, 2));
        Assert.Single(printed.Split('\n'), line => line.Contains("[audio] play 球落下"));
        float y = scene.ball.transform.position.y;
        scene.Run(0.1f);
        // The ball moves up off the trap instead of ending the level.
        Assert.True(scene.ball.transform.position.y > y);
        Assert.False(scene.mainLogic.gameOver);
        scene.Run(1.33f);
        // About 1.4 s after the hit, half the fill is left, which fits a four-second drain at time
        // scale 1.4: 1.43 × 1.4 ≈ 2 of 4.
        Assert.InRange(icon.fillAmount, 0.4f, 0.6f);
        scene.Run(1.6f);
        // About 3 s after the hit, over 4 game seconds, both the icon and the shield are gone.
        Assert.False(icon.gameObject.activeSelf);
        Assert.False(scene.mainLogic.Invisiable);
    }

    [Fact]
    public void RatePromptShowsOnceAfterItsDeadlineInsteadOfTheShop()
    {
        Launch.Fresh();
        // Saved rate state whose deadline has already passed.
        PlayerPrefs.SetInt("save - Ratetime", 1);
        PlayerPrefs.SetString("save - time", "010100");
        PlayerPrefs.Save();
        PlayerPrefs.Unload();
        Scene scene = Launch.Again();
        Assert.True(Panel(scene, "Panel_Rate").activeSelf);
        // The rate prompt takes the shop's place on this launch.
        Assert.False(Panel(scene, "Panel_Shop").activeSelf);
        Assert.True(scene.Click("Rate"));
        scene.Run(0.6f);
        Assert.False(Panel(scene, "Panel_Rate").activeSelf);

        PlayerPrefs.Unload();
        // Once rated, the prompt does not return on the next launch.
        Assert.False(Panel(Launch.Again(), "Panel_Rate").activeSelf);
    }

    [Fact]
    public void PanelsZoomOrSlideToTheirRestingPlaceAndOut()
    {
        Scene scene = Launch.Fresh();
        PanelView rate = Panel(scene, "Panel_Rate").GetComponent<PanelView>();
        PanelView shop = Panel(scene, "Panel_Shop").GetComponent<PanelView>();
        // Moved off centre to check that a zoom leaves the panel's own position alone.
        rate.rectTransform.anchoredPosition = new Vector2(30, 40);
        rate.Show();
        // Show starts the zoom from scale zero at once.
        Assert.Equal(Vector3.zero, rate.rectTransform.localScale);
        scene.Run(0.6f);
        Assert.True(rate.gameObject.activeSelf);
        Assert.Equal(new Vector2(30, 40), rate.rectTransform.anchoredPosition);
        Assert.Equal(Vector3.one, rate.rectTransform.localScale);
        Assert.Equal(1f, rate.alpha, 3);

        rate.Hide();
        shop.Hide();
        scene.Run(0.6f);
        Assert.False(rate.gameObject.activeSelf);
        Assert.False(shop.gameObject.activeSelf);
        // The shop slides out to 200 below its place.
        Assert.Equal(new Vector2(0, -200), shop.rectTransform.anchoredPosition);

        shop.Show();
        // It slides back in from 200 above.
        Assert.Equal(new Vector2(0, 200), shop.rectTransform.anchoredPosition);
        scene.Run(0.6f);
        Assert.True(shop.gameObject.activeSelf);
        Assert.Equal(Vector2.zero, shop.rectTransform.anchoredPosition);
        Assert.Equal(1f, shop.alpha, 3);

        // A zoom hide leaves the scale at zero, and the next slide show must still end at scale
        // one.
        shop.hideEffect = PanelEffectType.zoom;
        shop.Hide();
        scene.Run(0.6f);
        shop.Show();
        scene.Run(0.6f);
        Assert.Equal(Vector3.one, shop.rectTransform.localScale);
    }

    [Fact]
    public void LevelTakesItsColourSetForBallTowerFinishAndBackground()
    {
        Scene scene = Launch.Fresh(4);
        ValueManager.PlatColor set = GameManager.value.GetLevelColors(4);
        Assert.Equal(1, set.index);
        Assert.Equal(set.ball, scene.ball.GetComponent<MeshRenderer>().material.color);
        Assert.Equal(set.cylinder, scene.world.Find("Cylinder").GetComponent<MeshRenderer>().material.color);
        Assert.Equal(set.ball, scene.world.Find("FinishPlat").GetComponent<MeshRenderer>().material.color);

        Transform bg = scene.ui.transform.Find("Background");
        Image image = bg.GetComponent<Image>();
        Color from = set.background;
        Color to = set.backgroundTo;
        // The background colours are applied with alpha 0.7.
        from.a = to.a = 0.7f;
        Assert.Same(set.BgMaterial, image.material);
        Near(from, image.color);
        ParticleSystem.MinMaxGradient start = bg.Find("BackgroundParticles").GetComponent<ParticleSystem>().main.startColor;
        Assert.Equal(from, start.colorMin);
        Assert.Equal(to, start.colorMax);
        // The image blends from one colour to the other; 10 / 1.4 run seconds fits a 10-second
        // blend at time scale 1.4.
        scene.Run(10f / 1.4f);
        Near(to, image.color);

        Material material = new Material();
        BG gradient = new GameObject("BG").AddComponent<BG>();
        // BG keeps its material in a private field, set here by reflection through Scene.Set.
        Scene.Set(gradient, "m_material", material);
        gradient.ChangerColor(Color.red, Color.blue);
        Assert.Equal(Color.red, material.GetColor("Color1"));
        Assert.Equal(Color.blue, material.GetColor("Color2"));
    }

    static UICanvas Canvas(Vector2 reference, float match, float inset)
    {
        GameObject go = new GameObject("Canvas", typeof(RectTransform));
        // Built inactive so that the scaler, layer and inset are in place before the canvas
        // activates and computes its size.
        go.SetActive(false);
        CanvasScaler scaler = go.AddComponent<CanvasScaler>();
        scaler.referenceResolution = reference;
        scaler.matchWidthOrHeight = match;
        UICanvas canvas = go.AddComponent<UICanvas>();
        canvas.canvasScaler = scaler;
        canvas.uiLayer = (RectTransform)go.transform;
        // A negative inset pulls the layer's right edge in.
        canvas.uiLayer.offsetMax = new Vector2(inset, 0);
        go.SetActive(true);
        return canvas;
    }

    [Fact]
    public void CanvasSizeFollowsTheScreenOnTheMatchedSideLessTheInset()
    {
        Scene scene = Launch.Fresh();
        Assert.Equal(new Vector2(1080, 1920), scene.ui.GetComponent<UICanvas>().uiSize);
        UICanvas width = Canvas(new Vector2(720, 1280), 0, 0);
        UICanvas height = Canvas(new Vector2(1080, 1080), 1, -20);
        scene.Run(Scene.Frame);
        // Width matched to 720 on the 1080 × 1920 screen, the same 9:16 shape, gives the whole 720
        // × 1280 reference.
        Assert.Equal(new Vector2(720, 1280), width.uiSize);
        // Height matched to 1080 gives a width of 1080 × 1080 / 1920 = 607.5, and the asserted
        // size takes the 20 off both sides.
        Assert.Equal(607.5f - 20, height.uiSize.x, 2);
        Assert.Equal(1080f - 20, height.uiSize.y, 2);
    }
}
