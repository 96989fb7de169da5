/*
 * Sets the material's Color1 and Color2 properties to the two colours given to ChangerColor.
 */
using UnityEngine;

public class BG : MonoBehaviour
{
    [SerializeField]
    private Material m_material;
    [SerializeField]
    private Color[] colors1;
    [SerializeField]
    private Color[] colors2;
    public void ChangerColor(Color color1, Color color2)
    {
        m_material.SetColor("Color1", color1);
        m_material.SetColor("Color2", color2);
    }
}
