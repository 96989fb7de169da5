// Stand-in for the ProCamera2D camera plug-in: follows its target up and down, keeping the offset taken by ResetMovement.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>Keeps its height at the target's height plus a recorded offset, while enabled.</summary>
    public class ProCamera2D : MonoBehaviour
    {
        /// <summary>What to follow (set by the scene).</summary>
        public Transform target;

        private float offsetY;
        private bool hasOffset;

        /// <summary>Records the offset between this position and the target's; x and z are left as they are.</summary>
        public void ResetMovement()
        {
            if (target != null)
            {
                offsetY = transform.position.y - target.position.y;
                hasOffset = true;
            }
        }

        /// <summary>Takes the starting offset, unless ResetMovement already did.</summary>
        private void Start()
        {
            if (!hasOffset)
            {
                ResetMovement();
            }
        }

        private void LateUpdate()
        {
            if (!enabled || target == null)
            {
                return;
            }
            Vector3 position = transform.position;
            position.y = target.position.y + offsetY;
            transform.position = position;
        }
    }
}
