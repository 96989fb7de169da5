using UnityEngine;
using UnityEngine.Events;

namespace BraraNex.TouchManager
{
    /// <summary>
    /// Turns the mouse (or first touch) into touch events: down, move as the offset from where it
    /// went down, and up. Every touch has id 0.
    /// </summary>
    public class TouchManager : MonoBehaviour
    {
        public static TouchManager instance;

        /// <summary> The collider is always null: the game has no 2D colliders. </summary>
        public UnityEvent<Collider2D, int> onTouchDown2D = new UnityEvent<Collider2D, int>();
        public UnityEvent<Vector2, int> onTouchMove = new UnityEvent<Vector2, int>();
        public UnityEvent<int> onTouchUp = new UnityEvent<int>();

        private Vector2 m_DownPosition;
        private Vector2 m_LastPosition;

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {
            Vector2 position = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                m_DownPosition = position;
                m_LastPosition = position;
                onTouchDown2D.Invoke(null, 0);
            }
            else if (Input.GetMouseButton(0) && position != m_LastPosition)
            {
                m_LastPosition = position;
                onTouchMove.Invoke(position - m_DownPosition, 0);
            }

            if (Input.GetMouseButtonUp(0))
            {
                onTouchUp.Invoke(0);
            }
        }
    }
}
