/*
 * Fills one list entry from a LingYuan. The icon cell is passed on to XiuyuanItem, and the name
 * and experience value come from the YuanDef for its modelId.
 */
namespace UI
{
    using ProtoMessage;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;
    using Util.Resources;
    using Util.SingleInstance;
    using CloudVoiceVideoTroops;
    using UIFrameWork;
    using Game;
    using LitJson;
    public partial class UIXiuyuanPanelItem : MonoBehaviour
    {
        public XiuyuanItem xiuyuanItem;

        public Text textName;

        public Text textValue;

        public Button button;
       

        public void UpdateUI(LingYuan lingYuan)
        {
            // lingYuan is dereferenced here, so it must not be null, unlike XiuyuanItem.UpdateUI,
            // which accepts null.
            YuanDef yuanDef = SingleInstance<YuanDefManager>.Instance.GetDataByID(lingYuan.modelId);
            xiuyuanItem.UpdateUI(lingYuan);
            textName.text = yuanDef.m_name;
            textValue.text = yuanDef.m_exp.ToString();
        }
    }
}
