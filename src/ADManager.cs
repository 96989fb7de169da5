using System.Collections.Generic;

/// <summary>
/// Shows rewarded videos, banners and interstitials, and hands out the reward of the placement
/// that asked for the video.
/// </summary>
public class ADManager
{
    private static ADManager m_Instance;

    /// <summary>
    /// Created on first use.
    /// </summary>
    public static ADManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ADManager();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Parameters of the next analytics event; callers clear it after each event.
    /// </summary>
    public Dictionary<string, object> dic = new Dictionary<string, object>();

    /// <summary>
    /// What the next reward is for: 0 nothing, 1 the shop's power-ups, 2 the second chance.
    /// </summary>
    public int PlacementName;

    /// <summary>
    /// Listens for rewards. The listener is assigned, not added, so launching again does not
    /// reward twice.
    /// </summary>
    public void InitAD()
    {
        IronSource.Agent.onRewardedVideoRewarded = OnRewardedVideoRewarded;
    }

    public void ShowRewardAD(string placement)
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo(placement);
        }
    }

    /// <summary>
    /// Gives the reward of the current placement, then clears the placement.
    /// </summary>
    private void OnRewardedVideoRewarded(string placement)
    {
        switch (PlacementName)
        {
            case 2:
                GameManager.mainLogic.Revive();
                break;
            case 1:
                UI._instance.Invincible.gameObject.SetActive(true);
                UI._instance.Invisible.gameObject.SetActive(true);
                GameManager.mainLogic.Havetools = 2;
                UI._instance.CloseShop();
                break;
        }
        PlacementName = 0;
    }

    public void DisplayBanner()
    {
        IronSource.Agent.displayBanner();
    }

    public void HideBanner()
    {
        IronSource.Agent.hideBanner();
    }

    public void PassLevelSuccess()
    {
        IronSource.Agent.showInterstitial();
    }

    public void PassLevelDefault()
    {
        IronSource.Agent.showInterstitial();
    }
}
