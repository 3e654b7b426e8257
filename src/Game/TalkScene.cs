/*
 * Builds a dialogue sequence by following each talk row's next-id link until 0, loads a voice clip
 * per line and opens the talk panel. Exposes the current line's text, speaker, type, NPC, audio
 * and display time to that panel. A single shared TalkScene is reused: CreateTalk re-initialises
 * it and releases the previous talks, and the UI steps through lines with HaveNext and ToNext.
 * Release runs the completion action given at creation, at most once per creation.
 */
using Util;
using Util.DebugTools;
using Util.SingleInstance;

using UnityEngine;

using System.Collections.Generic;
using System;

using UIFrameWork;

namespace Game
{
    /// <summary>
    /// One dialogue line: its table row, speaker name, show type, NPC id, and a voice clip that
    /// arrives asynchronously.
    /// </summary>
    public class Talk
    {
        //for ui
        private TalkDef m_info;
        private CharacterMeshContrll m_mesh;
        private string m_name;
        private int m_showType;
        private int m_npcid;
        public AudioClip talkClip;
        public string talkClipName;

        public int m_talkId;

        public void Init(int talkID, string name)
        {
            m_talkId = talkID;
            m_info = SingleInstance<TalkDefManager>.instance.GetDataByID(talkID);
            // With no row, m_info stays null and the method returns; the caller's next GetNextID
            // then throws, and TalkScene's catch logs it.
            if (m_info == null)
            {
                DebugHelper.LogError("talk表里面没有找到语言ID：" + talkID, DebugTypeEnum.Base);
                return;
            }

            if (m_info != null)
            {
                //角色名称
                if (IsMaincharacter)
                {
                    m_name = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
                }
                else
                {
                    m_name = name;
                }

                m_showType = m_info.m_showtype;
                m_npcid = m_info.m_npcid;
            }
        }

        public void Release()
        {
            GameObject.DestroyImmediate(m_mesh);
            m_mesh = null;
        }

        #region Get
        public string Content
        {
            get
            {
                return m_info.m_content;
            }
        }

        private bool IsMaincharacter
        {
            get
            {
                return m_info.m_showtype == 1;
            }
        }

        public int ShowType
        {
            get
            {
                return m_info.m_showtype;
            }
        }

        public int GetNextID()
        {
            return m_info.m_nextid;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public CharacterMeshContrll mesh
        {
            get
            {
                return m_mesh;
            }
        }

        public int NpcID
        {
            get
            {
                return m_npcid;
            }
        }

        /// <summary>
        /// Prefers the loaded clip's length, so the value changes once AudioHelper's callback
        /// delivers the clip; before that, or with no clip, the table's talk time is used.
        /// </summary>
        public float TalkTime
        {
            get
            {
                if (talkClip!=null)
                {
                    return talkClip.length;
                }

                return m_info.m_talktime;
            }
        }
        #endregion
    }

    public class TalkScene
    {
        /// <summary>
        /// The shared instance returned by CreateTalk and scene; it is null until the first
        /// CreateTalk.
        /// </summary>
        private static TalkScene s_talkScene = null;

        private List<Talk> m_talkList = new List<Talk>();

        /// <summary>
        /// Index of the line being shown; reset to 0 on each Init and advanced only by ToNext.
        /// </summary>
        private int m_index;
        private string m_meshName;

        private Action m_action;

        private float m_scale;

        private int m_npcid;
        private CharacterMeshContrll m_controller;

        public TalkScene()
        {

        }

        #region CreateTalk
        /// <summary>
        /// Reuses the shared instance, so a second call replaces the earlier conversation's lines
        /// and completion action without running that earlier action.
        /// </summary>
        public static TalkScene CreateTalk(int talkID, int configid, Action action = null)
        {
            if (s_talkScene == null)
            {
                s_talkScene = new TalkScene();
            }

            s_talkScene.Init(talkID, configid, action);
            return s_talkScene;
        }

        public static TalkScene scene
        {
            get
            {
                return s_talkScene;
            }
        }

        private void Init(int talkID, int configid, Action action)
        {
            NpcDef npcInfo = SingleInstance<NpcDefManager>.instance.GetDataByID(configid);
            // An unknown configid keeps the previous mesh name and scale and passes an empty
            // speaker name to each line.
            if (npcInfo != null)
            {
                m_meshName = npcInfo.m_mesh;
                m_scale = npcInfo.m_panel_scale;
            }
            m_action = action;
            m_npcid = configid;

            // Each previous Talk releases its mesh before the list is cleared.
            foreach (Talk talk in m_talkList)
            {
                talk.Release();
            }

            m_talkList.Clear();

            try
            {
                m_index = 0;

                // The next id is read before the Add, so the row whose next id is 0 is still added
                // as the last line; e.g. rows 10→11→0 produce two talks, 10 and 11.
                do
                {
                    Talk talk = new Talk();
                    if (npcInfo != null)
                    {
                        talk.Init(talkID, npcInfo.m_name);
                    }
                    else
                    {
                        talk.Init(talkID, string.Empty);
                    }

                    talkID = talk.GetNextID();

                    m_talkList.Add(talk);

                    string clipName = string.Empty;
                    // Show type 0 clips get the main character's sex value appended, e.g. talk 10
                    // with sex 1 becomes "talk_10_1"; other types use "talk_10".
                    if (talk.ShowType == 0)
                    {
                        clipName = string.Format("talk_{0}_{1}", talk.m_talkId.ToString(), (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_sex);
                    }
                    else
                    {
                        clipName = string.Format("talk_{0}", talk.m_talkId.ToString());
                    }

                    talk.talkClipName = clipName;

                    // The clip is assigned later by callback, so CurAudioCLip can still be null
                    // right after Init.
                    AudioHelper.LoadSfx(clipName, (clip) =>
                    {
                        talk.talkClip = clip;
                    });

                } while (talkID != 0);
            }
            catch
            {
                // Any exception stops the chain; lines added so far stay, and the panel below is
                // still shown.
                DebugHelper.LogError("talk表ID：" + talkID + "配置有误", DebugTypeEnum.Base);
            }

            UIManager.Instance.ShowUI("ui_talk_panel");
        }

        /// <summary>
        /// Builds the same chain as the configid overload, but takes the mesh and speaker names
        /// from the NPC instance, leaves m_npcid unchanged and loads no voice clips.
        /// </summary>
        private void Init(int talkID, NPC npc, Action action)
        {
            m_meshName = npc.mInfoBase.MeshName;
            NpcDef npcInfo = SingleInstance<NpcDefManager>.instance.GetDataByID(npc.mInfoBase.ConfigID);
            if(npcInfo != null)
            {
                m_scale = npcInfo.m_panel_scale;
            }
            m_action = action;

            foreach (Talk talk in m_talkList)
            {
                talk.Release();
            }

            m_talkList.Clear();

            try
            {
                m_index = 0;

                do
                {
                    Talk talk = new Talk();
                    if (npc != null)
                    {
                        talk.Init(talkID, npc.mInfoBase.Name);
                    }
                    
                    talkID = talk.GetNextID();

                    m_talkList.Add(talk);

                } while (talkID != 0);
            }
            catch
            {
                DebugHelper.LogError("talk表ID：" + talkID + "配置有误", DebugTypeEnum.Base);
            }

            UIManager.Instance.ShowUI("ui_talk_panel");
        }
        #endregion

        /// <summary>
        /// Clearing the action after running it makes a second Release do nothing until the next
        /// CreateTalk supplies a new one.
        /// </summary>
        public void Release()
        {
            if (m_action != null)
            {
                m_action();
                m_action = null;
            }
        }

        #region For UI
        public bool HaveNext()
        {
            // With 3 lines, indexes 0 and 1 have a next line and index 2 does not.
            return m_index < m_talkList.Count - 1;
        }

        /// <summary>
        /// No bounds check; the Cur getters index the list directly, so stepping past the last line
        /// makes them throw.
        /// </summary>
        public void ToNext()
        {
            ++m_index;
        }

        public string CurTalkingString
        {
            get
            {
                return m_talkList[m_index].Content;
            }
        }

        public CharacterMeshContrll CurMesh
        {
            get
            {
                return m_talkList[m_index].mesh;
            }
        }

        public string name
        {
            get
            {
                return m_talkList[m_index].Name;
            }
        }

        public int CurType
        {
            get
            {
                return m_talkList[m_index].ShowType;
            }
        }

        public int CurTalkTime
        {
            get
            {
                // Rounds down and adds one whole second, e.g. 2.4 gives 3 and 3.0 gives 4.
                return Mathf.FloorToInt(m_talkList[m_index].TalkTime) + 1;
            }
        }

        public string CurMeshName
        {
            get
            {
                return m_meshName;
            }
        }

        public int CurNpcID
        {
            get
            {
                // A line with NPC id 0 falls back to the configid the scene was created with.
                return m_talkList[m_index].NpcID != 0 ? m_talkList[m_index].NpcID : m_npcid;
            }
        }

        public int TalkId
        {
            get
            {
                return m_talkList[m_index].m_talkId;
            }
        }

        public AudioClip CurAudioCLip
        {
            get
            {
                return m_talkList[m_index].talkClip;
            }
        }

        public string CurAudioClipName
        {
            get
            {
                return m_talkList[m_index].talkClipName;
            }
        }

        public float CurScale
        {
            get
            {
                return m_scale;
            }
        }

        #endregion
    }
}
