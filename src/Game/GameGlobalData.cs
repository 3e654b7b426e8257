/*
 * Holds global game values: the login server, the reconnection flag, the movement and fly input
 * directions and the currently selected character. SelectCharacter is the hub. Its setter uses
 * character type, distance, map type, team side and battle relation to decide whether a clicked
 * unit becomes the selection, then updates HUDs, the select marker and TeamPlayer_Select events.
 * Its getter drops a selection that has become invalid. The class also builds UI model previews
 * under a camera prefab and starts NPC dialogues.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util.SingleInstance;
using UIFrameWork;
using Util.EventSystem;
using Util;
using DG.Tweening;
using Util.Network;
using Util.Resources;
using UI;

// 负责全局存储值
namespace Game
{
    /// <summary>
    /// Shorthand type: GEM.instance resolves to the same GameEventManager singleton.
    /// </summary>
    public class GEM : SingleInstance<GameEventManager>
    {
    }

    public class GameEventManager : EventControler<GameEventEnum>
    {
        /// <summary>
        /// Both casings return the same singleton instance.
        /// </summary>
        public static GameEventManager Instance { get { return SingleInstance<GameEventManager>.Instance; } }
        public static GameEventManager instance { get { return SingleInstance<GameEventManager>.Instance; } }
    }

    public class GameGlobalData : SingleInstance<GameGlobalData>
    {
        public string m_loginServerName = string.Empty;
        public long m_time;
        public bool m_reconnection;
        public uint m_loginServerID;
        public static int trainingMonsterId;
        public bool ClickFromPlayerHP;
        public static List<Vector3> curAutoMovePath;
        private static Vector3 s_moveControlDir = Vector3.zero;
        private static Vector3 s_flyControlDir = Vector3.zero;

        public bool USE_OTHER_PLAYER_LOW_QUALITY_SKILL = false; //是否使用其他玩家技能低品质

        public static bool isFlyCharge { get; set; }

        /// <summary>
        /// Returns a unit vector for any non-zero stored value, so a stored (3,0,4) reads back as
        /// (0.6,0,0.8); zero comes back unchanged.
        /// </summary>
        public static Vector3 moveControlDir
        {
            get
            {
                if (s_moveControlDir.Equals(Vector3.zero))
                    return Vector3.zero;
                return s_moveControlDir.normalized;
            }
            set { s_moveControlDir = value; }
        }

        /// <summary>
        /// Same rule as moveControlDir, applied to the fly direction.
        /// </summary>
        public static Vector3 flyControlDir
        {
            get
            {
                if (s_flyControlDir.Equals(Vector3.zero))
                    return Vector3.zero;
                return s_flyControlDir.normalized;
            }
            set { s_flyControlDir = value; }
        }

        private void FilterHudById(CharacterUnitBase character, long targetId)
        {
        }

        /// <summary>
        /// Backing field; read it through SelectCharacter so the getter's validity checks run.
        /// </summary>
        private CharacterUnitBase m_selectCharacter;

        public CharacterUnitBase SelectCharacter
        {
            // The getter has side effects. It clears the selection and hides the marker when the
            // target is a monster with base type 3, a dead monster, or any character in ninja
            // state. A read can therefore return null even though nothing assigned null.
            get
            {
                if (m_selectCharacter != null&&m_selectCharacter.GetCharacterType()==CharacterType.Monster)
                {
                    Monster mon=m_selectCharacter as Monster;
                    if (mon.m_info.m_baseInfo.m_type==3)
                    {
                        m_selectCharacter = null;
                        SelectPanel.instance.MoveTo(null);
                    }
                }
                //死亡则取消选中怪物
                if (m_selectCharacter != null && m_selectCharacter.GetState() == CharacterStateType.DEAD_STATE && m_selectCharacter.GetCharacterType()==CharacterType.Monster)
                {
                    m_selectCharacter = null;
                    SelectPanel.instance.MoveTo(null);
                }
                //获取隐身状态
                if (m_selectCharacter != null && m_selectCharacter.GetNinjaState())
                {
                    m_selectCharacter = null;
                    SelectPanel.instance.MoveTo(null);
                }
              
                return m_selectCharacter;
            }
            // HUD feedback comes first and only when the value changes: the old target plays
            // UnSelect and the new one plays Select.
            set
            {
                if (m_selectCharacter != value)
                {
                    if (m_selectCharacter != null)
                    {
                        m_selectCharacter.PlayHUD(HUDShowMode.UnSelect);
                    }

                    if (value != null)
                    {
                        value.PlayHUD(HUDShowMode.Select);
                    }
                }

                // Clearing: the old target gets OnClickRelease, the marker is hidden and
                // TeamPlayer_Select fires with id 0.
                if (value == null)
                {
                    if (m_selectCharacter != null)
                    {
                        m_selectCharacter.OnClickRelease();
                    }

                    m_selectCharacter = value;
                    SelectPanel.instance.MoveTo(null);
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<long>(GameEventEnum.TeamPlayer_Select, 0);
                }

                if (value != null)
                {
                    // The main character is always accepted, at any distance, and the setter
                    // returns here.
                    if (value.GetCharacterType() == CharacterType.MainCharacter)
                    {
                        if (m_selectCharacter != null)
                        {
                            m_selectCharacter.OnClickRelease();
                        }

                        m_selectCharacter = value;
                        SelectPanel.instance.MoveTo(m_selectCharacter.m_transform);
                        Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<long>(GameEventEnum.TeamPlayer_Select, value.mInfoBase.id);
                        return;
                    }
                    else
                    {
                        
                        MessageCharacter msg = value as MessageCharacter;
                        // CheckClick may already have made the selection for a same-side ally; in
                        // that case nothing below runs.
                        if (CheckClick(msg))
                        {
                            return;
                        }
                        if (msg != null)
                        {
                            // Selection requires the target to be within SELECT_UNIT_DISTANCE_MAX
                            // of the main character, unless the current map is a Copy_Map, where
                            // any distance is accepted. A value that is not a MessageCharacter
                            // skips this block.
                            if (msg.DistanceToMainCharacter <= GameDefine.SELECT_UNIT_DISTANCE_MAX || SingleInstance<SceneManager>.instance.CurSceneType==ProtoMessage.Map_Type.Copy_Map)
                            {
                                if (value.GetCharacterType() == CharacterType.Monster || value.GetCharacterType() == CharacterType.NPC)
                                {
                                    if (m_selectCharacter != null)
                                    {
                                        m_selectCharacter.OnClickRelease();
                                    }

                                    m_selectCharacter = value;
                                    SelectPanel.instance.MoveTo(m_selectCharacter.m_transform);
                                }

                                if (value.GetCharacterType() == CharacterType.OtherPlayer)
                                {
                                    // Other players become the selection unless their relation is
                                    // Neutral.
                                    if (value.GetBattleTargetType() != BattleTargetType.Neutral )
                                    {
                                        if (m_selectCharacter != null)
                                        {
                                            m_selectCharacter.OnClickRelease();
                                        }

                                        m_selectCharacter = value;
                                        
                                        SelectPanel.instance.MoveTo(m_selectCharacter.m_transform);
                                    }
                                }
                            }
                        }

                        // For other players that are neither Enemy nor DuelTarget, the interaction
                        // panel opens even when the distance check above refused the selection.
                        // Its filter is Team when the player is in the local team, else Scene.
                        if (value.GetCharacterType() == CharacterType.OtherPlayer && value.GetBattleTargetType() != BattleTargetType.Enemy&& value.GetBattleTargetType() != BattleTargetType.DuelTarget)
                        {
                            OtherPlayer playInfo = value as OtherPlayer;

                            PlayerSelectOpenParam param = new PlayerSelectOpenParam();
                            param.nickName = playInfo.m_info.Name;
                            param.headIcon = GameDefine.GetCareerHeadName(playInfo.m_info.Career,playInfo.m_info.Sex);
                            param.targetId = playInfo.m_info.id;
                            if (Util.BaseManager<TeamInfoManager>.instance.FindPlayerInTeam(playInfo.m_info.id))
                            {
                                param.filterType = GameDefine.INTERACTIVE_FILTER.Team;
                            }
                        
                            else
                            {
                                param.filterType = GameDefine.INTERACTIVE_FILTER.Scene;
                            }
                           UIManager.Instance.ShowUI("ui_player_select_panel", param);
                           Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<long>(GameEventEnum.TeamPlayer_Select, value.mInfoBase.id);
                        }
                    }
                    // A target in ninja state is dropped immediately after being chosen.
                    if (m_selectCharacter != null && m_selectCharacter.GetNinjaState())
                    {
                        m_selectCharacter = null;
                        SelectPanel.instance.MoveTo(null);
                    }
                }
            }
        }


        /// <summary>
        /// Returns true only for an OtherPlayer on a team side equal to the main character's, and
        /// only when the main character's career is Assist. It then selects the target directly,
        /// without the distance check and without OnClickRelease on the previous target.
        /// </summary>
        private bool CheckClick(MessageCharacter data)
        {
            OtherPlayer other=data as OtherPlayer;
            MainCharacterInfo main = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            if (other == null || other.m_info.TeamSide == TeamSideEnum.Team_Side_None)
                return false;
            if (other.m_info.TeamSide == main.TeamSide && main.m_career == ProtoMessage.Career_Type.Assist)
            {
                m_selectCharacter = data;
                SelectPanel.instance.MoveTo(other.transform);
                return true;
            }
            return false;
        }

        #region UI模型创建

        /// <summary>
        /// 生成UI模型
        /// </summary>
        public void ShowUIModel(int configid, Transform parent)
        {
            
            // When the parent is empty, a camera group is created from the ModelCamera prefab;
            // otherwise child 0 is taken to be that group and reused.
            if (parent.childCount == 0)
            {
                ResourceManager.Instance.LoadGameObject("ModelCamera", (obj) =>
                {
                    GameObject cameraGroup = GameObject.Instantiate(obj);
                    cameraGroup.transform.SetParent(parent);
                    cameraGroup.transform.localEulerAngles = Vector3.zero;
                    cameraGroup.transform.localPosition = Vector3.zero;
                    cameraGroup.transform.localScale = Vector3.one;
                    cameraGroup.name = "ModelCamera";
                    // ModelRotate on the Rotate child is pointed at Camera/ModelPos, the node that
                    // will hold the model.
                    ModelRotate modelRotate = cameraGroup.transform.Find("Rotate").gameObject.GetComponent<ModelRotate>();
                    Transform modelTran = cameraGroup.transform.Find("Camera/ModelPos");

                    modelRotate.SetTarget(modelTran);

                    Transform[] trans = cameraGroup.GetComponentsInChildren<Transform>();
                    foreach (Transform t in trans)
                    {
                        // Every node of the camera group is put on layer 9; the loaded model gets
                        // the same layer below.
                        t.gameObject.layer = 9;
                    }

                    cameraGroup.SetActive(true);
                    // The model load waits for the camera group because it looks up
                    // Camera/ModelPos inside it.
                    LoadUImodel(configid, cameraGroup.transform);
                }, true);
            }
            else
            {
                LoadUImodel(configid, parent.GetChild(0));
            }
        }

      
        /// <summary>
        /// 加载模型
        /// </summary>
        private void LoadUImodel(int configid, Transform parent)
        {
            Transform modelTran = parent.Find("Camera/ModelPos");

            // Any previous model under ModelPos is destroyed first, so repeated calls leave one
            // model.
            List<Transform> children = Helper.GetChildTransform(modelTran);
            foreach (Transform tran in children)
            {
                GameObject.Destroy(tran.gameObject);
            }

            children.Clear();

            // configid keys both the monster table, which gives the mesh name, and the UI model
            // table, which gives the placement.
            MonsterDef monster = MonsterDefManager.instance.GetDataByID(configid);
            if (monster == null)
            {
                Util.DebugTools.DebugHelper.LogError("monster 表里面不存在ID：" + configid + "的模型", Util.DebugTools.DebugTypeEnum.Base);
                return;
            }

            ResourceManager.Instance.LoadGameObject(monster.m_meshName, (obj) =>
            {
                GameObject goMesh = GameObject.Instantiate(obj);
                goMesh.transform.SetParent(modelTran);
                goMesh.transform.localEulerAngles = Vector3.zero;
                goMesh.transform.localPosition = Vector3.zero;
                goMesh.transform.localScale = Vector3.one;
                Ui_modelDef data = Ui_modelDefManager.instance.GetDataByID(configid);
                // If this entry is missing, the new mesh stays under ModelPos and ModelPos keeps
                // its earlier placement.
                if (data == null)
                {
                    Util.DebugTools.DebugHelper.LogError("uimodel 表里面不存在ID：" + configid, Util.DebugTools.DebugTypeEnum.Base);
                    return;
                }

                // Position and rotation are comma-separated triples, so "0,-1.5,3" gives
                // (0,-1.5,3); m_scale is applied equally to all three axes.
                string[] pos = data.m_position.Split(',');
                Vector3 p = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));

                string[] value = data.m_rotation.Split(',');
                Vector3 r = new Vector3(float.Parse(value[0]), float.Parse(value[1]), float.Parse(value[2]));

                modelTran.transform.localEulerAngles = r;
                modelTran.transform.localPosition = p;
                modelTran.transform.localScale = Vector3.one*data.m_scale;

                Transform[] trans = goMesh.GetComponentsInChildren<Transform>();
                foreach (Transform t in trans)
                {
                    t.gameObject.layer = 9;
                }

                goMesh.SetActive(true);
            }, true);
        }

        #endregion

        #region NPC对话

        /// <summary>
        /// NPC对话
        /// </summary>
        /// <param name="talkid">NPCDialog表格中的ID</param>
        public void ShowNpcTalk(int talkid, int configid, Action action)
        {
            // While a talk panel is open the call is ignored and action never runs.
            if (UIManager.Instance.IsShowPanel("ui_talk_panel"))
                return;

            // talkid 0 means there is no dialogue, so action runs immediately.
            if (talkid == 0)
            {
                if (action != null)
                    action();

                return;
            }

            //只创建
            TalkScene.CreateTalk(talkid, configid, () =>
            {
                if (action != null)
                    action();
            });
        }

        #endregion
        public static bool SINGLE_MODE = false;
    }
}
