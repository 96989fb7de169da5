/*
 * Runs one level of a ball-down-a-tower game. InitLevelData resets score, revives and the level
 * UI. StartGame then calls Init to reset player, camera and layout, recolours the world and spawns
 * the first 8 platforms. As the ball reaches platforms, the arrivePlat setter lazily spawns the
 * platform 8 below, and PassPlat adds streak-based score and progress. GameOver either advances
 * the level and schedules StartGame, or shows the fail panel. From there, Revive restarts from the
 * current platform once per level and otherwise repeats the level.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class MainLogic : MonoBehaviour
{
    public bool gameOver
    {
        get { return m_GameOver; }
        set { m_GameOver = value; }
    }

    public int ReviveTimes {
        get { return m_ReviveTimes; }
    }

    public Transform World
    {
        get { return m_PlatLayer; }
    }

    [SerializeField] Ball m_Player;
    [SerializeField] private Cylinder m_Cylinder;
    [SerializeField] private MeshRenderer m_LevelOver;
    [SerializeField] private Transform m_PlatLayer;
    [SerializeField] private float m_CyliderHeight = 30;
    [SerializeField] private float m_PlatDistance = 6;
    [SerializeField] private int m_PreparePlatNum = 6;

    [Title("UI")] [SerializeField] private Background m_Background;

    public int loss;
    private Vector3 m_PlayerCore;
    private ValueManager.PlatColor m_PlatColor;
    private int m_ReviveTimes;
    private Plat[] m_Plats;
    private bool m_GameOver;
    private int m_CurrentLevel;
    private int m_CurrentScore;
    private int m_PassPlatWithOutStop;

    /// <summary>
    /// Write-only. Repeating the same index is ignored, so each newly reached platform triggers
    /// exactly one spawn check.
    /// </summary>
    public int arrivePlat
    {
        set
        {
            if (m_CurrentArrive == value) return;

            m_CurrentArrive = value;
            CheckShowPlat();
            GameManager.ui.hideBestScore = true;
        }
    }

    /// <summary>
    /// Overwritten in Init from Difficult.PlatNum for the current level.
    /// </summary>
    private int m_PlatNum = 28;
    private int m_CurrentArrive = -1;
    private float m_StartPlatY;

    public int passPlatWithOutStop
    {
        get { return m_PassPlatWithOutStop; }
        set { m_PassPlatWithOutStop = value; }
    }

    public bool Invisiable;

    public bool Invincible;

    public int Used;

    public int Havetools;

    public bool isVibration = true;
    public bool isVoice = true;

    private void Start()
    {
        m_Cylinder.height = m_CyliderHeight;
    }


    public bool IsShowShop=true;

    /// <summary>
    /// Invoked by name from GoNextLevel and RepeatCurrentLevel, so the method name must stay as is.
    /// The shop opens only when ShowRate is false and a rewarded video is ready.
    /// </summary>
    public void StartGame()
    {
        if (!GameManager.userData.ShowRate()&&IronSource.Agent.isRewardedVideoAvailable())
        {
            UI._instance.ShowShop();
        }

        
        IsSecondChance = 0;
        // Init must run before CreateStartPlat because it sets m_PlatNum and m_StartPlatY, which
        // the platform array size and positions depend on.
        Init();
        Havetools = 0;
        Debug.Log("开始游戏");
        UI._instance.m_fail.gameObject.SetActive(false);
        PlatData.GetInstance();
        GameManager.camera2D.Follow(true);
        GameManager.touch.InitData();
        // Must run before CreateStartPlat, since CreatePlat copies m_PlatColor onto each platform.
        ChangeWorldColor();
        CreateStartPlat();

        m_Player.sleep = false;
        SuGameSdk.Agent.startLevel(m_CurrentLevel.ToString());
        // The shared tracking dictionary is filled, sent with the event and then cleared, so the
        // next event starts from an empty dictionary.
        ADManager.Instance.dic.Add(TrackingHelper.IsSecondChance,IsSecondChance);
        ADManager.Instance.dic.Add(TrackingHelper.Beginfloors,m_CurrentArrive);
        Facebook.Unity.FB.LogAppEvent(TrackingHelper.GaPlayStartLevel,m_CurrentLevel,ADManager.Instance.dic);
        ADManager.Instance.dic.Clear();
        ADManager.Instance.HideBanner();
    }

    public void ChangeWorldColor()
    {
        m_PlatColor = GameManager.value.GetLevelColors(m_CurrentLevel);
        m_Player.color = m_PlatColor.ball;
        m_Cylinder.color = m_PlatColor.cylinder;
        m_LevelOver.material.color = m_PlatColor.ball;
        m_Background.ChangeMaterial(m_PlatColor.BgMaterial);
        m_Background.ChangeColor(m_PlatColor.background, m_PlatColor.backgroundTo);
    }

    private void Init()
    {
        UI._instance.Invincible.GetComponent<Image>().overrideSprite = Resources.Load("invincible",typeof(Sprite)) as Sprite;

        IsShowShop = true;
        ClearPlat();
        UI._instance.HideIcon();
        Used = 0;
        ADManager.Instance.PlacementName = 0;
        Time.timeScale = 1.4f;
        m_CurrentLevel = GameManager.userData.level;
        m_GameOver = false;
        m_Player.sleep = true;
        m_CurrentArrive = -1;
        m_PlatNum = Difficult.PlatNum(m_CurrentLevel);
        // Worked example with spacing 6: for 18 platforms the player starts at y 114 and
        // m_StartPlatY is 115, so platform k sits at 109 - 6k. For 28 platforms everything rises
        // by 60. In both cases the lowest platform ends at local y 7, because its height is 109 -
        // 17 * spacing whatever the count.
        m_PlayerCore = new Vector3(0, 111 + 3 + (m_PlatNum - 18) * m_PlatDistance, -3);
        m_StartPlatY = m_PlayerCore.y - 5 + m_PlatDistance;
        m_PassPlatWithOutStop = 0;
        m_Player.transform.localPosition = m_PlayerCore;
        // Camera starts 8 units above the ball.
        GameManager.camera2D.SetPosition(m_PlayerCore.y + 8);
        GameManager.camera2D.Init();
    }

    public int IsSecondChance;
    public bool InitLevelData()
    {
        m_ReviveTimes = 1;
        m_CurrentScore = 0;
        m_CurrentLevel = GameManager.userData.level;
        GameManager.ui.level = m_CurrentLevel;
        GameManager.ui.progress = 0;
        GameManager.ui.hideBestScore = false;
        GameManager.ui.UpdateBestScore();
        GameManager.ui.UpdateCurrentScore(m_CurrentScore);
        return true;
    }

    public void PassPlat()
    {
        m_PassPlatWithOutStop += 1;
        // Score grows with the streak. At level 3, the third pass in a row gives (3+1)*3 = 12
        // points.
        int score = (m_CurrentLevel + 1) * m_PassPlatWithOutStop;
        m_CurrentScore += score;
        GameManager.userData.score = m_CurrentScore;
        GameManager.ui.UpdateCurrentScore(m_CurrentScore);
        GameManager.ui.JumpScore(score, m_Player.transform);

        // The 1f forces float division. Reaching index 9 of 20 platforms gives 10/20 = 0.5.
        float process = (m_CurrentArrive + 1) * 1f / m_PlatNum;
        GameManager.ui.progress = process;
    }

    /// <summary>
    /// Resets both power-up icons and flags and stops every coroutine on this component before
    /// reporting the outcome. After this the ball sleeps and touch input is ignored until a
    /// restart.
    /// </summary>
    public void GameOver(bool success)
    {
        UI._instance.Invincible.GetComponent<Image>().color = Color.white;
        UI._instance.Invisible.GetComponent<Image>().color = Color.white;
        StopAllCoroutines();
        UI._instance.Invincible.GetComponent<Image>().fillAmount = 1;
        UI._instance.Invisible.GetComponent<Image>().fillAmount = 1;
        Invincible = false;
        Invisiable = false;


        m_GameOver = true;
        m_Player.sleep = true;
        if (success)
        {
            SuGameSdk.Agent.finishLevel(m_CurrentLevel.ToString());
            ADManager.Instance.PassLevelSuccess();
                      UI._instance.m_success.gameObject.SetActive(true);
            Debug.Log("关卡成功");
            GameManager.ui.m_success.gameObject.SetActive(true);

            GameManager.ui.m_success.Success = (GameManager.userData.level+1).ToString();
            GameManager.camera2D.Shake(true, true);
            Facebook.Unity.FB.LogAppEvent(TrackingHelper.GaPlayFinishLevel,m_CurrentLevel,ADManager.Instance.dic);
            ADManager.Instance.dic.Clear();
            UI._instance. m_fail.m_ReviveBtn.gameObject.SetActive(true);
            // GoNextLevel schedules the next StartGame two seconds later.
            GoNextLevel();
        }
        else
        {
            // The revive button is offered only while a revive is left for this level.
            if (m_ReviveTimes > 0)
            {
                UI._instance.m_fail.m_ReviveBtn.gameObject.SetActive(true);
                Facebook.Unity.FB.LogAppEvent(TrackingHelper.GaRewardedFunnelSecondChanceButtonSlotShow);
                SuGameSdk.Agent.sendSimpleEvent(TrackingHelper.GaRewardedFunnelSecondChanceButtonSlotShow);
            }
            else
            {
                UI._instance.m_fail.m_ReviveBtn.gameObject.SetActive(false);

            }
            ADManager.Instance.dic.Add(TrackingHelper.Floors,m_CurrentArrive);
            ADManager.Instance.dic.Add(TrackingHelper.HaveTools,Havetools);
            ADManager.Instance.dic.Add(TrackingHelper.Used,Used);
            Facebook.Unity.FB.LogAppEvent(TrackingHelper.GaPlayFailLevel,m_CurrentLevel,ADManager.Instance.dic);
            ADManager.Instance.dic.Clear();
            SuGameSdk.Agent.failLevel(m_CurrentLevel.ToString());
            Debug.Log("关卡失败");
            GameManager.camera2D.Shake(true, false);
            GameManager.ui.m_fail.gameObject.SetActive(true);
            ADManager.Instance.DisplayBanner();
            float temp = (m_CurrentArrive + 1) * 1f / m_PlatNum;
            // Shown as a whole percentage. Reaching index 4 of 20 platforms gives 25.
            GameManager.ui.m_fail.Process = (int) (temp * 100);
        }
    }

    public void GoNextLevel()
    {
        loss = 0;
        // The stored level is bumped before InitLevelData so it reads the new level.
        GameManager.userData.level++;
        InitLevelData();
        Debug.Log("进入下一关");
        Invoke("StartGame", 2);
    }

    public void RepeatCurrentLevel()
    {
        Debug.Log("重复当前关卡");
        InitLevelData();
        Invoke("StartGame", 1f);
    }



    /// <summary>
    /// InitLevelData grants one revive per level. The first call resumes play in place, and any
    /// later call repeats the level after one second.
    /// </summary>
    public void Revive()
    {
                SuGameSdk.Agent.startLevel(m_CurrentLevel.ToString());
        if (m_ReviveTimes > 0)
        {
            Debug.Log("当前通过的平台序列号" +m_CurrentArrive+ "复活");
            m_ReviveTimes--;
            IsSecondChance = 1;
            Restart();
        }
        else//第二次复活，安排重新开始
        {
            RepeatCurrentLevel();
        }


    }
    /// <summary>
    /// Reads platforms at m_CurrentArrive and m_CurrentArrive + 1, so a platform must have been
    /// reached and the one below it spawned. The ball drops in 10 units above the next platform,
    /// and the current slot gets a rebuilt, unrotated platform built from PlatData.
    /// </summary>
    private void Restart()
    {
        m_GameOver = false;
        GameManager.touch.InitData();
        ADManager.Instance.HideBanner();
        UI._instance.m_fail.gameObject.SetActive(false);
        var platPosition = m_Plats[m_CurrentArrive + 1].transform.position;
        m_Player.transform.position = new Vector3(m_Player.transform.position.x, platPosition.y + 10,
            m_Player.transform.position.z);
        GameManager.camera2D.SetPosition(m_PlayerCore.y + 8);
        m_Plats[m_CurrentArrive] = CreatePlat(0, m_CurrentArrive, true);
        m_Plats[m_CurrentArrive].transform.localRotation = Quaternion.Euler(Vector3.zero);
        m_Player.sleep = false;
        GameManager.camera2D.Follow(true);
    }

    private void CreateStartPlat()
    {
        // The array has one slot per platform in the level. Slots stay null until spawned.
        m_Plats = new Plat[m_PlatNum];

        int preCount = 8;

        for (int i = 0; i < preCount; i++)
        {
            SpawnPlat(m_CurrentLevel, i);
        }
    }

    /// <summary>
    /// Returns every spawned platform through Remove and drops the array, so a new level starts
    /// with no leftovers.
    /// </summary>
    private void ClearPlat()
    {
        if (m_Plats != null)
        {


            foreach (var plat in m_Plats)
            {
                if (plat != null)
                    plat.Remove();
            }
            m_Plats = null;

            Debug.LogWarning("清除完毕");
        }
    }

    /// <summary>
    /// Keeps spawning 8 platforms ahead of the ball. Reaching platform 3 spawns platform 11, and
    /// indexes past the level's end spawn nothing.
    /// </summary>
    private void CheckShowPlat()
    {
        // 检查是否需要生成平台
        int showPlatIndex = m_CurrentArrive + 8;
        if (showPlatIndex >= m_PlatNum)
        {
            return;
        }

        // 检查平台是否存在
        if (m_Plats[showPlatIndex] != null)
        {
            Debug.LogWarning("当前平台存在");
            return;
        }

        SpawnPlat(m_CurrentLevel, showPlatIndex);
    }

    private void SpawnPlat(int level, int deep, bool rebuild = false)
    {
        m_Plats[deep] = CreatePlat(level, deep, false);
    }

    /// <summary>
    /// Platforms come from the pool and are configured by Difficult using a tier. Levels up to 2
    /// use tier 0, 3 to 5 use tier 1, 6 to 8 use tier 2, and beyond that the tier is level / 5, so
    /// level 12 gives 2 and level 15 gives 3.
    /// </summary>
    private Plat CreatePlat(int level, int deep, bool rebuild = false)
    {
        var item = BraraNex.PoolManager.Pool.Spawn("Plat").GetComponent<Plat>();
        if (rebuild)
        {
            PlatData.InitPlatData(0, 0, item);
        }
        else if (level <= 2)
        {
            Difficult.GetPlat(item, 0, deep);
        }
        else if (level <= 5)
        {
            Difficult.GetPlat(item, 1, deep);
        }
        else if (level <= 8)
        {
            Difficult.GetPlat(item, 2, deep);
        }
        else
        {
            Difficult.GetPlat(item, level / 5, deep);
        }

        item.name += " - " + deep;
        item.transform.SetParent(m_PlatLayer);
        item.OnInit();
        // The first platform and rebuilt ones face forward, while all others get a random
        // whole-degree yaw from 0 to 359.
        if (deep == 0 || rebuild)
        {
            item.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else
        {
            item.transform.localRotation =
                Quaternion.Euler(new Vector3(0, UnityEngine.Random.Range(0, 360), 0));
        }

        item.index = deep;
        // Each platform sits one spacing below the previous, starting one spacing under
        // m_StartPlatY.
        item.transform.localPosition = new Vector3(0, m_StartPlatY - (deep + 1) * m_PlatDistance, 0);
        item.platColor = m_PlatColor.plat;
        item.triggerColor = m_PlatColor.trigger;
        return item;
    }
}
