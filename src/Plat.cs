/*
 * A pooled platform built from PlatPart pieces. OnInit resets it, the platColor and triggerColor
 * setters tint its non-trigger and trigger parts, and ActiveDrop breaks it apart. Dropping marks
 * the platform fallen and reports its index to GameManager.mainLogic.arrivePlat. It then disables
 * the trigger collider so it cannot fire again, drops every part, and schedules Remove after one
 * second, which returns the platform to the pool.
 */
using MEC;
using System.Collections.Generic;
using UnityEngine;
public class Plat : MonoBehaviour
{
    [SerializeField]
    private PlatPart[] m_Parts = null;

    [SerializeField]
    private int m_Level = 0;

    private bool m_IsFall;
    private int m_Index;
    private Collider m_TriggerCollider;
    private float m_RecycleTime = 1f;

    private static int m_Count = 0;
    private string m_RemoveTimingTag = "HideParts";

    public int index { set { m_Index = value; } }
    public bool isFall { get { return m_IsFall; } }
    public PlatPart[] parts { get { return m_Parts; } }

    public Color platColor { set
        {
            for (int i = 0; i < m_Parts.Length; ++i)
            {
                if (!m_Parts[i].isTrigger)
                {
                    m_Parts[i].platColor = value;
                }
            }
        }
    }

    public Color triggerColor
    {
        set
        {
            for (int i = 0; i < m_Parts.Length; ++i)
            {
                if (m_Parts[i].isTrigger)
                {
                    m_Parts[i].platColor = value;
                }
            }
        }
    }

    private void Awake()
    {
        if (m_TriggerCollider == null)
        {
            m_TriggerCollider = GetComponent<Collider>();
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// Resets a pooled ring before reuse: cancels a pending recycle, re-arms the trigger and puts
    /// parts back at the centre.
    /// </summary>
    public void OnInit()
    {
        m_IsFall = false;
        Timing.KillCoroutines(m_RemoveTimingTag);
        CancelInvoke();
        m_TriggerCollider.enabled = true;
        for (int i = 0; i < m_Parts.Length; ++i)
        {
            // Parts are re-centred here because ActiveDrop pushes them away with physics forces.
            m_Parts[i].transform.localPosition = Vector3.zero;
        }
    }

    public void ActiveDrop()
    {
        m_IsFall = true;
        // arrivePlat receives the value given through the index setter, so that setter must run
        // before a drop.
        GameManager.mainLogic.arrivePlat = m_Index;
        m_TriggerCollider.enabled = false;
        for (int i = 0; i < m_Parts.Length; ++i)
        {
            m_Parts[i].ActiveDrop();
        }

        m_RemoveTimingTag += m_Count;
        Invoke("Remove", m_RecycleTime);
        m_Count++;
    }

    private IEnumerator<float> Recycle()
    {
        yield return Timing.WaitForSeconds(m_RecycleTime);
        Remove();
    }

    public void Remove()
    {
        BraraNex.PoolManager.Pool.Remove(gameObject);
    }
}
