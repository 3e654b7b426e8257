/*
 * Flies the main character along a navmesh path while tracking its height above the ground. Enter
 * finds the path from the ground point under the start and records how high the start is above
 * that point. Update steers toward the first waypoint, drops it once it is close, and lowers the
 * character when it is above the target height. When the path is empty, at entry or after the last
 * waypoint, the cancel callback is cleared, the phase becomes 1 and wings status 2 is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game
{
    class AutoFlyState : MoveControlStateBase
    {
        private int moveState; //0 起飞爬升过程 ，1降落过程
        private List<Vector3> curPaths = new List<Vector3>();
        private float heightOffset;
        public AutoMoveActionData curData = new AutoMoveActionData();

        public AutoFlyState()
        {
        }

        public override void Enter(CharacterUnitBase data, params object[] args)
        {
            // Expects args[0] to be an AutoMoveActionData; with any other value curData is null
            // and the field access below fails.
            curData = args[0] as AutoMoveActionData;
            curPaths.Clear();
            moveState = 0;
            //寻路
            var startPos = NavPathControl.GetSamplePosition(curData.startPos, 1000);
            Vector3 startPos1 = startPos;
            startPos1.y = curData.startPos.y;
            heightOffset = curData.startPos.y - startPos.y; //记录起始点与地面的高程，由此判断整个过程是动态的
            var p = NavPathControl.FindPath(startPos, curData.targetPos, 1);
            curPaths = p.ToList();
            // The same list instance is published globally, so waypoints removed in Update also
            // disappear from GameGlobalData.curAutoMovePath.
            GameGlobalData.curAutoMovePath = curPaths;
            if (curPaths.Count == 0)
            {
                curData.onCancel = null;
                moveState = 1;
                FallToLand();
            }
        }

        public override bool KindOf(MoveStateEnum e)
        {
            return e == MoveStateEnum.AutoFly;
        }

        public override void OnRelease(CharacterUnitBase data, params object[] args)
        {
            SendMessage(data, data.m_transform.position, Vector3.zero, data.m_transform.position);
            sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.8f;
            if (curData.onCancel != null)
            {
                curData.onCancel();
                curData.onCancel = null;
            }
        }

        public override void Update(CharacterUnitBase character)
        {
            // Only phase 0 moves the character; in phase 1 Update does nothing.
            if (moveState == 0)
            {
                var pos = curPaths[0];
                // The waypoint is raised to the character's height, so closeness is judged on
                // horizontal distance only.
                pos.y = character.transform.position.y;
                var dir = pos - character.transform.position;
                var dis = Vector3.Distance(pos, character.transform.position);
                if (dis <
                    GameDefine.CLOSE_TO_TARGET_DIST_BY_FLY)
                {
                    curPaths.RemoveAt(0);
                }
                else
                {
                    pos.y -= heightOffset;
                    dir = pos - character.transform.position;
                    dir.Normalize();
                    float autoFlyHeight = GameDefine.AUTO_FLY_HEIGHT * GetRateByCount(curPaths.Count);
                    // The target height is AUTO_FLY_HEIGHT times 1, 2 or 3 for fewer than 3, 3 to
                    // 4, or 5 or more waypoints left; the character descends only while above it.
                    dir.y = heightOffset > autoFlyHeight ? -1 : 0;
                    if (dir.y != 0)
                    {
                        //越靠近对岸y方向影响值越小
                        dir.y *= Mathf.Clamp01((heightOffset - autoFlyHeight) / autoFlyHeight);
                    }

                    dir.Normalize();
                    MainCharacterFlyByDirection(dir);
                    // Recomputed each frame against the current waypoint's height, so the ratio
                    // above follows the ground under the path.
                    heightOffset = character.transform.position.y - curPaths[0].y;
                }

                if (curPaths.Count == 0)
                {
                    curData.onCancel = null;
                    moveState = 1;
                    FallToLand();
                }
            }
        }

        private int GetRateByCount(int count)
        {
            int rate = 1;
            if (count < 3)
            {
                rate = 1;
            }
            else if (count < 5)
            {
                rate = 2;
            }
            else
            {
                rate = 3;
            }

            return rate;
        }

        private void FallToLand()
        {
            Util.BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus(2);
        }

        private void ExitAndGoOn()
        {
        }
    }
}
