/*
 * One piece of a Plat. Until its Plat falls, the piece stays pinned at local zero and may swing
 * about Y between two limits each physics step. Init restores its core rotation and scale, removes
 * any added Rigidbody and works out the swing range. ActiveDrop adds a Rigidbody, pushes the piece
 * along its right axis and shrinks it to zero, after which Init runs again. Swinging pauses while
 * the game is over.
 */
using DG.Tweening;
using UnityEngine;
public class PlatPart : MonoBehaviour
{
    [SerializeField]
    private Collider m_Collider = null;

    [SerializeField]
    private MeshRenderer m_Mesh = null;

    [SerializeField]
    private bool m_IsTrigger = false;

    /// <summary> 旋转极限 </summary>
    [SerializeField]
    private Vector2 m_Rotation = Vector2.zero;

    [SerializeField]
    private Vector3 m_CoreRotation = Vector3.zero;

    [SerializeField]
    private Vector3 m_CoreScale = Vector3.one;

    private float m_RotateSpeed;
    private float m_RecycleTime = 0.4f;

    private Rigidbody m_Rigidbody;
    private Vector3 m_CurrentRotation = Vector3.zero;
    private Tween m_Tween;
    private bool m_HasRotate;
    private Plat m_Plat;
    private float m_MinRotation;
    private float m_MaxRotation;
    private GameObject dirt;
    private bool isfall;

    public Color platColor { get { return m_Mesh.material.color; } set { m_Mesh.material.color = value; } }
    public bool isTrigger { get { return m_IsTrigger; } }
    public Vector2 rotation { set { m_Rotation = value; } }
    public Vector3 coreRotation { set { m_CoreRotation = value; } }
    public Vector3 coreScale { set { m_CoreScale = value; } }

    public void Init()
    {
        if (m_Tween != null) m_Tween.Kill();
        m_Tween = null;

        if (m_Rigidbody != null) Destroy(m_Rigidbody);
        m_Rigidbody = null;

        m_Collider.isTrigger = true;
        transform.localRotation = Quaternion.Euler(0f, m_CoreRotation.y, 0f);
        transform.localScale = m_CoreScale;
        m_CurrentRotation = m_CoreRotation;
        // Limits less than 5 degrees apart, such as 10 and 13, leave the part still; limits of 0
        // and 90 make it swing.
        m_HasRotate = Mathf.Abs(m_Rotation.x - m_Rotation.y) >= 5f;
        m_RotateSpeed = 0.35f;

        if (m_Plat == null)
        {
            // The Plat is taken from the PlatHit on the same object as m_Collider, so that
            // collider's object needs a PlatHit.
            m_Plat = m_Collider.GetComponent<PlatHit>().plat;
        }

        m_MinRotation = Mathf.Min(m_Rotation.x, m_Rotation.y);
        m_MaxRotation = Mathf.Max(m_Rotation.x, m_Rotation.y);
    }

    private void OnEnable()
    {
        isfall = false;
        if (m_Tween != null) m_Tween.Kill();
        m_Tween = null;

        if (m_Rigidbody != null) Destroy(m_Rigidbody);
        m_Rigidbody = null;

        m_Collider.isTrigger = true;
        transform.localPosition = Vector3.zero;
    }

    public void ActiveDrop()
    {
        isfall = true;
        // The shrink waits 0.4 s and then lasts 0.4 s on unscaled time, so the part flies under
        // physics before it vanishes.
        m_Tween = transform.DOScale(0f, m_RecycleTime).SetEase(Ease.OutQuart).SetUpdate(true).OnComplete(()=> {
            Init();
        }).SetDelay(m_RecycleTime);
        if (m_Rigidbody == null)
        {
            m_Rigidbody = gameObject.AddComponent<Rigidbody>();
        }
        m_Rigidbody.AddForce(transform.right * 400f);
    }
   
    private void FixedUpdate()
    {
        if (isfall)
            return;
        // Re-zeroing the position each step keeps the part seated on its Plat; once the Plat has
        // fallen, the part is left alone.
        if (!m_Plat.isFall)
        {
            transform.localPosition = Vector3.zero;
        }
        else
        {
            return;
        }

        if (!m_HasRotate) return;

        if (GameManager.mainLogic.gameOver) return;
       
        // At 0.35 degrees per fixed step, limits of 0 and 90 take about 258 steps per sweep before
        // the clamp flips the sign of the speed.
        m_CurrentRotation += Vector3.up * m_RotateSpeed;

        if (m_CurrentRotation.y > m_MaxRotation)
        {
            m_CurrentRotation.y = m_MaxRotation;
            m_RotateSpeed *= -1f;
        }
        else if (m_CurrentRotation.y < m_MinRotation)
        {
            m_CurrentRotation.y = m_MinRotation;
            m_RotateSpeed *= -1f;
        }

        transform.localRotation = Quaternion.Euler(0f, m_CurrentRotation.y, 0f);
    }
}
