/*
 * Changes the letter spacing of a UI text by shifting each glyph quad right by _textSpacing times
 * its glyph index, so the first glyph stays where it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class TextSpacing : BaseMeshEffect
    {
        /// <summary>
        /// 间距调整 正数为扩大间距，负数缩小间距
        /// </summary>
        public float _textSpacing = 1.0f;
        List<UIVertex> vertexs = new List<UIVertex>();
        /// <summary>
        /// 重新修改顶点坐标，文字间距方法
        /// </summary>
        /// <param name="vh"></param>
        public override void ModifyMesh(VertexHelper vh)
        {
            //顶点个数为0直接返回
            if (!this.IsActive() || vh.currentVertCount == 0)
            {
                return;
            }
            vertexs.Clear();
            vh.GetUIVertexStream(vertexs);

            /*问题：顶点坐标为顺时针存储，且多个顶点坐标为重复存储，
			 * 解决办法：先记录第一个三角形的顶点坐标，依次修改整合，
			 * 最后重新写入顶点流
			 */
            int vertexCount = vh.currentIndexCount;
            UIVertex vertex;
            // The stream holds 6 vertices per glyph. Stream slots 0-2 map to quad vertices 0-2 and
            // slot 4 to quad vertex 3, while slots 3 and 5 are not written back. E.g. i = 16
            // belongs to glyph 2, is shifted by 2 × _textSpacing and is written to helper vertex
            // 2*4+3 = 11.
            for (int i = 6; i < vertexCount; i++)
            {
                vertex = vertexs[i];
                vertex.position += new Vector3(_textSpacing * (i / 6), 0, 0);
                vertexs[i] = vertex;

                if (i % 6 <= 2)
                {
                    vh.SetUIVertex(vertex, i / 6 * 4 + i % 6);
                }
                if (i % 6 == 4)
                {
                    vh.SetUIVertex(vertex, i / 6 * 4 + i % 6 - 1);
                }
            }
        }

    }
}
