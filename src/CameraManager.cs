/*
 * Wraps a ProCamera2D follow camera and its shake component. Following is switched on and off by
 * enabling the ProCamera2D component itself, and LateUpdate turns it off once the camera has come
 * down to local y 20 or lower. SetPosition places the camera at x 0 and a fixed depth of -23.5.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using BraraNex;
using UnityEngine;
using UnityEngine.UI;

public class CameraManager : MonoBehaviour
{
    [SerializeField] private ProCamera2D m_ProCamera2D;
    [SerializeField] private ProCamera2DShake m_CameraShake;


    public void SetPosition(float positionY)
    {
        m_ProCamera2D.transform.localPosition =
            new Vector3(0, positionY, -23.5f);
    }

    public void Init()
    {
        Follow(false);
        m_ProCamera2D.ResetMovement();
    }

    public void Follow(bool isFollow)
    {
        m_ProCamera2D.enabled = isFollow;
    }

    public void Shake(bool slowTime, bool isBigShake)
    {
        if (m_CameraShake == null)
            return;
        if (slowTime)
        {
            // Time is slowed through App for half a second before shaking.
            App.SlowTimeForSeconds(0.5f, 1);
        }

        // Shake preset index passed to ProCamera2DShake: 0 for a normal shake, 1 for a big one.
        int count = 0;
        if (isBigShake)
            count = 1;
        
        m_CameraShake.Shake(count);
    }

    public void LateUpdate()
    {
        if (m_ProCamera2D.enabled == true)
        {
            if (m_ProCamera2D.transform.localPosition.y <= 20)
            {
                Follow(false);
            }
        }
    }
}
