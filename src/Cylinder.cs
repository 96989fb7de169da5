/*
 * Applies a colour to the cylinder mesh material and a height to the Y scale through write-only
 * setters; an unchanged value returns early, and height 2 gives local scale (1, 2, 1).
 */
using UnityEngine;
using DG.Tweening;

public class Cylinder : MonoBehaviour
{
    [SerializeField]
    private MeshRenderer m_Cylinder;

    private Color m_Color = Color.white;
    private float m_Height = 1;
    public Color color
    {
        set
        {
            if (m_Color == value)
            {
                return;
            }
            m_Color = value;
            m_Cylinder.material.color = m_Color;
        }
    }
    public float height
    {
        set
        {
            if (m_Height == value)
            {
                return;
            }
            m_Height = value;
            transform.localScale = new Vector3(1, m_Height, 1);
        }
    }
}
