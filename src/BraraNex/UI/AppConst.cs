/*
 * Shared UI constants: a pixels-per-unit scale and the panel show and hide animation durations.
 */
using UnityEngine;

namespace BraraNex.UI
{
    public class AppConst
    {
        //UGUI像素预期
        public static float pixPerUnity = 100.0f;

        //ui动画显示时间
        public static readonly float panel_showTime = 0.5f;
        
        //ui动画隐藏时间
        public static readonly float panel_hideTime  = 0.5f;
    }
}
