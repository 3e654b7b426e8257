/*
 * Shows a talk panel for an NPC with a vertical list of function buttons. OnShow resolves the NPC
 * from its single argument or from the selected character, then fills the name and talk text.
 * SetFunBtn grows a pool of NpcFunctionButton clones from a template, stacks them downward and
 * hides the unused ones. PreShow and OnHide bracket the visible period: they switch
 * ClickCheck.NeedCheck and raise Npc_Panel_State with false and true. A Show_Talk event with true
 * hides the panel, and a task update closes it.
 */
using System.Collections.Generic;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;


public class NpcFunctionButton : MonoBehaviour
{
    [SerializeField] Text m_text;
    [SerializeField] RectTransform m_rect;
    [SerializeField] GameObject tagMainTask;

    Transform m_transform;
    NPCFunction m_function;
    /// <summary>
    /// Caches the Transform on first access and returns the cached one afterwards.
    /// </summary>
    public Transform mTransform
    {
        get
        {
            if (m_transform == null)
            {
                m_transform = transform;
            }
            return m_transform;
        }
    }
    public void SetFunction(NPCFunction function)
    {
        m_function = function;
        m_text.text = function.m_name;
        // The main-task tag shows only for functions of type 1.
        tagMainTask.SetActive(function.type == 1);
    }

    /// <summary>
    /// Height of the button's rect; SetFunBtn uses it to space the stacked buttons.
    /// </summary>
    public float Height => m_rect.sizeDelta.y;

    public void OnButtonCLick()
    {
        // A function without an action makes the click do nothing.
        if (m_function.m_action != null)
        {
            m_function.m_action();
        }
    }
}

namespace UI
{
    public class UINpcTipPanel : UIBase
    {
        [SerializeField] Text m_name;
        [SerializeField] Text m_des;
        [SerializeField] NpcFunctionButton m_button;
        [SerializeField] Transform m_transform;
        int m_taskid;
        List<NpcFunctionButton> m_showButtons = new List<NpcFunctionButton>();
        public override void OnLoaded()
        {
            base.OnLoaded();
            // Registered once on load with an anonymous handler, so neither OnClose nor OnHide
            // removes it.
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.Show_Talk, (state) =>
            {
                if (state)
                    HideSelf();
            });
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            // With background UI disabled, the panel hides itself at once and nothing is filled.
            if (!UIManager.Instance.isBackGroundEnable)
            {
                HideSelf();
                return;
            }

            Util.BaseManager<AI.MainCharacterAIHelper>.instance.AIRecoverNone();
            NPC npc = null;
            // One argument must be an NPC, and no arguments fall back to the selected character.
            // Every other case leaves npc null and closes the panel.
            if (_args.Length == 1)
            {
                npc = _args[0] as NPC;
            }
            else if (_args.Length == 0 && GameGlobalData.instance.SelectCharacter != null)
            {
                npc = GameGlobalData.instance.SelectCharacter as NPC;
            }
            if (npc == null)
            {
                OnClose();
                return;
            }
            // Removed again in OnClose, which the task update handler itself calls.
            GameEventManager.instance.AddEvent(GameEventEnum.Task_Update, OnTaskChange);
            m_name.text = npc.mInfoBase.Name;
            m_des.text = npc.GetBaseTalkString();
            SetFunBtn(npc);
        }
        private void SetFunBtn(NPC npc)
        {
            m_transform.gameObject.SetActive(true);
            List<NPCFunction> functions = null;
            functions = npc.GetFunction();
            int clount = functions.Count;
            int function_clount = m_showButtons.Count;
            // After the call the pool holds the larger of the function count and the pool size;
            // for example, 3 functions and 5 pooled buttons keep 5 and hide 2.
            int max_count = clount > function_clount ? clount : function_clount;
            int count = max_count - function_clount;
            // The template is active while cloning so that clones start active, and it is hidden
            // afterwards so only the clones show.
            m_button.gameObject.SetActive(true);

            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    NpcFunctionButton newbutton = GameObject.Instantiate<NpcFunctionButton>(m_button);
                    newbutton.mTransform.SetParent(m_transform);
                    newbutton.mTransform.localScale = Vector3.one;
                    m_showButtons.Add(newbutton);
                }
            }
            m_button.gameObject.SetActive(false);

            for (int i = 0; i < max_count; i++)
            {
                // Each button sits i times (template height plus 10) below the template; for
                // example, a height of 50 puts button 2 at 120 below.
                m_showButtons[i].mTransform.localPosition = m_button.mTransform.localPosition + Vector3.down * i * (m_button.Height + 10);
                if (i < clount)
                {
                    m_showButtons[i].gameObject.SetActive(true);
                    m_showButtons[i].SetFunction(functions[i]);
                }
                else
                {
                    m_showButtons[i].gameObject.SetActive(false);
                }
            }
        }
        void OnTaskChange()
        {
            OnClose();
        }
        public void OnClickCommonButton()
        {
            HideSelf();
        }
        public void OnClose()
        {
            GameEventManager.instance.RemoveEvent(GameEventEnum.Task_Update, OnTaskChange);
            HideSelf();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            MonoSingleInstance<ClickCheck>.instance.NeedCheck = true;
            GameEventManager.Instance.OnEvent<bool>(GameEventEnum.Npc_Panel_State, false);

            // Clears the selection only when it is an NPC, so other selected characters stay
            // selected.
            if (GameGlobalData.instance.SelectCharacter != null && GameGlobalData.instance.SelectCharacter.GetCharacterType() == CharacterType.NPC)
            {
                GameGlobalData.instance.SelectCharacter = null;
            }
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Click checking is off while the panel shows and is turned back on in OnHide.
            MonoSingleInstance<ClickCheck>.instance.NeedCheck = false;
            GameEventManager.Instance.OnEvent<bool>(GameEventEnum.Npc_Panel_State, true);
        }
    }
}
