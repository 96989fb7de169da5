// Stand-in for the IronSource ads SDK: no ads; a rewarded video is ready and rewards at once; each call prints a line.
using System;

/// <summary>The ads agent: rewarded videos, banner and interstitials.</summary>
public class IronSource
{
    private static IronSource agent;

    /// <summary>The one agent, made at first use.</summary>
    public static IronSource Agent
    {
        get
        {
            if (agent == null)
            {
                agent = new IronSource();
            }
            return agent;
        }
    }

    /// <summary>Stand-in only: whether a rewarded video is ready (a test may set it false).</summary>
    public bool rewardedVideoReady = true;

    /// <summary>Called with the placement name when a rewarded video has been watched.</summary>
    public Action<string> onRewardedVideoRewarded;

    /// <summary>True while the banner is shown.</summary>
    public bool bannerShown { get; private set; }

    /// <summary>How many interstitials were shown.</summary>
    public int interstitialsShown { get; private set; }

    /// <summary>Whether a rewarded video can be shown now.</summary>
    public bool isRewardedVideoAvailable()
    {
        Console.WriteLine("[ironsource] rewarded video available: " + (rewardedVideoReady ? "yes" : "no"));
        return rewardedVideoReady;
    }

    /// <summary>Shows a rewarded video; when one is ready it rewards at once.</summary>
    public void showRewardedVideo(string placementName)
    {
        if (!rewardedVideoReady)
        {
            Console.WriteLine("[ironsource] show rewarded video " + placementName + ": none ready, nothing shown");
            return;
        }
        Console.WriteLine("[ironsource] show rewarded video " + placementName + ": watched, rewarding");
        if (onRewardedVideoRewarded != null)
        {
            onRewardedVideoRewarded(placementName);
        }
    }

    /// <summary>Shows the banner.</summary>
    public void displayBanner()
    {
        bannerShown = true;
        Console.WriteLine("[ironsource] display banner");
    }

    /// <summary>Hides the banner.</summary>
    public void hideBanner()
    {
        bannerShown = false;
        Console.WriteLine("[ironsource] hide banner");
    }

    /// <summary>Shows an interstitial ad.</summary>
    public void showInterstitial()
    {
        interstitialsShown++;
        Console.WriteLine("[ironsource] show interstitial #" + interstitialsShown);
    }
}
