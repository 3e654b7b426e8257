/*
 * Shows a short notice for about three seconds. PreShow takes the text from a language entry,
 * keyed either by a server error message's code or by a plain int id sent locally. Update hides
 * the panel once its life timer reaches 3 s.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.SingleInstance;
using UI;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 通知界面
    /// </summary>
    public class UINoticePanel : UIBase
    {
        [SerializeField] private Text m_text;     //通知文本
        private                  float m_life_time; //含义：界面的生存时间

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            m_life_time = 0;
            // as gives null for a boxed int, which marks a local notice; the int is then unboxed
            // from the same argument.
            ResSysErrorMsgMessage _message = _args[0] as ResSysErrorMsgMessage;
            int _message_id = 0;
            if (_message == null) // 本地发消息
            {
                _message_id = (int)_args[0];
            }
            LanguageDef _def = LanguageDefManager.Instance.GetDataByID(_message == null ? _message_id : _message.errorCode);
            if (_def == null)
            {
                //服务器需要解析SysErrMsgDef的模板
                m_text.text = _message != null ? _message.errorContent : string.Empty;
            }
            else
            {
                m_text.text = _def.m_chinese;
            }
        }

        private void Update()
        {
            // The check runs before this frame's time is added, so the hide comes on the frame
            // after the timer passes 3 s. PreShow resets the timer for each showing.
            if (m_life_time >= 3)
            {
                HideSelf();
            }
            m_life_time += Time.deltaTime;
        }
    }
}
