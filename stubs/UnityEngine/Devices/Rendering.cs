// Stand-in of the Unity engine (not the real engine): Renderer, MeshRenderer, MeshFilter, Mesh, RenderSettings; they hold state, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        [SerializeField] bool m_Enabled = true;
        [SerializeField] string m_SortingLayerName = "Default";
        [SerializeField] int m_SortingOrder;
        bool m_Instanced;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; m_Instanced = false; } }
        // As in Unity, reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!m_Instanced && m_Material != null) { m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" }; m_Instanced = true; }
                return m_Material;
            }
            set { sharedMaterial = value; }
        }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value ?? "Default"; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
    }

    public class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component
    {
        // Serialized form: the name of a built-in mesh ("Quad", "Cube", "Plane").
        [SerializeField] string m_Mesh;
        Mesh m_SharedMesh;
        bool m_Instanced;

        public Mesh sharedMesh
        {
            get { if (m_SharedMesh == null && !string.IsNullOrEmpty(m_Mesh)) m_SharedMesh = Mesh.BuiltIn(m_Mesh); return m_SharedMesh; }
            set { m_SharedMesh = value; m_Mesh = null; m_Instanced = false; }
        }
        public Mesh mesh
        {
            get
            {
                var s = sharedMesh;
                if (!m_Instanced && s != null) { m_SharedMesh = new Mesh { name = s.name + " Instance", vertices = s.vertices }; m_SharedMesh.m_Colors = s.m_Colors; m_Instanced = true; }
                return m_SharedMesh;
            }
            set { sharedMesh = value; }
        }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        internal Color32[] m_Colors = new Color32[0];
        Bounds m_Bounds;

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; RecalculateBounds(); } }
        public int vertexCount { get { return m_Vertices.Length; } }
        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }
        public Color32[] colors32 { get { return (Color32[])m_Colors.Clone(); } }

        public void SetColors(List<Color32> inColors)
        {
            if (inColors == null || (inColors.Count != 0 && inColors.Count != m_Vertices.Length))
                throw new ArgumentException("The number of colors must match the number of vertices.");
            m_Colors = inColors.ToArray();
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { m_Bounds = new Bounds(); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (var v in m_Vertices) b.Encapsulate(v);
            m_Bounds = b;
        }

        /// <summary>
        /// Builds only corner vertices: 4 for Quad, 4 for Plane and 8 for Cube, where Unity's
        /// built-in plane has 121 and its cube 24 vertices; an unknown name logs an error and gives
        /// null.
        /// </summary>
        internal static Mesh BuiltIn(string kind)
        {
            Vector3[] v;
            switch (kind)
            {
                case "Quad": v = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) }; break;
                case "Plane": v = new[] { new Vector3(-5, 0, -5), new Vector3(5, 0, -5), new Vector3(-5, 0, 5), new Vector3(5, 0, 5) }; break;
                case "Cube":
                    v = new Vector3[8];
                    for (int i = 0; i < 8; i++) v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
                    break;
                default: Debug.LogError("MeshFilter: unknown built-in mesh " + kind); return null;
            }
            return new Mesh { name = kind, vertices = v };
        }
    }

    public sealed class RenderSettings : Object
    {
        static RenderSettings() { Player.ResetAll += () => { fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); }; }
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
    }
}
