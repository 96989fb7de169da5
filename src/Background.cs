/*
 * Tints a UI Image and a particle system from two colours: ChangeColor loops the Image between
 * them in a 10-second yoyo and gives new particles a start gradient across the same pair.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Background : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem m_Particle = null;
    private Image m_renderer;
    private Image m_Image;
    private Tween m_Tween;
    public void Awake()
    {
        m_renderer = GetComponent<Image>();
      
    }
    private void OnEnable()
    {
        if (m_Image == null)
        {
            m_Image = GetComponent<Image>();
        }
    }

    private void OnDisable()
    {

        if (m_Tween != null) m_Tween.Kill();
    }

    public void ChangeColor(Color first, Color next)
    {
        if (m_Tween != null) m_Tween.Kill();
        // Whatever alpha the caller passes is overridden, so both ends of the loop show at 0.7
        // opacity.
        first.a = 0.7f;
        next.a = 0.7f;

        m_Image.color = first;
        m_Tween = m_Image.DOColor(next, 10f).SetLoops(-1, LoopType.Yoyo);

        ParticleSystem.MainModule main = m_Particle.main;
        main.startColor = new ParticleSystem.MinMaxGradient(first, next);
    }
    public void ChangeMaterial(Material material)
    {
        m_renderer.material = material;
    }
}
