/*
 * Turns horizontal drags into yaw rotation of the cylinder. Touch down records the current angle,
 * and each move sets the angle to that start minus the drag x times degrees-per-pixel times 1.5.
 * With the default 360 degrees per screen width, a full-width drag turns 540 degrees. Every touch
 * also closes the shop, and rotation is ignored while the game is over.
 */
using DG.Tweening;
using BraraNex.TouchManager;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;

public class TouchManager : MonoBehaviour
{
    [SerializeField] private Transform m_Cylinder;

    private BraraNex.TouchManager.TouchManager m_Manager;

    [SerializeField] private float m_ScreenWidthDegree = 360;
    private float m_PerDegree;
    private float m_TouchDegree;

    /// <summary>
    /// Starting at NaN makes the first assignment in Start always apply, since NaN never equals a
    /// value.
    /// </summary>
    private float m_Degree = float.NaN;

    private float m_TouchSpeed = 1.5f;

    public float worldDegree
    {
        get { return m_Degree; }
        set
        {
            // Equal values and exactly 360 are skipped, leaving the rotation untouched.
            if (m_Degree == value || value == 360) return;

            m_Degree = value;
            m_Cylinder.localRotation = Quaternion.Euler(0, m_Degree, 0);
        }
    }

    private void Start()
    {
        m_Manager = BraraNex.TouchManager.TouchManager.instance;
        m_Manager.onTouchDown2D.AddListener(OnTouchDown);

        m_Manager.onTouchMove.AddListener(OnTouchMove);
        m_Manager.onTouchUp.AddListener((index) =>
        {
   
            isStable = true;
            inter_time = 3;

        });
        
        // On a 1080-pixel-wide screen this gives one third of a degree per pixel.
        m_PerDegree = m_ScreenWidthDegree / Screen.width;
        worldDegree = 0;
    }

    private bool isStable = true;

    public void InitData()
    {
        // Sets the field directly rather than going through the setter, so the rotation is applied
        // even when the angle is already 0.
        m_Degree = 0;
        m_Cylinder.localRotation = Quaternion.Euler(0, m_Degree, 0);
    }

    private void OnTouchDown(Collider2D collider, int touchID)
    {
        UI._instance.CloseShop();
        if (GameManager.mainLogic.gameOver)
            return;
        m_TouchDegree = worldDegree;
        isStable = false;
    }

    static float  inter_time = 30;

    private void OnTouchMove(Vector2 offsetValue, int touchID)
    {
        UI._instance.CloseShop();
        isStable = false;
        if (GameManager.mainLogic.gameOver)
            return;
        var moveDegree = offsetValue.x * m_PerDegree * m_TouchSpeed;
        worldDegree = m_TouchDegree - moveDegree;
        // This stores the quaternion's y component, not an angle in degrees.
        moveRotationY = m_Cylinder.localRotation.y;
    }
    public float moveRotationY;
    public float upRotationY;
    /// <summary>
    /// Compares the quaternion y recorded at the last move with the current one and turns the
    /// cylinder by 50 degrees about its local y axis, in a direction that depends on the sign of
    /// the difference.
    /// </summary>
    private void OnTouchUp() {
        upRotationY = m_Cylinder.localRotation.y;
        if (GameManager.mainLogic.gameOver)
            return;
        if (moveRotationY - upRotationY > 0)            {
            m_Cylinder.Rotate(Vector3.up * 50);


        }
        else  if (moveRotationY - upRotationY < 0) {
            m_Cylinder.Rotate( Vector3.down*50);
        }
        else {

            return;
        }

    }

    private void Update()
    {

    }
}
