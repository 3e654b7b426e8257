/*
 * Turns screen touches into character selection each LateUpdate, after first clearing a selection
 * that has moved beyond the maximum select distance. For each touch that begins away from UI, or
 * while ZoomAndRotateDetector reports a press, it raycasts from the camera and picks a target from
 * the hits. One hit is selected directly; several are split into players, NPCs and collectables on
 * one side and monsters on the other, with a selection list UI when more than one of the former is
 * hit. Three per-touch arrays track the press and move positions. CheckInNormal repeats those
 * rules over a hit array, while CheckInFightMap prefers the nearest live other player, then
 * monster, then collectable.
 */
namespace Game
{
    using UnityEngine;
    using System.Collections.Generic;
    using Util.SingleInstance;
    using UIFrameWork;
    using AI;
    using DG.Tweening;
    using Util.DebugTools;
    using UnityEngine.EventSystems;

    /// <summary>
    /// 点击检测 
    /// </summary>
    public class ClickCheck : MonoSingleInstance<ClickCheck>
    {
        /// <summary>
        /// This is the master switch for LateUpdate; both NeedCheck and SetCheck write it.
        /// </summary>
        private bool m_bNeedCheck = true;
        public bool NeedCheck
        {
            get
            {
                return m_bNeedCheck;
            }
            set
            {
                m_bNeedCheck = value;
            }
        }

        /// <summary>
        /// Start sizes these arrays to ten, and they are indexed by the touch's position in
        /// Input.touches, not by fingerId.
        /// </summary>
        private bool[] m_isDown;
        private Vector3[] m_downPos;
        private Vector3[] m_lastPos;

        void Start()
        {
            m_isDown = new bool[10];
            m_downPos = new Vector3[10];
            m_lastPos = new Vector3[10];
        }

        void LateUpdate()
        {            
            // Checking Camera.main and EventSystem.current up front lets the ray and UI tests
            // below use them without further null checks.
            if (m_bNeedCheck == false || Camera.main == null || EventSystem.current == null)
            {
                return;
            }

            {
                //选中判定
                MessageCharacter currectSelect =
                    SingleInstance<GameGlobalData>.instance.SelectCharacter as MessageCharacter;
                // While checking is on, a selected MessageCharacter further than
                // SELECT_UNIT_DISTANCE_MAX from the main character is deselected every frame,
                // before any new touch can pick a target.
                if (currectSelect != null)
                {
                    if (currectSelect.DistanceToMainCharacter > GameDefine.SELECT_UNIT_DISTANCE_MAX)
                    {
                        SingleInstance<GameGlobalData>.instance.SelectCharacter = null;
                    }
                }
            }

            try
            {
                // A touch index of ten or more falls outside the arrays and throws; the catch at
                // the end then skips the remaining touches for that frame.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch t = Input.GetTouch(i);
                    switch (Input.touches[i].phase)
                    {
                        case TouchPhase.Began:
                            m_downPos[i].x = t.position.x;
                            m_downPos[i].y = t.position.y;

                            {
                                Ray ray = Camera.main.ScreenPointToRay(m_downPos[i]);
                                // RaycastAll returns every collider within 60 units that passes
                                // layer mask 512, triggers included, in no guaranteed order; an
                                // empty array means nothing was hit.
                                var hits = Physics.RaycastAll(ray, 60f, 512, QueryTriggerInteraction.Collide);
                                // Selection runs when the finger is not over a UI element, or even
                                // over UI while ZoomAndRotateDetector.isPointDown is set.
                                if (!EventSystem.current.IsPointerOverGameObject(t.fingerId) || ZoomAndRotateDetector.isPointDown)
                                {
                                    //RayClick无打断,从响应最前确定RayClick.
                                    if (hits != null)
                                    {
                                        // Zero hits take the else branch with empty lists, so
                                        // nothing is selected and the old selection stays.
                                        int len = hits.Length;
                                        // A single hit is selected whatever its character type, as
                                        // long as it carries a MessageCharacter that is not dead.
                                        if (len == 1)
                                        {
                                            MessageCharacter getTarget =
                                                hits[0].collider.gameObject.GetComponent<MessageCharacter>();
                                            if (getTarget != null && getTarget.GetState() != CharacterStateType.DEAD_STATE)
                                            {
                                                SingleInstance<GameGlobalData>.Instance.SelectCharacter = getTarget;
                                                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Actor_Select);
                                                getTarget.OnRayClick();
                                            }
                                        }
                                        else
                                        {
                                            // Other players, NPCs and collectables share one list
                                            // and monsters go to another. Hits without a
                                            // MessageCharacter, dead ones and other types are
                                            // dropped. For example, hitting an NPC and two
                                            // monsters together selects the NPC and ignores the
                                            // monsters.
                                            List<MessageCharacter> otherPlayerList = new List<MessageCharacter>();
                                            List<MessageCharacter> monsterList = new List<MessageCharacter>();

                                            for (int j = 0; j < len; j++)
                                            {
                                                MessageCharacter getTarget =
                                                    hits[j].collider.gameObject.GetComponent<MessageCharacter>();
                                                if (getTarget != null && getTarget.GetState() != CharacterStateType.DEAD_STATE)
                                                {
                                                    if (getTarget.GetCharacterType() == CharacterType.OtherPlayer || 
                                                        getTarget.GetCharacterType() == CharacterType.NPC ||
                                                        getTarget.GetCharacterType() == CharacterType.Collect)
                                                    {
                                                        otherPlayerList.Add(getTarget);
                                                    }
                                                    else if (getTarget.GetCharacterType() == CharacterType.Monster)
                                                    {
                                                        monsterList.Add(getTarget);
                                                    }
                                                }
                                            }
                                            //多个选择
                                            if (otherPlayerList.Count > 1)
                                            {
                                                //选择界面代码
                                                UIManager.Instance.ShowUI("ui_player_select_list",  otherPlayerList.ToArray());
                                            }
                                            else if (otherPlayerList.Count == 1)
                                            {
                                                // Exactly one non-monster wins over any number of
                                                // monsters, and it gets the select event and
                                                // OnRayClick.
                                                MessageCharacter getTarget = otherPlayerList[0];
                                                SingleInstance<GameGlobalData>.Instance.SelectCharacter = getTarget;
                                                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Actor_Select);
                                                getTarget.OnRayClick();
                                            }
                                            else
                                            {
                                                // Starting at 100 sets a distance cap. Monsters 30
                                                // and 12 units from the main character give the one
                                                // at 12, while a lone monster at 120 selects
                                                // nothing. A monster chosen here gets no
                                                // Actor_Select event and no OnRayClick.
                                                float nearest = 100f;
                                                MessageCharacter nearestMon = null;
                                                foreach (MessageCharacter mC in monsterList)
                                                {
                                                    float dis = Vector3.Distance(mC.m_transform.position, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position);
                                                    if (dis < nearest)
                                                    {
                                                        nearestMon = mC;
                                                        nearest = dis;
                                                    }
                                                }
                                                if (nearestMon != null)
                                                {
                                                    SingleInstance<GameGlobalData>.Instance.SelectCharacter = nearestMon;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The slot is marked down even when the touch started over UI and no
                            // selection was tried.
                            m_isDown[i] = true;
                            break;

                        case TouchPhase.Moved:
                            // The previous position is kept in m_lastPos before m_downPos is
                            // overwritten, so the pair describes the latest move step.
                            m_lastPos[i] = m_downPos[i];
                            m_downPos[i].x = t.position.x;
                            m_downPos[i].y = t.position.y;

                            break;

                        // Canceled touches fall to default and keep their slots' values until that
                        // index is reused.
                        case TouchPhase.Ended:
                            m_isDown[i] = false;
                            m_downPos[i] = Vector3.zero;
                            m_lastPos[i] = Vector3.zero;
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.Log("ClickCheck Error");
            }
        }

        /// <summary>
        /// 判定是否可点击
        /// </summary>
        /// <param name="hits"></param>
        void CheckInFightMap(RaycastHit[] hits)
        {
            //由条件判定
            int len = hits.Length;
            int teamId = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamID;
            Vector3 charPos = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position;
            // Hits are sorted by type into three lists; NPCs and other types are not collected
            // here.
            List<OtherPlayer> enemys = new List<OtherPlayer>();
            List<Monster> m_monsters = new List<Monster>();
            List<Collect> m_gathers = new List<Collect>();

            for (int i = 0; i < len; i++)
            {
                MessageCharacter m_getTarget =
                    hits[i].collider.gameObject.GetComponent<MessageCharacter>();
                if (m_getTarget.GetCharacterType() == CharacterType.OtherPlayer)
                {
                    enemys.Add(m_getTarget as OtherPlayer);
                }
                else if (m_getTarget.GetCharacterType() == CharacterType.Monster)
                {
                    m_monsters.Add(m_getTarget as Monster);
                }
                else if (m_getTarget.GetCharacterType() == CharacterType.Collect)
                {
                    m_gathers.Add(m_getTarget as Collect);
                }
            }

            //优先判定人物
            float nearst = 100f;
            // The nearest live other player within 100 units wins and ends the method, without
            // firing Actor_Select.
            MessageCharacter selectCharacter = null;
            if (enemys.Count > 0)
            {
                foreach (OtherPlayer otherPlayer in enemys)
                {
                    if (otherPlayer.GetState() != CharacterStateType.DEAD_STATE)
                    {
                        float dis = Vector3.Distance(otherPlayer.m_transform.position, charPos);
                        if (dis < nearst)
                        {
                            nearst = dis;
                            selectCharacter = otherPlayer;
                        }
                    }
                }
            }

            if (selectCharacter != null)
            {
                SingleInstance<GameGlobalData>.instance.SelectCharacter = selectCharacter;
                selectCharacter.OnRayClick();
                return;
            }

            //判定怪物
            selectCharacter = null;
            // Monsters are considered only when no player was picked; the nearest live one within
            // 100 units is selected and the select event fires.
            nearst = 100f;
            if (m_monsters.Count > 0)
            {
                foreach (Monster item in m_monsters)
                {
                    if (item.GetState() != CharacterStateType.DEAD_STATE)
                    {
                        float dis = Vector3.Distance(item.m_transform.position, charPos);
                        if (dis < nearst)
                        {
                            nearst = dis;
                            selectCharacter = item;
                        }
                    }
                }
            }
            if (selectCharacter != null)
            {
                SingleInstance<GameGlobalData>.instance.SelectCharacter = selectCharacter;
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Actor_Select);
                selectCharacter.OnRayClick();
            }

            //采集聚焦   
            nearst = 2f;
            // With nearst reset to 2, a live collectable closer than 2 units is selected at once,
            // and a further one gets a MoveToTargetPos order that selects it on arrival.
            // Collectables are skipped while CheckOtherPlayerIsCollectByDis(10f) is true.
            if (m_gathers.Count > 0)
            {
                foreach (Collect gather in m_gathers)
                {
                    if (gather.GetState() != CharacterStateType.DEAD_STATE)
                    {
                        if (CharacterManager.instance.CheckOtherPlayerIsCollectByDis(10f))
                        {
                            continue;
                        }
                        float dis = Vector3.Distance(gather.m_transform.position, charPos);
                        if (dis < nearst)
                        {
                            SingleInstance<GameGlobalData>.instance.SelectCharacter = gather;
                            gather.OnRayClick();
                        }
                        else
                        {
                            MainCharacterAIHelper.Instance.MoveToTargetPos(gather.m_transform.position, nearst, () =>
                            {
                                SingleInstance<GameGlobalData>.instance.SelectCharacter = gather;
                                gather.OnRayClick();
                            }, null, false);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// 判定是否可点击
        /// </summary>
        /// <param name="hits"></param>
        void CheckInNormal(RaycastHit[] hits)
        {
            //由条件判定
            int len = hits.Length;

            // These are the same rules as the touch path in LateUpdate: a lone live hit is
            // selected directly.
            if (len == 1)
            {
                MessageCharacter getTarget = hits[0].collider.gameObject.GetComponent<MessageCharacter>();
                if(getTarget != null && getTarget.GetState() != CharacterStateType.DEAD_STATE)
                {
                    SingleInstance<GameGlobalData>.Instance.SelectCharacter = getTarget;
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Actor_Select);
                    getTarget.OnRayClick();
                }
            }
            else
            {
                // Non-monsters and monsters are split as in LateUpdate. More than one non-monster
                // opens the selection list and exactly one is selected; with none, the nearest
                // monster under 100 units becomes the selection without an event.
                List<MessageCharacter> otherPlayerList = new List<MessageCharacter>();
                List<MessageCharacter> monsterList = new List<MessageCharacter>();

                int teamId = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamID;

                for (int i = 0; i < len; i++)
                {
                    MessageCharacter getTarget =
                        hits[i].collider.gameObject.GetComponent<MessageCharacter>();
                    if (getTarget != null && getTarget.GetState() != CharacterStateType.DEAD_STATE)
                    {
                        //由条件判定
                        if (getTarget.GetCharacterType() == CharacterType.OtherPlayer || 
                            getTarget.GetCharacterType() == CharacterType.NPC ||
                            getTarget.GetCharacterType() == CharacterType.Collect)
                        {
                             otherPlayerList.Add(getTarget);
                        }
                        else if (getTarget.GetCharacterType() == CharacterType.Monster)
                        {
                            monsterList.Add(getTarget);
                        }
                    }
                }
                //多个选择
                if (otherPlayerList.Count > 1)
                {
                    //选择界面代码
                    UIManager.Instance.ShowUI("ui_player_select_list", otherPlayerList.ToArray());
                }
                else if (otherPlayerList.Count == 1)
                {
                    MessageCharacter getTarget = otherPlayerList[0];
                    SingleInstance<GameGlobalData>.Instance.SelectCharacter = getTarget;
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Actor_Select);
                    getTarget.OnRayClick();
                }
                else
                {
                    float nearest = 100f;       //当前最近怪物距离
                    MessageCharacter nearestMon = null;
                    //单选中怪物  需判断距离  优先选择最近怪物
                    foreach (MessageCharacter mC in monsterList)
                    {

                        float dis = Vector3.Distance(mC.m_transform.position, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position);
                        if (dis < nearest)
                        {

                            nearestMon = mC;
                            nearest = dis;
                        }
                    }

                    if (nearestMon != null)
                    {
                        SingleInstance<GameGlobalData>.Instance.SelectCharacter = nearestMon;
                    }
                }
            }
        }

        /// <summary>
        /// This has the same effect as setting NeedCheck.
        /// </summary>
        public void SetCheck(bool check)
        {
            m_bNeedCheck = check;
        }
    }
}
