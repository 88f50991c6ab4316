// Stand-in of the Unity engine (not the real engine): Canvas, CanvasGroup, RenderMode and RectTransformUtility; nothing is drawn, components hold their values.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        [SerializeField] RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        [SerializeField] Camera m_Camera;
        [SerializeField] bool m_PixelPerfect;
        [SerializeField] string m_SortingLayerName = "Default";
        [SerializeField] int m_SortingOrder;
        [SerializeField] bool m_OverrideSorting;

        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; } }
        public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; } }
        public bool pixelPerfect { get { return m_PixelPerfect; } set { m_PixelPerfect = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public bool overrideSorting { get { return m_OverrideSorting; } set { m_OverrideSorting = value; } }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_BlocksRaycasts = true;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            Vector3 s = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(s.x, s.y);
        }

        /// <summary>
        /// A tilted rect gives different results here than in Unity. Here the screen point lands on
        /// a plane through the rect's position that faces the camera, or the z axis when there is
        /// no camera, and the rect's own rotation is ignored. Unity instead casts a ray from the
        /// screen point onto the rect's own plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 world;
            if (cam == null) world = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            else
            {
                // Depth of the rect's plane along the camera's view direction.
                Transform ct = cam.transform;
                float depth = Vector3.Dot(rect.position - ct.position, ct.forward);
                if (!cam.orthographic && depth <= 0f) return false;
                world = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, depth));
            }
            Vector3 local = rect.InverseTransformPoint(world);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }
    }
}

namespace UnityEngine.Serialization
{
    // Gives src's `using UnityEngine.Serialization;` (Gradient.cs) a namespace to name; nothing in it is used.
    internal static class NamespaceAnchor { }
}
