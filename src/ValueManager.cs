/*
 * Holds inspector-edited colour sets for levels and a list of integers exposed as plats.
 * GetLevelColors cycles through the colour sets by level number.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[System.Serializable, HideMonoScript]
public class ValueManager : MonoBehaviour
{
    [System.Serializable]
    public class PlatColor
    {
        [ReadOnly]
        public int index;

        [PreviewField(30)]
        public Color plat;

        [PreviewField(30)]
        public Color ball;

        [PreviewField(30)]
        public Color trigger;

        [PreviewField(30)]
        public Color cylinder;

        [PreviewField(30)]
        public Color background;

        [PreviewField(30)]
        public Color backgroundTo;

        public Material BgMaterial;
    }

    [SerializeField, ListDrawerSettings(DraggableItems = false, DefaultExpandedState = true)]
    private PlatColor[] m_Colors = null;

    [SerializeField, ListDrawerSettings(DraggableItems = false, DefaultExpandedState = true)]
    private int[] m_Plats = null;

    public PlatColor GetLevelColors(int level)
    {
        // This computes the level modulo the number of sets: with 5 sets, level 12 gives offset 2
        // and index 2. Flooring also wraps negative levels, so -1 gives offset -1 and index 4.
        int offset = Mathf.FloorToInt(level * 1f / m_Colors.Length);
        int index = level - m_Colors.Length * offset;
        return m_Colors[index];
    }

    public int[] plats { get { return m_Plats; } }
}
