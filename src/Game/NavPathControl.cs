/*
 * NavMesh path helpers for characters. Static methods snap, clip or edge-correct single points,
 * and FindPath builds a corner list that prefers the areas in a fixed mask, stitching together a
 * head, middle and tail path when the direct searches fail. The instance part holds one
 * NavMeshPath, created in Init, that CheckPath and FindPathPosition reuse, so Init must run before
 * them and before ResetInfo or UnInit. The four static lists are scratch buffers shared by every
 * FindPath call and cleared at its start.
 */
using System;
using System.Collections.Generic;
using Util.Pool;
using UnityEngine;
using UnityEngine.AI;
using Object = UnityEngine.Object;
using System.Linq;

namespace Game
{
    //路径与巡逻管理

    public class NavPathControl
    {
        private CharacterUnitBase m_character;
        public Vector3 m_endPos = Vector3.zero;
        private NavMeshPath m_path;

        /// <summary>
        /// Scratch buffers for FindPath; its result is returned as a new array, so the lists can be
        /// refilled on the next call.
        /// </summary>
        static List<Vector3> findPathPointList = new List<Vector3>();
        static List<Vector3> findPathToEnd = new List<Vector3>();
        static List<Vector3> findPathOnPath = new List<Vector3>();
        static List<Vector3> findPathFromStart = new List<Vector3>();

        public NavPathControl()
        {
        }

        public void ResetInfo()
        {
            m_path.ClearCorners();
        }

        /// <summary>
        /// Returns the nearest NavMesh point within dis, or pos unchanged when none is found.
        /// </summary>
        public static Vector3 GetSamplePosition(Vector3 pos, float dis = 2)
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(pos,out hit, dis, NavMesh.AllAreas))
            {
                return hit.position;
            }

            return pos;
        }

        public static bool IsOnNavMesh(Vector3 pos, float dist = 3f)
        {
            NavMeshHit hit;
            return NavMesh.SamplePosition(pos, out hit, dist, NavMesh.AllAreas);
        }

        /// <summary>
        /// Returns where the straight NavMesh line from startPos is blocked, or endPos when nothing
        /// blocks it.
        /// </summary>
        public static Vector3 Raycast(Vector3 startPos, Vector3 endPos)
        {
            NavMeshHit hit;
            if (NavMesh.Raycast(startPos, endPos, out hit, NavMesh.AllAreas))
            {
                return hit.position;
            }

            return endPos;
        }

        public static Vector3 FindClosestEdge(Vector3 pos)
        {
            NavMeshHit hit;
            if (NavMesh.FindClosestEdge(pos, out hit, NavMesh.AllAreas))
            {
                return hit.position;
            }
            return pos;
        }

        /// <summary>
        /// Clips the end point at the first obstruction, snaps it to the nearest edge, then samples
        /// the NavMesh within 4 units; each step works on the previous step's result, so the order
        /// matters.
        /// </summary>
        public static Vector3 ThreeCheck(Vector3 startPos, Vector3 endPos)
        {
            //检查阻挡射线
            endPos = Raycast(startPos, endPos);

            //最近边检查
            endPos = FindClosestEdge(endPos);

            //点移动靠近检查
            endPos = GetSamplePosition(endPos, 4);

            return endPos;
        }

        public static Vector3[] FindPath(Vector3 startPos,Vector3 endPos,float radius = 1f)
        {
            findPathPointList.Clear();
            findPathOnPath.Clear();
            findPathToEnd.Clear();
            findPathFromStart.Clear();
            // Bits 1, 2 and 4 give a mask of 2 + 4 + 16 = 22; this restricted mask is tried first,
            // with all areas as the fallback.
            var areaMask = (1 << 4) | (1 << 2) | (1 << 1);
            var path = new NavMeshPath();
            if(NavMesh.CalculatePath(startPos, endPos, areaMask, path) && path.corners.Length > 1)
            {
                return path.corners;
            }

            // An all-areas path with exactly two corners is a straight unobstructed line and is
            // accepted as is.
            if(NavMesh.CalculatePath(startPos, endPos, NavMesh.AllAreas, path) && path.corners != null && path.corners.Length == 2)
            {
                return path.corners;
            }


            NavMeshHit startHit,endHit,hit;
            bool isOnSingleRound = false;
            //判断是否在单走廊
            if (NavMesh.SamplePosition(startPos, out startHit, 100, areaMask) && NavMesh.SamplePosition(endPos, out endHit, 100, areaMask))
            {
                //判断开始与结束方向
                var dirStart = startHit.position - startPos;
                // dirStart points from the start to its nearest restricted-area point, and dirEnd
                // from the end's nearest point to the end, both flattened. An angle above 120
                // degrees with a clear restricted raycast marks a single corridor. For example, if
                // both snapped points lie east of their positions, dirStart is +x, dirEnd is -x
                // and the angle is 180.
                var dirEnd = endPos - endHit.position;
                dirStart.y = 0;
                dirEnd.y = 0;
                if (!dirStart.Equals(Vector3.zero) && !dirEnd.Equals(Vector3.zero))
                {
                    dirStart.Normalize();
                    dirEnd.Normalize();
                    if (Vector3.Angle(dirStart, dirEnd) > 120)
                    {
                        //能直接射中
                        if (!NavMesh.Raycast(startPos, endPos, out hit, areaMask))
                        {
                            isOnSingleRound = true;
                        }
                    }
                }
            }

            //单走廊路径
            if (!isOnSingleRound && NavMesh.SamplePosition(startPos, out startHit, 100, areaMask) && NavMesh.SamplePosition(endPos,out endHit, 100, areaMask))
            {
                #region 目标点的线路径
                // Tail: the path from the end's anchor to the real end over all areas. Leading
                // corners within 0.5 of the restricted area are counted up to the first one that
                // is not, and only the corners after that index go into findPathToEnd.
                if (NavMesh.CalculatePath(endHit.position, endPos, NavMesh.AllAreas, path))
                {
                    int pathIndex = 0;
                    var tailCorners = path.corners;
                    if (path.corners.Length > 1)
                    {
                        //寻找完整区域的点
                        for(int i = 1; i < path.corners.Length; i++)
                        {
                            if (NavMesh.SamplePosition(path.corners[i], out hit, 0.5f, areaMask))
                            {
                                pathIndex = i;
                            }
                            else
                            {
                                break;
                            }
                        }

                        
                        // Corners from index 1 up to Length - 3 that are closer than radius to an
                        // edge are pushed out along the edge normal to exactly radius; with radius
                        // 1, a corner 0.4 from a wall moves to 1 from it. The first corner and the
                        // last two stay as they are.
                        for (int i = 1; i < tailCorners.Length - 2; i++)
                        {
                            var closedEdge = NavMesh.FindClosestEdge(tailCorners[i], out hit, NavMesh.AllAreas);
                            if (closedEdge && hit.distance < radius)
                            {
                                tailCorners[i] = hit.position + hit.normal * radius;
                            }
                        }
                    }

                    for(int i = pathIndex + 1; i < path.corners.Length; i++)
                    {
                        findPathToEnd.Add(tailCorners[i]);
                    }
                }
                
                #endregion

                #region 开始点的线路径

                // Head: the path from the real start to its anchor. Scanning back from the last
                // corner, the trailing run of restricted-area corners is skipped, and the corners
                // before startIndex go into findPathFromStart.
                if (NavMesh.CalculatePath(startPos, startHit.position, NavMesh.AllAreas, path))
                {
                    var startIndex = path.corners.Length - 1;
                    var headCorners = path.corners;

                    if (path.corners.Length > 1)
                    {
                        //寻找完整区域的点
                        for (int i = path.corners.Length - 1; i >= 1; i--)
                        {
                            if (NavMesh.SamplePosition(path.corners[i], out hit, 0.5f, areaMask))
                            {
                                startIndex = i;
                            }
                            else
                            {
                                break;
                            }
                        }
                        
                        for (int i = 1; i < headCorners.Length - 2; i++)
                        {
                            var closedEdge = NavMesh.FindClosestEdge(headCorners[i], out hit, NavMesh.AllAreas);
                            if (closedEdge && hit.distance < radius)
                            {
                                headCorners[i] = hit.position + hit.normal * radius;
                            }
                        }
                    }

                    for (int i = 0; i < startIndex; i++)
                    {
                        findPathFromStart.Add(headCorners[i]);
                    }
                }
                #endregion
                

                #region 两个锚点之间的线路径
                // Middle: the restricted-area path between the two anchors.
                if (NavMesh.CalculatePath(startHit.position, endHit.position, areaMask, path))
                {
                    foreach (var item in path.corners)
                    {
                        findPathOnPath.Add(item);
                    }
                }


                #endregion


                // The middle is cut after the point nearest the tail's first corner; with five
                // middle points and the nearest at index 3, only index 4 is removed.
                if (findPathToEnd.Count != 0)
                {
                    var ei = FindNearestIndex(findPathOnPath, findPathToEnd[0]);

                    for (var i = findPathOnPath.Count - 1; i >= ei + 1; i--)
                    {
                        findPathOnPath.RemoveAt(i);
                    }
                }

                // In the same way, points before the one nearest the head's last corner are
                // removed; then head, middle and tail are joined in that order.
                if (findPathFromStart.Count != 0)
                {
                    var si = FindNearestIndex(findPathOnPath, findPathFromStart[findPathFromStart.Count - 1]);
                    for (var i = si - 1; i >= 0; i--)
                    {
                        findPathOnPath.RemoveAt(i);
                    }
                }

                foreach (var item in findPathFromStart)
                {
                    findPathPointList.Add(item);
                }

                foreach (var item in findPathOnPath)
                {
                    findPathPointList.Add(item);
                }

                foreach (var item in findPathToEnd)
                {
                    findPathPointList.Add(item);
                }

                return findPathPointList.ToArray();
            }

            // Reached for a single corridor or when an endpoint cannot be sampled: an all-areas
            // path with the same edge push-out.
            if (NavMesh.CalculatePath(startPos, endPos, NavMesh.AllAreas, path) && path.corners.Length > 1)
            {
                var fallbackCorners = path.corners;
                for (int i = 1; i < fallbackCorners.Length - 2; i++)
                {
                    var closedEdge = NavMesh.FindClosestEdge(fallbackCorners[i], out hit, NavMesh.AllAreas);
                    if (closedEdge && hit.distance < radius)
                    {
                        fallbackCorners[i] = hit.position + hit.normal * radius;
                    }
                }
                return fallbackCorners;
            }

            // When every search fails, this is whatever the last CalculatePath left in path,
            // possibly no corners.
            return path.corners;
        }

        /// <summary>
        /// 通过targetPos离list中哪个点最近，返回最近点的Index
        /// </summary>
        /// <param name="list"></param>
        /// <param name="targetPos"></param>
        private static int FindNearestIndex(List<Vector3> list, Vector3 targetPos) {
            // Null or empty input gives 0, and ties keep the earlier index because only a strictly
            // smaller distance replaces the best.
            if(list == null || list.Count == 0)
            {
                return 0;
            }

            int index = 0;
            float distance = Vector3.Distance(list[0], targetPos);
            for (int i = 1; i < list.Count; i++)
            {
                float dis = Vector3.Distance(list[i], targetPos);
                if(dis < distance)
                {
                    index = i;
                    distance = dis;
                }
            }

            return index;
        }

        /// <summary>
        /// Always reports no point: v is zero and the result is false.
        /// </summary>
        public static bool GetClosestFixedPoint(out Vector3 v)
        {
            v = Vector3.zero;
            return false;
        }

        public static void ResetNavFixedPoints()
        {
            var allPoints = Object.FindObjectsOfType<NavPathFixedObject>();
            if (allPoints != null && allPoints.Length > 0)
            {
                foreach (var p in allPoints)
                {
                }
            }
        }


        public void Init(CharacterUnitBase character)
        {
            m_character = character;
            m_path = new NavMeshPath();
        }
        
        public void UnInit()
        {
            m_path.ClearCorners();
        }

        /// <summary>
        /// Checks each leg from the character to path[0] and on through the list, the final leg to
        /// the last point included. An empty list throws.
        /// </summary>
        public bool CheckPath(List<Vector3> path)
        {
            // Uses area mask 255 (bits 0 to 7) and requires PathComplete on every leg, so a
            // partial leg fails the whole check; each call overwrites m_path.
            int pathCount = path.Count;
            Vector3 startPos = m_character.GetTransform().position;
            Vector3 endPos = path[0];
            for (int i = 0; i < pathCount; i++)
            {
                if (NavMesh.CalculatePath(startPos, endPos, 255, m_path) && m_path.status == NavMeshPathStatus.PathComplete)
                {
                    startPos = endPos;
                    if (i + 1 < pathCount) endPos = path[i+1];
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public List<Vector3> FindPathPosition(Vector3 target)
        {
            // Only a complete path counts: partial or failed searches return null, otherwise a new
            // list copied from the corners.
            if (NavMesh.CalculatePath(m_character.GetTransform().position, target, 255, m_path) && m_path.status == NavMeshPathStatus.PathComplete)
            {
                return new List<Vector3>(m_path.corners);
            }
            return null;
        }
    }
}
