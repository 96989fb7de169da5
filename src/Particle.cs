/*
 * Sets the start colour of every listed particle system, activates the object, and deactivates it
 * again after m_ActiveTime seconds via a coroutine. A zero or negative time leaves the object
 * active.
 */
using System.Collections;
using UnityEngine;
public class Particle : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem[] m_Particles = null;

    [SerializeField]
    private float m_ActiveTime = 0.5f;

    public void Show(Color color)
    {
        for (int i = 0; i < m_Particles.Length; ++i)
        {
            ParticleSystem.MainModule main = m_Particles[i].main;
            main.startColor = color;
        }
        gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        if (m_ActiveTime > 0)
        {
            StartCoroutine("Remove");
        }
    }

    private void OnDisable()
    {
        // Stopping a pending Remove here means a quick disable and re-enable starts the full timer
        // again.
        StopAllCoroutines();
    }

    private IEnumerator Remove()
    {
        yield return new WaitForSeconds(m_ActiveTime);
        gameObject.SetActive(false);
    }
}
