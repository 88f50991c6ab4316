using System;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// 机型检测: the starting quality level for this device, 0 (best) for strong devices, higher for weaker ones.
    /// </summary>
    public static class ExtremeChecker
    {
        public static int AutoChooseQualityLevel()
        {
            int level = Environment.ProcessorCount >= 4 ? 0 : 1;
            // 低分辨率屏幕再降一级
            if (Screen.width * Screen.height < 1280 * 720)
                ++level;
            return level;
        }
    }
}
