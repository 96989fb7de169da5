using BraraNex.UI;
using UnityEngine;

/// <summary>
/// Base of the UI panels. Show and Hide animate the panel in and out through its PanelEffect;
/// panels switched with SetActive do not need them.
/// </summary>
public class PanelView : MonoBehaviour
{
    public PanelEffectType showEffect = PanelEffectType.zoom;
    public PanelEffectType hideEffect = PanelEffectType.zoom;

    private PanelEffect m_Effect;
    private Vector2 m_Position;
    private bool m_IsShow;

    public RectTransform rectTransform
    {
        get { return transform as RectTransform; }
    }

    /// <summary>
    /// The alpha of the panel's CanvasGroup.
    /// </summary>
    public float alpha
    {
        get { return GetComponent<CanvasGroup>().alpha; }
        set { GetComponent<CanvasGroup>().alpha = value; }
    }

    public virtual void OnOpenFinish()
    {
    }

    public virtual void OnCloseFinish()
    {
    }

    /// <summary>
    /// The first call sets up the effect and keeps the panel's position as the place it
    /// settles at.
    /// </summary>
    public void Show()
    {
        if (m_Effect == null)
        {
            m_Effect = GetComponent<PanelEffect>();
            if (m_Effect == null)
            {
                m_Effect = gameObject.AddComponent<PanelEffect>();
            }
            m_Position = rectTransform.anchoredPosition;
            m_Effect.InitView(this);
        }
        m_IsShow = true;
        m_Effect.SlideIn(m_Position);
    }

    /// <summary>
    /// Does nothing unless the panel is showing, so it is safe to call at any time.
    /// </summary>
    public void Hide()
    {
        if (!m_IsShow)
        {
            return;
        }
        m_IsShow = false;
        if (!gameObject.activeSelf)
        {
            return;
        }
        m_Effect.SlideOut();
    }
}
