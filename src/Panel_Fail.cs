/*
 * Fail screen panel, reached as a lazily found singleton: GetInstance looks for it under the
 * UICanvas object and loads the prefab from Resources only when it is absent. Each time the panel
 * is enabled it resets success and hides the revive button when no rewarded video is ready. If
 * IsBest was set, it shows the new-record badge and best score, then clears IsBest so the badge
 * appears once per record. The two click handlers either start a rewarded ad for a second chance
 * or replay the current level.
 */
using BraraNex;
using UnityEngine;
using UnityEngine.UI;

public class Panel_Fail : PanelView
{
    public bool success = false;
    public Button m_ReviveBtn;
    [SerializeField]
    private Button m_ReplayBtn = null;

    [SerializeField]
    private GameObject m_newRecord = null;

    [SerializeField]
    private Text m_record = null;

    [SerializeField]
    private Text m_process = null;

    int m_failInter = 0;                                      

    private int m_Rate;
   
    /// <summary>
    /// For example, a value of 75 is shown as "75% COMPLETED".
    /// </summary>
    public int Process { set { m_process.text = value +"% COMPLETED"; } }
    public float BestScore { set { m_record.text = value + ""; } }

    public bool IsBest { get { return isBest; } set { isBest = value; } }
    private bool isBest = false;

    private static Panel_Fail m_Instance;

    public static Panel_Fail GetInstance()
    {                    
        //最好使用在Hierarchy中查找
        if (m_Instance == null)
        {
            //最好使用在Hierarchy中查找
            Transform trans = GameObject.Find("UICanvas").transform.Find("Panel_Fail");
            if (trans == null)
            {
                // Only the loaded prefab is passed to Instantiate, so the copy has no parent.
                m_Instance = Instantiate(Resources.Load<Panel_Fail>("Panel/Panel_Fail"));
            }
            else
            {
                m_Instance = trans.GetComponent<Panel_Fail>();
            }
        }
        return m_Instance;
    }
    void Start ()
    {      
    }

    private void OnEnable()
    {
        success = false;

        m_ReplayBtn.gameObject.SetActive(true);
        // Nothing in this class re-enables the revive button. It is hidden here when no rewarded
        // video is ready, and hidden again after use in OnClickSecondChance.
        if (!IronSource.Agent.isRewardedVideoAvailable())
        {
            m_ReviveBtn.gameObject.SetActive(false);
        }
        m_failInter++;
     
        m_newRecord.SetActive(isBest);
        if(isBest)
        {
            BestScore = GameManager.userData.score;
        }
        isBest = false;
    }

    private void OnDisable()
    {
      
    }
    public void ShowResatrt()
    {
        m_ReplayBtn.gameObject.SetActive(true);
    }

    public void OnClickSecondChance()
    {
        SuGameSdk.Agent.sendSimpleEvent(TrackingHelper.GaRewardedFunnelSecondChanceButtonSlotClick);
        Debug.Log("复活");

        AudioController.Play("button");
        ADManager.Instance.PlacementName = 2;
        ADManager.Instance.ShowRewardAD(TrackingHelper.SecondChance);
        ADManager.Instance.HideBanner();
        m_ReviveBtn.gameObject.SetActive(false);
    }

    public void Restart()
    {
        ADManager.Instance.PassLevelDefault();
        Debug.Log("重玩");

        AudioController.Play("button");
        GameManager.mainLogic.RepeatCurrentLevel();
        gameObject.SetActive(false);
        ADManager.Instance.HideBanner();
    }
}
