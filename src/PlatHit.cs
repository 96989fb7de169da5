/*
 * Links a collider object to its Plat and exposes the Plat's fall state. On enable, and through
 * DestoryEffect, it deactivates and destroys every child object.
 */
using UnityEngine;
public class PlatHit : MonoBehaviour
{
    [SerializeField]
    private Plat m_Plat = null;

    public Plat plat { get { return m_Plat; } }
    public bool isFall { get { return m_Plat.isFall; } }

   

    private void OnEnable()
    {
        if (transform.childCount > 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
                // Destroy is deferred to the end of the frame, so childCount stays stable while
                // the loop walks every index.
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }

    public void DestoryEffect()
    {
        if (transform.childCount > 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
