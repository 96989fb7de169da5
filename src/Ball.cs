/*
 * Drives a Rigidbody ball that falls and bounces, and reports what it touches to
 * GameManager.mainLogic. Each physics step FixedUpdate casts short rays down, left and right. Each
 * ray hit goes to CheckHit, which uses the collider tag and the power-up flags to drop the
 * platform and count a pass, bounce the ball, or end the game. Every bounce resets the shared
 * passPlatWithOutStop streak, and SuperPass lets a streak of three or more break through a hazard.
 * Invincible lasts three seconds and then hands over to a two-second countdown on invi, Invisiable
 * starts a four-second countdown on TimerImage, and Update drains both each frame.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{
    public UI m_UI;
    [SerializeField]
    private Animator m_Animator;
    [SerializeField]
    private MeshRenderer m_Mesh;
    [SerializeField]
    private Particle m_Bomb;
    [SerializeField]
    private Particle m_Trail;
    /// <summary>
    /// Filled image drained by the four-second invisible countdown; it is refilled when that
    /// countdown ends and on reaching the finish.
    /// </summary>
    public Image TimerImage;
    /// <summary>
    /// Filled image drained by the two-second countdown that follows invincibility.
    /// </summary>
    public Image invi;
    public GameObject Hiteffect;
   [SerializeField]
   private  GameObject[] Dirts = new GameObject[4];
    [SerializeField]
    private float Delaytime = 2;
    public GameObject invicible;
    private RaycastHit m_Hit;
    private Rigidbody m_Rigidbody;
    /// <summary>
    /// Length of the downward ray; the side rays use 0.42 - 0.17 = 0.25, so a side contact must be
    /// closer before it counts.
    /// </summary>
    private float m_HitDistance = 0.42f;
    private Color m_Color = Color.white;
    /// <summary>
    /// Vertical speed cap applied every physics step; above 70% of it (10.5) the animator speed
    /// switches from 0.5 to 1.5.
    /// </summary>
    private int _maxSpeed = 15;
    private int m_DirtIndex = 0;
    private bool isShow;
    private Ray _ray;
    /// <summary>
    /// Set by Invincible and cleared when the countdown in disInvicible ends; while true, a Trigger
    /// hit bounces the ball instead of ending the game.
    /// </summary>
    public bool InvisibleOrInvicible = false;
    /// <summary>
    /// An unchanged colour returns early; otherwise the mesh material and both particle components
    /// take the new colour, and later hit effects copy it in setHitEffect.
    /// </summary>
    public Color color
    {
        get
        {
            return m_Color;
        }
        set
        {
            if (m_Color == value)
            {
                return;
            }
            m_Color = value;
            m_Mesh.material.color = m_Color;
            m_Trail.Show(m_Color);
            m_Bomb.Show(m_Color);
        }
    }
    /// <summary>
    /// Setting true stops the body, zeroes its velocity and makes it kinematic so gravity no longer
    /// moves it; false wakes it and restores physics. The trail is hidden while the ball sleeps.
    /// </summary>
    public bool sleep
    {
        get
        {
            return m_Rigidbody.IsSleeping();
        }
        set
        {
            m_Trail.gameObject.SetActive(!value);
            if (value)
            {
                m_Rigidbody.Sleep();
                m_Rigidbody.velocity = Vector3.zero;
            }
            else
            {

                m_Rigidbody.WakeUp();

            }
            m_Rigidbody.isKinematic = value;
        }
    }
    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // The ball starts frozen until sleep is set to false.
        sleep = true;
    }

    public void Init()
    {
        m_Rigidbody.Sleep();

    }

    /// <summary>
    /// With a streak of three or more unbounced passes, this recolours the platform and its trigger
    /// to the ball colour, drops it and returns true; a null plat or a shorter streak changes
    /// nothing. Example: at streak 3, a Trigger hit breaks the platform instead of ending the game.
    /// </summary>
    bool SuperPass(Plat plat)
    {
        if (plat != null && GameManager.mainLogic.passPlatWithOutStop >= 3)
        {
            plat.platColor = m_Color;
            plat.triggerColor = m_Color;
            plat.ActiveDrop();
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null pool slot is filled with a new Hiteffect instance before it is placed; setHitEffect
    /// advances the index, and once slot 2 has been used the index goes back to 0.
    /// </summary>
    void ShowHitEffect(RaycastHit hit)
    {

        if (GameManager.mainLogic.isVibration)
        {
            Vibration.Vibrate(50);
        }
        if (Dirts[m_DirtIndex] == null)
        {
            Dirts[m_DirtIndex] = GameObject.Instantiate(Hiteffect);
            if (m_DirtIndex < 2)
            {
                setHitEffect(hit);
            }
            else
            {
                setHitEffect(hit);
                m_DirtIndex = 0;
            }

        }
        else
        {
            if (m_DirtIndex < 2)
            {
                setHitEffect(hit);
            }
            else
            {
                setHitEffect(hit);
                m_DirtIndex = 0;
            }
        }

        m_Bomb.gameObject.SetActive(true);
        AudioController.Play("球落下");
    }

    bool isInvisible = false;
    public bool isInvicible = false;
    void CheckHit(RaycastHit hit, bool bySide)
    {
        // Platforms that are already falling are ignored, and a hit on a PlatHit collider resolves
        // to its owning plat so the cases below can drop it.
        Plat plat = hit.collider.GetComponent<Plat>();
        if (plat != null && plat.isFall)
        {
            return;
        }

        PlatHit platHit = hit.collider.GetComponent<PlatHit>();
        if (platHit != null && plat == null)
        {
            plat = platHit.plat;
        }

        switch (hit.collider.tag)
        {
            //踩到平板
            case "Plat":

                AudioController.Play("扇形层落下");
                plat.ActiveDrop();
                GameManager.mainLogic.PassPlat();
                return;

            //踩到圆柱
            case "Trigger":

                // Invincible breaks through. Otherwise a power-up flag turns the hit into a
                // bounce, and with no power-up the hit ends the game; a successful super pass
                // overrides either outcome.
                if (plat.isFall)
                {
                    return;
                }

                if (GameManager.mainLogic.Invincible)
                {
                    AudioController.Play("扇形层落下");
                    plat.ActiveDrop();
                    GameManager.mainLogic.PassPlat();
                    return;
                }
                else
                {
                    if (GameManager.mainLogic.Invisiable || InvisibleOrInvicible)
                    {
                        // Bounce path: each use increments Used and starts the four-second
                        // Invisiable countdown.
                        if (!SuperPass(plat))
                        {
                            m_Animator.SetTrigger("HitPanelTrigger");

                            m_Rigidbody.Sleep();
                            ShowHitEffect(hit);
                            m_Rigidbody.velocity = Vector3.zero;
                            m_Rigidbody.WakeUp();
                            m_Rigidbody.AddForce(Vector3.up * 3000);
                            GameManager.mainLogic.passPlatWithOutStop = 0;

                            GameManager.mainLogic.Used++;
                            Invisiable();
                            isInvisible = true;
                            return;
                        }

                    }
                    else
                    {
                        //死亡
                        ShowHitEffect(hit);
                        if (!SuperPass(plat))
                        {
                            Debug.Log("关卡失败");
                            GameManager.mainLogic.GameOver(false);
                            return;
                        }
                        else
                        {
                            AudioController.Play("墨汁声");
                        }
                    }
                }
                // Reached after a successful super pass on either path; the shared ending below
                // then bounces the ball, because Invincible is false here.
                break;

            //toucheFinish
            case "FinishPlat":
                // Both power-up flags are cleared before GameOver(true) reports the win.
                GameManager.mainLogic.Invincible = false;
                GameManager.mainLogic.Invisiable = false;
                GameManager.mainLogic.GameOver(true);
                TimerImage.fillAmount = 1;
                return;

            default:
                if (plat != null && plat.isFall)
                {
                    return;
                }
                if (GameManager.mainLogic.Invincible && plat != null)
                {
                    AudioController.Play("扇形层落下");
                    plat.ActiveDrop();
                    GameManager.mainLogic.PassPlat();
                    return;
                }
                else
                {
                    // Side-ray hits on a platform drop it without a bounce; downward hits and
                    // platform-less side hits fall through to the shared bounce.
                    if (bySide)
                    {
                        if (plat != null)
                        {
                            plat.ActiveDrop();
                            GameManager.mainLogic.PassPlat();
                            return;
                        }
                        else
                        {
                            break;
                        }

                    }
                    else
                    {
                        break;
                    }


                }

                break;
        }


        // Shared ending for cases that break out of the switch: break through a ring when
        // invincible, otherwise bounce and reset the pass streak.
        if (GameManager.mainLogic.Invincible && plat != null)
        {
            AudioController.Play("扇形层落下");
            plat.ActiveDrop();
            GameManager.mainLogic.PassPlat();
        }
        else
        {

            SuperPass(plat);
            m_Animator.SetTrigger("HitPanelTrigger");

            // Zeroing velocity before the upward force makes every bounce start from rest, so its
            // height does not depend on the fall speed.
            m_Rigidbody.Sleep();
            ShowHitEffect(hit);
            m_Rigidbody.velocity = Vector3.zero;
            m_Rigidbody.WakeUp();
            m_Rigidbody.AddForce(Vector3.up * 3000);
            GameManager.mainLogic.passPlatWithOutStop = 0;
        }
    }
    /// <summary>
    /// A step can make up to three CheckHit calls: down with bySide false, then left and right with
    /// bySide true. The speed clamp and the animator update run even after game over.
    /// </summary>
    void FixedUpdate()
    {
        if (!GameManager.mainLogic.gameOver)
        {
            _ray = new Ray(transform.position, Vector3.down);
            if (Physics.Raycast(_ray, out m_Hit, m_HitDistance))
            {
                CheckHit(m_Hit, false);
            }

            _ray = new Ray(transform.position, Vector3.left);
            if (Physics.Raycast(_ray, out m_Hit, m_HitDistance - 0.17f))
            {
                CheckHit(m_Hit, true);
            }

            _ray = new Ray(transform.position, Vector3.right);
            if (Physics.Raycast(_ray, out m_Hit, m_HitDistance - 0.17f))
            {
                CheckHit(m_Hit, true);
            }
        }
        float animationSpeed = Mathf.Abs(m_Rigidbody.velocity.y) > _maxSpeed * 0.7f ? 1.5f : 0.5f;
        // Horizontal velocity is forced to zero and vertical velocity is clamped to ±15, so the
        // ball only ever moves straight up or down.
        m_Rigidbody.velocity = new Vector3(0, Mathf.Clamp(m_Rigidbody.velocity.y, -_maxSpeed, _maxSpeed), 0);
        m_Animator.SetFloat("speed", animationSpeed);

    }


    void Update()
    {
        // Both countdowns advance once per rendered frame while their flags are set.
        if (disInvic)
        {
            disInvicible();
        }
        if (disInvisible)
        {
            disableInvisible(4);
        }
    }

    public bool disInvic;

    public void Invisiable()
    {
        UI._instance.Invisible.GetComponent<Image>().color = Color.gray;
        disInvisible = true;
    }
    /// <summary>
    /// Three seconds later UndoInvincible replaces invincibility with Invisiable plus a two-second
    /// countdown on invi.
    /// </summary>
    public void Invincible()
    {
        UI._instance.Invincible.GetComponent<Image>().color = Color.gray;
        InvisibleOrInvicible = true;
        GameManager.mainLogic.Used++;
        GameManager.mainLogic.Invincible = true;
        Invoke("UndoInvincible", 3f);
    }

    public bool disInvisible = false;
    float cdtime = 0;
    /// <summary>
    /// cdtime accumulates elapsed time; until it passes delayTime the fill drains by
    /// deltaTime/delayTime per frame. For example, with delay 4 and 0.02 s frames it drops 0.005
    /// per frame and is near 0 after 200 frames. After that the mode ends, the image refills and
    /// the button is hidden.
    /// </summary>
    private void disableInvisible(float delayTime)
    {
        cdtime += Time.deltaTime;
        if (cdtime <= delayTime)
        {
            TimerImage.fillAmount -= Time.deltaTime / delayTime;
        }
        else
        {
            GameManager.mainLogic.Invisiable = false;
            TimerImage.fillAmount = 1;
            isInvisible = false;
            UI._instance.Invisible.GetComponent<Image>().color = Color.white;
            UI._instance.Invisible.gameObject.SetActive(false);
            cdtime = 0;
            disInvisible = false;
        }
    }
    private void UndoInvincible()
    {
        GameManager.mainLogic.Invincible = false;
        invi.overrideSprite = Resources.Load("invisible", typeof(Sprite)) as Sprite;
        GameManager.mainLogic.Invisiable = true;
        disInvic = true;
    }
    float invincibleCdtime = 0;
    /// <summary>
    /// Parents the effect to the hit collider so it follows that object, lifts it 0.05 above the
    /// hit point, tints it with the ball colour and advances the pool index.
    /// </summary>
    private void setHitEffect(RaycastHit hit)
    {
        Dirts[m_DirtIndex].transform.SetParent(hit.collider.gameObject.transform);
        Dirts[m_DirtIndex].transform.position = new Vector3(hit.point.x, hit.point.y+0.05f, hit.point.z);
        Dirts[m_DirtIndex].transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Dirts[m_DirtIndex].GetComponent<Renderer>().material.color = color;
        m_DirtIndex++;
    }
    /// <summary>
    /// Same drain as disableInvisible but fixed at two seconds on invi; when it ends,
    /// InvisibleOrInvicible is cleared and the invincible button is hidden.
    /// </summary>
    private void disInvicible()
    {
        invincibleCdtime += Time.deltaTime;
        if (invincibleCdtime <= 2)
        {
            invi.fillAmount -= Time.deltaTime / 2;
        }
        else
        {
            InvisibleOrInvicible=false;
            invi.fillAmount = 1;
            isInvisible = false;
            UI._instance.Invincible.GetComponent<Image>().color = Color.white;
            UI._instance.Invincible.gameObject.SetActive(false);
            invincibleCdtime = 0;
            disInvic = false;
        }
    }
  
}
