using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's canvas: level and score HUD, score pop-ups, the fail and success panels, the shop
/// and rate prompts and the two power-up icons.
/// </summary>
public class UI : MonoBehaviour
{
    public static UI _instance;

    public Panel_Fail m_fail;
    public Panel_Success m_success;
    /// <summary> Power-up icons, shown after the shop's rewarded video. </summary>
    public Button Invincible;
    public Button Invisible;

    [SerializeField]
    private Ball m_Ball;
    [SerializeField]
    private Text m_CurrentLevel;
    [SerializeField]
    private Text m_NextLevel;
    [SerializeField]
    private Image m_Progress;
    [SerializeField]
    private Text m_BestScore;
    [SerializeField]
    private Text m_CurrentScore;
    [SerializeField]
    private Panel_Open m_Shop;
    [SerializeField]
    private Panel_Open m_Rate;
    /// <summary> Canvas height where score pop-ups appear. </summary>
    [SerializeField]
    private float m_JumpScoreHeight = 150;

    /// <summary>
    /// Levels count from 0; the HUD shows them from 1.
    /// </summary>
    public int level
    {
        set
        {
            m_CurrentLevel.text = (value + 1).ToString();
            m_NextLevel.text = (value + 2).ToString();
        }
    }

    /// <summary> 0 to 1 along the level. </summary>
    public float progress
    {
        set { m_Progress.fillAmount = value; }
    }

    public bool hideBestScore
    {
        set { m_BestScore.gameObject.SetActive(!value); }
    }

    private void Awake()
    {
        _instance = this;
    }

    public void Init()
    {
        m_fail.gameObject.SetActive(false);
        m_success.gameObject.SetActive(false);
        HideIcon();
    }

    public void UpdateBestScore()
    {
        m_BestScore.text = "BEST " + GameManager.userData.score;
    }

    public void UpdateCurrentScore(int score)
    {
        m_CurrentScore.text = score.ToString();
    }

    /// <summary>
    /// Pops up the points just won above the ball.
    /// </summary>
    public void JumpScore(int score, Transform ball)
    {
        GameObject item = BraraNex.PoolManager.Pool.Spawn("JumpScore");
        item.transform.SetParent(transform, false);
        item.transform.localPosition = new Vector3(ball.position.x * BraraNex.UI.AppConst.pixPerUnity, m_JumpScoreHeight, 0);
        item.GetComponent<JumpScore>().Show(score);
    }

    public void HideIcon()
    {
        Invincible.gameObject.SetActive(false);
        Invisible.gameObject.SetActive(false);
    }

    public void ShowShop()
    {
        m_Shop.Show();
    }

    public void CloseShop()
    {
        m_Shop.Hide();
    }

    public void ShowRate()
    {
        m_Rate.Show();
    }

    /// <summary>
    /// The shop's offer: a rewarded video for both power-ups.
    /// </summary>
    public void OnClickShop()
    {
        AudioController.Play("button");
        ADManager.Instance.PlacementName = 1;
        ADManager.Instance.ShowRewardAD(TrackingHelper.Tools);
    }

    public void OnClickRate()
    {
        m_Rate.Hide();
    }

    public void OnClickInvincible()
    {
        m_Ball.Invincible();
    }

    /// <summary> Turns on the shield. </summary>
    public void OnClickInvisible()
    {
        GameManager.mainLogic.Invisiable = true;
    }
}
