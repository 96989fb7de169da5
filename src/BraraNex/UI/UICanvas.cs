/*
 * Holds the UI canvas references and computes the usable UI size at startup. Awake stores the
 * component as the static instance that GetInstance returns. Start derives uiSize from the
 * CanvasScaler reference resolution and the current screen, then shrinks it by the UI layer's
 * horizontal inset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace BraraNex.UI
{
    #region UI原始Canvas
    /// <summary>
    /// UI画布容器
    /// </summary>
    [ExecuteInEditMode]
    public class UICanvas : MonoBehaviour
    {
        /// <summary>
        /// Set to the last UICanvas to run Awake and null before any has; ExecuteInEditMode makes
        /// Awake run in the editor as well.
        /// </summary>
        private static UICanvas m_Instance;
        [FormerlySerializedAs("canvas")] [SerializeField] private Canvas m_Canvas = null;
        [FormerlySerializedAs("canvasScaler")] [SerializeField] private CanvasScaler m_CanvasScaler = null;
        [FormerlySerializedAs("uiCamera")] [SerializeField] private Camera m_UICamera = null;
        [FormerlySerializedAs("uiLayer")] [SerializeField] private RectTransform m_UILayer = null;
        [FormerlySerializedAs("uiSize")] [SerializeField] private Vector2 m_UISize;
    
    
        public static UICanvas GetInstance()
        {
            return m_Instance;
        }

        public Canvas canvas
        {
            get { return this.m_Canvas; }
            set { this.m_Canvas = value; }
        }

        public CanvasScaler canvasScaler
        {
            get { return this.m_CanvasScaler; }
            set { this.m_CanvasScaler = value; }
        }

        public Camera uiCamera
        {
            get { return this.m_UICamera; }
            set { this.m_UICamera = value; }
        }

        public RectTransform uiLayer
        {
            get { return this.m_UILayer; }
            set { this.m_UILayer = value; }
        }

        public Vector2 uiSize
        {
            get { return this.m_UISize; }
            set { this.m_UISize = value; }
        }
        void Awake()
        {
            m_Instance = this;
        }

        void InitEventSystem()
        {

        }

        void Start()
        {
            // Only an exact matchWidthOrHeight of 0 or 1 recomputes the size; any blend in between
            // keeps the serialized m_UISize.
            Vector2 designSize = m_CanvasScaler.referenceResolution;

            if (m_CanvasScaler.matchWidthOrHeight == 0)
            {
                this.m_UISize = MatchScreen(true, designSize);
            }
            else if (m_CanvasScaler.matchWidthOrHeight == 1)
            {
                this.m_UISize = MatchScreen(false, designSize);
            }

            // The absolute right inset is subtracted from both axes; offsetMax.x -20 turns
            // 1920x1080 into 1900x1060.
            float offset = Mathf.Abs(m_UILayer.offsetMax.x);

            this.m_UISize -= Vector2.one * offset;
        }

        /// <summary>
        /// 计算真实适配大小
        /// </summary>
        /// <returns></returns>
        private Vector2 MatchScreen(bool matchWidth, Vector2 designSize)
        {
            // Keeps the matched axis at its design length and divides the other screen axis by the
            // same ratio; design 1920x1080 on a 2400x1080 screen matching height gives scaleRate 1
            // and size 2400x1080.
            Vector2 newUISize = Vector2.zero;

            if (matchWidth)
            {
                float scaleRate = Screen.width / designSize.x;

                newUISize.x = designSize.x;
                newUISize.y = Screen.height / scaleRate;
            }
            else
            {
                float scaleRate = Screen.height / designSize.y;

                newUISize.y = designSize.y;
                newUISize.x = Screen.width / scaleRate;
            }

            return newUISize;
        }

        void Update()
        {

        }
    }
    #endregion
}
