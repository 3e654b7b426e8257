/*
 * Renames a pet. The caller passes the pet id as the first show argument and the player types a
 * name. Sure then sends a pet-name change request over TCP and closes the panel. An empty name
 * shows a localized tip instead and leaves the panel open.
 */
using UnityEngine;
using Game;
using ProtoMessage;
using Util.Network;
using ProtoBuf;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIRenamePetPanel : UIFrameWork.UIBase
    {

        [SerializeField]
        private UnityEngine.UI.InputField inputField;

        /// <summary>
        /// Set from the show arguments in PreShow and sent with the request in Sure.
        /// </summary>
        private long petId = 0;

        public override void OnLoaded()
        {
            base.OnLoaded();
        }

        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The first argument must be a boxed long; any other type, even a boxed int, makes
            // this unboxing cast throw.
            petId = (long)_args[0];
            inputField.text = string.Empty;
        }

        public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIFrameWork.UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }
        public void Sure()
        {
            if (string.IsNullOrEmpty(inputField.text))
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010096));
                return;
            }

            GoodsNameChangeRequest req = new GoodsNameChangeRequest();
            req.type = NameChange_Type.PET_NAME;
            req.name = inputField.text;
            req.petId = petId;
            // Message id 229002 is shared with the guild and player rename panels; the type field
            // selects which name changes.
            SingleInstance<TCPConnection>.Instance.Send(229002, req);


            HideSelf();
        }

        public void Cancel()
        {
            HideSelf();
        }
    }
}
