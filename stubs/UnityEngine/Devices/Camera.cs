// Stand-in of the Unity engine (not the real engine): Camera (state, simple projection, OnPostRender) and RenderTexture; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> s_live = new List<Camera>();
        static CameraRenderLoop s_loop;
        static Camera() { Player.ResetAll += () => s_live.Clear(); }

        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public RenderTexture targetTexture { get; set; }

        // The stand-in has no tags: the enabled camera that draws to the screen with the lowest depth
        // (the first such one on a tie); failing that, the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera best = null;
                foreach (var c in s_live) if (c.targetTexture == null && (best == null || c.depth < best.depth)) best = c;
                return best ?? (s_live.Count > 0 ? s_live[0] : null);
            }
        }

        internal override void Sync(bool live)
        {
            if (live && m_enabled && !m_destroyed)
            {
                if (!s_live.Contains(this)) s_live.Add(this);
                if (s_loop == null) { var go = new GameObject("CameraRenderLoop"); DontDestroyOnLoad(go); s_loop = go.AddComponent<CameraRenderLoop>(); }
            }
            else s_live.Remove(this);
        }

        int pixelW { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        int pixelH { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        // Screen x/y in pixels (origin bottom-left), z = distance in front of the camera along its forward axis.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 p = Quaternion.Inverse(t.rotation) * (position - t.position);
            float h = HalfHeight(p.z), w = h * pixelW / pixelH;
            return new Vector3((p.x / w + 1f) * 0.5f * pixelW, (p.y / h + 1f) * 0.5f * pixelH, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float h = HalfHeight(position.z), w = h * pixelW / pixelH;
            var p = new Vector3((position.x / pixelW * 2f - 1f) * w, (position.y / pixelH * 2f - 1f) * h, position.z);
            return t.position + t.rotation * p;
        }

        // "Renders" the enabled cameras after the frame's LateUpdate, in depth order: each camera's
        // object gets OnPostRender.
        internal static void RenderAll()
        {
            var cams = s_live.ToArray();
            Array.Sort(cams, (a, b) => a.depth.CompareTo(b.depth));
            foreach (var c in cams)
                if (c && c.isActiveAndEnabled) c.gameObject.SendMessage("OnPostRender", SendMessageOptions.DontRequireReceiver);
        }
    }

    // Hidden per-frame tick of the cameras (Core's loop calls messages on MonoBehaviours only).
    sealed class CameraRenderLoop : MonoBehaviour
    {
        void LateUpdate() { Camera.RenderAll(); }
    }

    public class RenderTexture : Texture
    {
        internal bool m_created;
        internal int m_depth;
        internal RenderTextureFormat m_format;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_width = width; m_height = height; m_depth = depth; m_format = format;
        }

        public bool Create()
        {
            if (!m_created) Debug.Log("RenderTexture.Create " + width + "x" + height + " depth " + m_depth + " " + m_format);
            m_created = true;
            return true;
        }

        public void Release()
        {
            if (m_created) Debug.Log("RenderTexture.Release " + name);
            m_created = false;
        }
    }
}
