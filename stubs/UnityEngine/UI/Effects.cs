// Stand-in of the Unity engine (not the real engine): UGUI layout, mesh effects, CanvasScaler and GraphicRaycaster; they hold their values, no mesh is built.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VertexHelper { }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
        /// <summary>
        /// Ignores the mesh and writes nothing back; Unity fills a helper from the mesh and copies
        /// the result into it.
        /// </summary>
        public virtual void ModifyMesh(Mesh mesh) { ModifyMesh(new VertexHelper()); }
    }

    public class Shadow : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set { m_EffectDistance = new Vector2(Mathf.Clamp(value.x, -600f, 600f), Mathf.Clamp(value.y, -600f, 600f)); }
        }

        /// <summary>
        /// Empty here; Unity adds offset copies of the vertices.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField] float m_PreferredWidth = -1f;
        [SerializeField] float m_PreferredHeight = -1f;

        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField] float m_MatchWidthOrHeight;

        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = Mathf.Clamp01(value); } }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour { }
}
