/*
 * Mesh effect that tints a UI graphic's vertices with a vertical gradient, from bottomColor at the
 * lowest vertex to topColor at the highest. Only the Mesh overload of ModifyMesh does the work;
 * the VertexHelper overload is empty.
 */
using System.Collections.Generic;
using UnityEngine.Serialization;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;


    public override void ModifyMesh(VertexHelper vh)
    {
    }

    public override void ModifyMesh(Mesh mesh)
    {
        if (!IsActive())
            return;

        Vector3[] vertices = mesh.vertices;
        int count = mesh.vertexCount;
        if (count > 0)
        {
            float bottomY = vertices[0].y;
            float topY = vertices[0].y;
            // One pass finds the lowest and highest y. Both start at vertex 0, so bottomY never
            // exceeds topY, and a value above topY cannot also be below bottomY.
            for (int i = 1; i < count; i++)
            {
                float y = vertices[i].y;
                if (y > topY)
                {
                    topY = y;
                }
                else if (y < bottomY)
                {
                    bottomY = y;
                }
            }
        
            List<Color32> colors = new List<Color32>();
            float height = topY - bottomY;
            for (int i = 0; i < count; i++)
            {
                // The blend factor is the vertex's fraction of the height. For example, with
                // bottom 0, top 40 and y 10 it is 0.25, a quarter of the way from bottomColor to
                // topColor.
                colors.Add(Color32.Lerp(bottomColor, topColor, (vertices[i].y - bottomY) / height));
            }
            mesh.SetColors(colors);
        }
    }
}
