/*
 * Lays out a UI text vertically: glyphs run down in columns of lineMax characters, and each new
 * column sits to the left of the previous one. ModifyMesh measures the first glyph's origin, width
 * and height. It then moves every later glyph quad to a grid cell found from its index and the
 * textSpacingX and textSpacingY gaps, and writes the result straight back into the VertexHelper.
 * Glyphs narrower than the first one are centred in their cell.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class TextVertical : BaseMeshEffect
    {
        public float textSpacingX = 1.0f;
        public float textSpacingY = 1.0f;
        public int lineMax = 8;
        public float spaceFixed = 1.0f;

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
            float x;//第一个顶点的x
            {
                // The first glyph sets the grid origin and the cell size; it is read but never
                // moved.
                UIVertex v01 = vertexs[0];
                x = v01.position.x;
            }
            float y;//第一个顶点的y
            {
                UIVertex v01 = vertexs[0];
                y = v01.position.y;
            }
            float w;//字宽
            {
                UIVertex v02 = vertexs[1];
                UIVertex v01 = vertexs[0];
                w = v02.position.x - v01.position.x;
            }
            float h;//字高
            {
                UIVertex v03 = vertexs[2];
                UIVertex v01 = vertexs[0];
                h = v03.position.y - v01.position.y;
            }
            // Reference width: any later glyph narrower than this is treated as a space or narrow
            // glyph and centred.
            float probeX;//探针检测每个字的宽度
            {
                UIVertex v02 = vertexs[1];
                UIVertex v01 = vertexs[0];
                probeX = v02.position.x - v01.position.x;
            }
            //以每个字的宽度和高度，加上间距来决定位置
            for (int i = 6; i < vh.currentIndexCount; i += 6)
            {
                // lineMax must be positive, since zero makes this division throw. With lineMax 8,
                // i = 54 is glyph 9, in column 54/48 = 1 and row 9 % 8 = 1.
                int line = i / (lineMax * 6);           //在第几列(获取文字坐标计算)
                int index = i / 6;                      //在第几个文字
                bool isSpace = false;                   //是否空字

                float tW;//那个文字的宽度
                {
                    UIVertex v02 = vertexs[i + 1];
                    UIVertex v01 = vertexs[i];
                    tW = v02.position.x - v01.position.x;
                }
                float tH;//那个文字的高度
                {
                    UIVertex v03 = vertexs[i + 2];
                    UIVertex v01 = vertexs[i + 1];
                    // This height is quad vertex 2 minus vertex 1, while the cell height h came
                    // from vertex 2 minus vertex 0.
                    tH = v03.position.y - v01.position.y;
                }

                //如果空字了
                if (tW < probeX)
                {
                    isSpace = true;
                }


                //计算该字应该最终的位置
                float tX = (x - line * (w + textSpacingX));
                float tY = y + (index % lineMax * (h + textSpacingY));

                //如果空字了
                if (isSpace == true)
                {
                    // Centres a narrow glyph: e.g. a cell width of 20 and a glyph width of 8 shift
                    // it right by 6.
                    tX += (probeX - tW) * 0.5f;
                    tY += (h - tH) * 0.5f;
                }

                {
                    UIVertex vertex;
                    for (int j = 0; j < 6; j++)
                    {
                        int vIndex = i + j;
                        vertex = vertexs[vIndex];
                        // Rebuilds the quad from its corner. Slots 1-3 get +tW on x and slots 2-4
                        // get +tH on y, so slots 0 and 5 keep the corner.
                        vertex.position = new Vector3(tX, tY, 0);

                        int posIndex = vIndex % 6;
                        if (posIndex == 1)
                        {
                            vertex.position.x += tW;
                        }
                        else if (posIndex == 2)
                        {
                            vertex.position.x += tW;
                            vertex.position.y += tH;
                        }
                        else if (posIndex == 3)
                        {
                            vertex.position.x += tW;
                            vertex.position.y += tH;
                        }
                        else if (posIndex == 4)
                        {
                            vertex.position.y += tH;
                        }

                        vertexs[vIndex] = vertex;

                        // Only stream slots 0-2 and 4 map onto the helper's four quad vertices,
                        // with slot 4 going to vertex 3.
                        if (vIndex % 6 <= 2)
                        {
                            vh.SetUIVertex(vertex, vIndex / 6 * 4 + vIndex % 6);
                        }
                        if (vIndex % 6 == 4)
                        {
                            vh.SetUIVertex(vertex, vIndex / 6 * 4 + vIndex % 6 - 1);
                        }
                    }
                }

            }
        }


    }
}
