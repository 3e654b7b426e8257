/*
 * The pet evolve panel: after base setup, PreShow casts its first show argument to PetInfo and
 * keeps it in a local.
 */
namespace UI
{
    using UIFrameWork;
    using Util.SingleInstance;
    using Game;
    using Util.Resources;
    using UnityEngine;
    using UnityEngine.UI;
    using ProtoMessage;
    using Util;

    public class UIPetEvolvePanel : UIBase
    {
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            PetInfo petInfo = _args[0] as PetInfo;

        }
    }
}
