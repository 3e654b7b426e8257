/*
 * Measures the drawn extent of a UI text mesh and reacts to it on the next frame. ModifyMesh runs
 * when the mesh is rebuilt. It copies the glyph vertex stream, takes RealWidth and RealHeight from
 * the sorted x and y coordinates, and raises two flags. Update then consumes those flags: it fires
 * the listener registered through AddModifyListener and, when the text counts as multi-line,
 * switches the sibling Text to left alignment. The flags carry the result from the mesh rebuild
 * into Update.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Game
{
    public class TextRect : BaseMeshEffect
    {
        /// <summary>
        /// One-shot listener: Update calls it once after the next mesh change and then clears it,
        /// so it must be registered again to hear about later changes.
        /// </summary>
        System.Action targetAction;         //修改回调
        bool hasModify;                     //是否调用回调事件
        bool isMultiply;                    //是否为多行文本
        /// <summary>
        /// Stays false until AddModifyListener sets it, so without a registration multi-line text
        /// is never realigned.
        /// </summary>
        bool isAutoAlign;                   //超过多行自动调整为左对齐
        List<UIVertex> vertexs = new List<UIVertex>();//顶点集合
        List<float> xList = new List<float>();
        List<float> yList = new List<float>();
        /// <summary>
        /// 文本真实的宽度
        /// </summary>
        public float RealWidth { get; private set; }
        /// <summary>
        /// 文本真实的高度
        /// </summary>
        public float RealHeight { get; private set; }

        /// <summary>
        /// Returns the live list, which the next ModifyMesh clears and refills.
        /// </summary>
        public List<UIVertex> GetVertexs()
        {
            return vertexs;
        }

        public void AddModifyListener(System.Action action, bool autoAlign = true)
        {
            this.targetAction = action;
            this.isAutoAlign = autoAlign;
        }

        /// <summary>
        /// 替换顶点方法
        /// </summary>
        /// <param name="vh"></param>
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!this.IsActive() || vh.currentVertCount == 0)
            {
                RealWidth = 0;
                RealHeight = 0;
                return;
            }

            vertexs.Clear();
            vh.GetUIVertexStream(vertexs);

            //暂存xy坐标
            xList.Clear();
            yList.Clear();
            foreach (var vertex in vertexs)
            {
                xList.Add(vertex.position.x);
                yList.Add(vertex.position.y);
            }

            //排序
            xList.Sort();
            yList.Sort();
            //最后的顶点坐标 = 最大值 - 最小值
            RealWidth = vh.currentIndexCount > 0 ? xList[yList.Count - 1] - xList[0] : 0;
            RealHeight = vh.currentIndexCount > 0 ? yList[yList.Count - 1] - yList[0] : 0;
            // Height threshold for multi-line text: 20, raised to 45 when the mesh has more than
            // 200 indices (6 per glyph quad, so more than 33 glyphs).
            float clampY = 20;
            if (vh.currentIndexCount > 200)
            {
                clampY = 45;
            }
            if (RealHeight >= clampY)
            {
                isMultiply = true;
            }
            hasModify = true;
        }
        void Update()
        {
            //回调
            if (this.hasModify == true)
            {
                hasModify = false;
                if (targetAction != null)
                {
                    targetAction();
                    targetAction = null;
                }
            }

            //自动多行对齐
            if (isMultiply == true)
            {
                isMultiply = false;
                Text text = GetComponent<Text>();
                if (text != null && isAutoAlign == true)
                {
                    text.alignment = TextAnchor.MiddleLeft;
                }
            }
        }


    }
}
