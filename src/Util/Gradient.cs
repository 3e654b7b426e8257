/*
 * Recolours a UI graphic's mesh with a horizontal gradient from leftColor at the leftmost vertex
 * to rightColor at the rightmost. ModifyMesh copies the vertices out, finds their x range, then
 * writes each one back with its blended colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Util
{
    public class Gradient : BaseMeshEffect
    {
        public Color32 leftColor = Color.white;
        public Color32 rightColor = Color.black;

        public override void ModifyMesh(VertexHelper vh)
        {
            // When the component is inactive, the mesh is left with its existing colours.
            if(!IsActive())
            {
                return;
            }

            var count = vh.currentVertCount;

            if(count == 0)
            {
                return;
            }

            // The vertices are copied first because the whole x range must be known before any
            // colour can be assigned.
            var vertices = new List<UIVertex>();
            for(var i = 0; i < count; i++)
            {
                var vertex = new UIVertex();
                vh.PopulateUIVertex(ref vertex, i);
                vertices.Add(vertex);
            }

            var minX = vertices[0].position.x;
            var maxX = vertices[vertices.Count-1].position.x;
            for(var i = 1; i < count; i++)
            {
                var x = vertices[i].position.x;
                if(x > maxX)
                {
                    maxX = x;
                }
                else if(x < minX)
                {
                    minX = x;
                }
            }

            var width = maxX - minX;

            for(var i = 0; i < count; i++)
            {
                var vertex = vertices[i];
                // For example, with minX 0 and maxX 100, a vertex at x 25 gets a colour a quarter
                // of the way from leftColor to rightColor.
                Color32 color = Color32.Lerp(leftColor, rightColor, Mathf.Clamp01((vertex.position.x - minX)/width));
                vertex.color = color;
                // UIVertex is a struct, so the changed copy has to be written back to take effect.
                vh.SetUIVertex(vertex, i);
            }
        }
    }
}
