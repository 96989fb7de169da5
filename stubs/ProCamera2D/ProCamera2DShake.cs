// Stand-in for the ProCamera2D shake extension: a short decaying sideways offset on the camera's x.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>Shakes its transform sideways for a moment, on unscaled time: one side then the other each frame, shrinking.</summary>
    public class ProCamera2DShake : MonoBehaviour
    {
        private const float Duration = 0.3f;

        private float timeLeft;
        private float amplitude;
        private float baseX;
        private float side = 1f;

        /// <summary>True while a shake is running.</summary>
        public bool isShaking
        {
            get { return timeLeft > 0f; }
        }

        /// <summary>Starts a shake: preset 0 is small, 1 is big.</summary>
        public void Shake(int presetIndex)
        {
            if (!isShaking)
            {
                baseX = transform.localPosition.x;
            }
            amplitude = presetIndex == 1 ? 0.6f : 0.2f;
            timeLeft = Duration;
        }

        private void LateUpdate()
        {
            if (!isShaking)
            {
                return;
            }
            timeLeft -= Time.unscaledDeltaTime;
            float offset = 0f;
            if (timeLeft > 0f)
            {
                side = -side;
                offset = side * amplitude * (timeLeft / Duration);
            }
            else
            {
                timeLeft = 0f;
            }
            SetX(baseX + offset);
        }

        /// <summary>Puts the camera back if the shake is cut short.</summary>
        private void OnDisable()
        {
            if (isShaking)
            {
                timeLeft = 0f;
                SetX(baseX);
            }
        }

        private void SetX(float x)
        {
            Vector3 position = transform.localPosition;
            position.x = x;
            transform.localPosition = position;
        }
    }
}
