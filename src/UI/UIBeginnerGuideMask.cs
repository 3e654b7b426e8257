/*
 * Draws a graphic over its own RectTransform with a rectangular hole over a target RectTransform.
 * SetTarget and Update call RefreshView, which turns the target's bounds into this object's local
 * space and marks the graphic dirty. OnPopulateMesh then builds a frame of eight triangles around
 * the hole. With no target, the full rectangle is drawn.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIBeginnerGuideMask : MaskableGraphic
    {
        [SerializeField]
        private RectTransform _target;

        private Transform cacheTrans;

        private Vector3 targetMin = Vector3.zero;
        private Vector3 targetMax = Vector3.zero;

        /// <summary>
        /// Cleared after each refresh, but Update sets it again every frame, so the hole follows a
        /// moving target.
        /// </summary>
        private bool canRefresh = true;

        public void SetTarget(RectTransform target)
        {
            canRefresh = true;
            _target = target;
            RefreshView();
        }

        void RefreshView()
        {
            if (!canRefresh) return;
            canRefresh = false;
            if (null == _target)
            {
                targetMin = Vector3.zero;
                targetMax = Vector3.zero;
                SetAllDirty();
            }
            else
            {
                // Bounds are taken relative to this transform, the same space as the mesh
                // vertices; cacheTrans is set in Awake.
                var bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(cacheTrans, _target);
                targetMin = bounds.min;
                targetMax = bounds.max;

                SetAllDirty();
            }

        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {

            // Zero min and max mean no target, and the base graphic draws the plain rectangle. A
            // target whose bounds are exactly zero is treated the same way.
            if (targetMin == Vector3.zero && targetMax == Vector3.zero)
            {
                base.OnPopulateMesh(vh);
                return;
            }

            vh.Clear();

            var vert = UIVertex.simpleVert;
            vert.color = color;

            var pivot = rectTransform.pivot;
            var rect = rectTransform.rect;
            var left = -pivot.x * rect.width;
            var bottom = -pivot.y * rect.height;
            var right = (1 - pivot.x) * rect.width;
            var top = (1 - pivot.y) * rect.height;

            // 这一段代码创造出一个以上下左右四个参数围起来的方形
            vert.position = new Vector3(left, top);
            vh.AddVert(vert);

            vert.position = new Vector3(right, top);
            vh.AddVert(vert);

            vert.position = new Vector3(right, bottom);
            vh.AddVert(vert);

            vert.position = new Vector3(left, bottom);
            vh.AddVert(vert);

            //在刚刚创建的方形内挖一个正方形空洞
            vert.position = new Vector3(targetMin.x, targetMax.y);
            // Vertices 0-3 are the outer corners and 4-7 the hole corners, both in the order
            // top-left, top-right, bottom-right, bottom-left.
            vh.AddVert(vert);

            vert.position = new Vector3(targetMax.x, targetMax.y);
            vh.AddVert(vert);

            vert.position = new Vector3(targetMax.x, targetMin.y);
            vh.AddVert(vert);

            vert.position = new Vector3(targetMin.x, targetMin.y);
            vh.AddVert(vert);


            //以下段代码绘制绘制
            vh.AddTriangle(4, 0, 1);
            vh.AddTriangle(4, 1, 5);
            vh.AddTriangle(5, 1, 2);
            vh.AddTriangle(5, 2, 6);
            vh.AddTriangle(6, 2, 3);
            vh.AddTriangle(6, 3, 7);
            vh.AddTriangle(7, 3, 0);
            vh.AddTriangle(7, 0, 4);

        }

        protected override void Awake()
        {
            base.Awake();
            cacheTrans = GetComponent<RectTransform>();
        }

        void Update()
        {
            canRefresh = true;
            RefreshView();
        }
    }
}
