/*
 * Draws the local player on the map as a rotated arrow. While the player auto-moves or auto-flies,
 * it also draws a target marker and a dotted trail along the current auto-move path. MapLocator
 * calls UpdateMainPlayer every frame with its world-to-map transfer and the map scale. The arrow
 * is moved and rotated on every call, but the marker and dots are rebuilt at most every half
 * second unless the path's destination changes. Each rebuild destroys the previous dots and
 * instantiates new ones from a template child, spaced by PathPointsToDrawPoints; when auto-moving
 * stops or withoutPathPoint is set, the marker is hidden and the dots are destroyed.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using Game;
using UI;
using UnityEngine.SceneManagement;
using System;

namespace UI
{
    public class MainPlayerPin : MonoBehaviour
    {
        private float refreshDuration = 0.5f;
        [HideInInspector]
        public RectTransform pinMainCharacter;
        private RectTransform pinTargetPos;
        private GameObject prefabPathPoint;
        private List<GameObject> pathPointList = new List<GameObject>();
        private float refreshDeltaTime;
        private Vector3 curTargetPos;
        /// <summary>
        /// Gap between trail dots in map units; PathPointsToDrawPoints divides it by the map scale
        /// to get a spacing in world units.
        /// </summary>
        public float pointSpace = 15;
        /// <summary>
        /// When true, auto-moving shows no marker or dots, the same as when not auto-moving.
        /// </summary>
        public bool withoutPathPoint;

        private void Awake()
        {
            pinMainCharacter = transform.Find("mainPin").GetComponent<RectTransform>();
            pinTargetPos = transform.Find("targetPos").GetComponent<RectTransform>();
            prefabPathPoint = transform.Find("pathPoint").gameObject;
            // With the pivot near the bottom center, the marker's anchored position refers to that
            // point of the image rather than to its center.
            pinTargetPos.pivot = new Vector2(0.5f, 0.18f);
            prefabPathPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(10, 10);
            
            
        }

        public void UpdateMainPlayer(LocatorTransferDelegate transfer, float mapScale)
        {
            var mainTrans = MainCharacterBase.instance;
            this.pinMainCharacter.anchoredPosition = transfer(mainTrans.transform.position);
            // Vector3.Angle gives an unsigned 0 to 180 degrees from world +z, and negating it when
            // facing +x supplies the sign. Example: facing +x gives 90, negated to -90, which
            // turns the arrow a quarter clockwise about the UI z axis, matching WorldToMap drawing
            // world x to the right.
            float angle = Vector3.Angle(Vector3.forward, mainTrans.transform.forward);
            if (mainTrans.transform.forward.x > 0)
            {
                angle = -angle;
            }
            pinMainCharacter.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
            var ctrl = MainCharacterBase.instance.moveControl;
            if (ctrl != null && (ctrl.GetState().KindOf(MoveStateEnum.AutoMove) || ctrl.GetState().KindOf(MoveStateEnum.AutoFly)))
            {
                if (!withoutPathPoint)
                {
                    var points = GameGlobalData.curAutoMovePath;
                    // A null path returns before anything else, so the previous marker and dots
                    // stay on screen.
                    if (points == null)
                        return;
                    if (points.Count > 0)
                    {
                        // A new destination sets the timer to the full duration, so the addition
                        // below pushes it past the limit and this same call rebuilds.
                        if (!points[points.Count - 1].Equals(curTargetPos))
                        {
                            curTargetPos = points[points.Count - 1];
                            refreshDeltaTime = refreshDuration;
                        }
                    }
                    refreshDeltaTime += Time.deltaTime;
                    // Otherwise the rebuild waits until more than half a second has built up.
                    if (refreshDeltaTime <= refreshDuration)
                        return;
                    refreshDeltaTime = 0;
                    if (GameGlobalData.curAutoMovePath != null && GameGlobalData.curAutoMovePath.Count > 0)
                    {
                        this.pinTargetPos.gameObject.SetActive(true);
                        this.pinTargetPos.anchoredPosition = transfer(this.curTargetPos);
                    }


                    foreach (var point in pathPointList)
                    {
                        GameObject.Destroy(point);
                    }
                    pathPointList.Clear();
                    // An empty path produces no dots, because PathPointsToDrawPoints needs at
                    // least one point.
                    var list = points.Count > 0 ? this.PathPointsToDrawPoints(points, mapScale) : new List<Vector3>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        var temp = Instantiate(prefabPathPoint);
                        Util.Helper.AddChild(base.transform, temp.transform);
                        // Keeps the template as the first child, so the newly added dots follow it
                        // in sibling order.
                        prefabPathPoint.transform.SetAsFirstSibling();
                        RectTransform rect = temp.GetComponent<RectTransform>();
                        rect.anchoredPosition = transfer(list[i]);
                        temp.SetActive(true);
                        pathPointList.Add(temp);
                    }
                }
                else
                {
                    pinTargetPos.gameObject.SetActive(false);
                    if (pathPointList.Count > 0)
                    {
                        foreach (var point in pathPointList)
                        {
                            GameObject.Destroy(point);
                        }
                        pathPointList.Clear();
                    }

                }
            }
            else
            {
                pinTargetPos.gameObject.SetActive(false);
                if (pathPointList.Count > 0)
                {
                    foreach (var point in pathPointList)
                    {
                        GameObject.Destroy(point);
                    }
                    pathPointList.Clear();
                }
            }
        }

        /// <summary>
        /// Returns world positions for the dots. It starts at the path's last point, steps back
        /// along the path, then continues on toward the player. Precondition: pathPoints is not
        /// empty.
        /// </summary>
        private List<Vector3> PathPointsToDrawPoints(List<Vector3> pathPoints, float mapScale)
        {
            // Max keeps a zero map scale from dividing by zero. Example: pointSpace 15 at mapScale
            // 0.5 gives 30 world units, which WorldToMap scales back to 15 map units between dots.
            float targetSpacing = pointSpace / Mathf.Max(0.001f, mapScale);
            List<Vector3> points = new List<Vector3>();
            points.Add(pathPoints[pathPoints.Count - 1]);
            int i = pathPoints.Count - 2;
            while (i >= 0)
            {
                Vector3 standard = points[points.Count - 1];
                // While the next earlier path point is more than one spacing away, a dot is placed
                // one spacing toward it. Once that point is within reach, the index moves on
                // without adding it, so dots cut across corners. Example: from (0,0,100) toward
                // (0,0,0) with spacing 30, dots land at z 70, 40 and 10; then 10 is within 30 and
                // the walk moves on.
                if (Vector3.Distance(pathPoints[i], standard) > targetSpacing)
                {
                    points.Add(standard + (pathPoints[i] - standard).normalized * targetSpacing);
                }
                else
                {
                    i--;
                }
            }

            MainCharacterBase main = MainCharacterBase.GetInstance();
            if (main != null)
            {
                // Adds dots toward the player until the last one is less than one spacing away;
                // with no player instance, the trail ends at the path's first point.
                while (Vector3.Distance(points[points.Count - 1], main.transform.position) >= targetSpacing)
                {
                    var standard = points[points.Count - 1];
                    points.Add(standard + (main.transform.position - standard).normalized * targetSpacing);
                }
            }

            return points;
        }
    }

}
