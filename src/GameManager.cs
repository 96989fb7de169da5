/*
 * Acts as a scene-wide hub. Awake stores the single instance and fetches sibling manager
 * components from the same GameObject, so static accessors such as GameManager.ui or
 * GameManager.mainLogic return them. Reading an accessor before Awake has run dereferences a null
 * instance. Start then runs the first game setup: UI init, level data, StartGame, and finally
 * re-showing the world that Awake hid.
 */
using BraraNex;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public static ValueManager value
    {
        get { return instance.m_ValueManager; }
    }

    public static MainLogic mainLogic
    {
        get { return instance.m_MainLogic; }
    }

    public static CameraManager camera2D
    {
        get { return instance.m_CameraManager; }
    }

    public static UserDataManager userData
    {
        get { return instance.m_UserDataManager; }
    }

    public static TouchManager touch
    {
        get { return instance.m_TouchManager; }
    }

    public static UI ui
    {
        get { return instance.m_UI; }
    }

    [SerializeField] private UI m_UI;

    private ValueManager m_ValueManager;
    private MainLogic m_MainLogic;
    private CameraManager m_CameraManager;
    private UserDataManager m_UserDataManager;
    private TouchManager m_TouchManager;

    private void Awake()
    {
        instance = this;
        // All managers except the UI must sit on this same GameObject, since GetComponent only
        // looks there.
        m_UserDataManager = GetComponent<UserDataManager>();
        m_CameraManager = GetComponent<CameraManager>();
        m_ValueManager = GetComponent<ValueManager>();
        m_MainLogic = GetComponent<MainLogic>();
        m_TouchManager = GetComponent<TouchManager>();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The world stays hidden until Start has built the first level's platforms.
        m_MainLogic.World.gameObject.SetActive(false);

        // Turning the logger off silences every Debug call in the game, including the LogError
        // calls in the pause and quit handlers below.
        Debug.unityLogger.logEnabled = false;
        ADManager.Instance.InitAD();
    }

    void Start()
    {
        ui.Init();
        // StartGame's Init sets timeScale to 1.4 right after this, so the value 1 only holds until
        // then.
        Time.timeScale = 1;
        m_MainLogic.InitLevelData();
        m_MainLogic.StartGame();
        m_MainLogic.World.gameObject.SetActive(true);
        m_MainLogic.loss = 0;
    }

    void Updata()
    {

    }

    private void OnApplicationPause(bool pause)
    {
        Debug.LogError("Game Pause is:"+pause);
    }

    private void OnApplicationQuit()
    {
        Debug.LogError("GameEnd");
    }
}
