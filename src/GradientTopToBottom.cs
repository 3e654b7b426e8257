/*
 * Recolours a UI graphic's mesh with a vertical gradient. ModifyMesh takes the vertex stream and
 * passes it to ApplyGradient, which finds the lowest and highest y. ApplyGradient then blends each
 * vertex from bottomColor at the bottom to topColor at the top, and ModifyMesh rebuilds the mesh
 * from the recoloured list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 从下往上渐变的Label。
/// </summary>
[AddComponentMenu("UI/Effects/GradientTopToBottom")]
public class GradientTopToBottom : BaseMeshEffect
{
    /// <summary>
    /// 颜色
    /// </summary>
    [SerializeField]
    private Color32 topColor = Color.white;

    /// <summary>
    /// 颜色
    /// </summary>
    [SerializeField]
    private Color32 bottomColor = Color.black;

    /// <summary>
    /// 修改mesh
    /// </summary>
    /// <param name="vh"></param>
    public override void ModifyMesh(VertexHelper vh)
    {
        // GetUIVertexStream yields a flat triangle list with three vertices per triangle, so the
        // mesh is rebuilt with AddUIVertexTriangleStream and not from quads.
        List<UIVertex> vertexs = new List<UIVertex>();
        vh.GetUIVertexStream(vertexs);
        int count = vertexs.Count;
        ApplyGradient(vertexs, 0, count);
        // The helper must be cleared before re-adding, or the recoloured vertices would be
        // appended after the originals.
        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexs);
    }

    /// <summary>
    /// 进行颜色渐变
    /// </summary>
    /// <param name="vertexList"></param>
    /// <param name="start"></param>
    /// <param name="end"></param>
    private void ApplyGradient(List<UIVertex> vertexList, int start, int end)
    {
        if (vertexList.Count <= 0)
        {
            return;
        }

        // Both bounds start from the first vertex, so the scan only needs to widen them.
        float bottomY = vertexList[0].position.y;
        float topY = vertexList[0].position.y;
        for (int i = start; i < end; i++)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        float uiElementHeight = topY - bottomY;
        for (int i = start; i < end; i++)
        {
            UIVertex uiVertex = vertexList[i];
            // Example: with bottomY 0 and topY 20, a vertex at y 5 gets t = 0.25, a colour a
            // quarter of the way from bottomColor to topColor.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);
            vertexList[i] = uiVertex;
        }
    }
}
