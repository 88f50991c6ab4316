/*
 * Nine fixed rect points held as read-only Vector2 fractions, with x running from 0 at the left
 * edge to 1 at the right.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 可组合的插值点，0-1表示物体自己的位置，大于1表示物体自己的位置以外的位置
    /// </summary>
    public static class RTInterPos
    {
        /// <summary>
        /// Y counts upward, so top is 1 and bottom is 0, as in LeftTop (0, 1).
        /// </summary>
        public readonly static Vector2 LeftTop = new Vector2(0, 1);
        public readonly static Vector2 LeftMiddle = new Vector2(0, 0.5f);
        public readonly static Vector2 LeftBottom = new Vector2(0, 0);

        /// <summary>
        /// The center column and middle row sit at 0.5.
        /// </summary>
        public readonly static Vector2 CenterTop = new Vector2(0.5f, 1);
        public readonly static Vector2 CenterMiddle = new Vector2(0.5f, 0.5f);
        public readonly static Vector2 CenterBottom = new Vector2(0.5f, 0);

        public readonly static Vector2 RightTop = new Vector2(1, 1);
        public readonly static Vector2 RightMiddle = new Vector2(1, 0.5f);
        public readonly static Vector2 RightBottom = new Vector2(1, 0);
    }
}
