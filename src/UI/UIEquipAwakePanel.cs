/*
 * Shows the attribute bonuses for an equipment awaken level. Each row gives the current tier's
 * value and the previous tier's value, both read from GlobalDefManager rows. The panel background
 * then widens from zero as a pop-in effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using DG.Tweening;

namespace UI
{
    //装备觉醒加成
    public class UIEquipAwakePanel : UIFrameWork.UIBase
    {
        public Image imageBG;
        public Text textTitle;
        public VerticalLayoutGroup verticalLayout;
        public GameObject itemGameObject;

        public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            int awakeLevel;
            // If the argument does not parse, awakeLevel stays 0 and the first tier is shown.
            int.TryParse(_args[0].ToString(), out awakeLevel);

            UpdateUI(awakeLevel);

            //弹出动画
            Vector2 vec = imageBG.rectTransform.sizeDelta;
            // The width is reset to 0 and tweened to 464.8 over half a second. The height is kept.
            imageBG.rectTransform.sizeDelta = new Vector2(0, vec.y);
            imageBG.rectTransform.DOSizeDelta(new Vector2(464.8f, vec.y), 0.5f);
        }

        private void UpdateUI(int awakeLevel)
        {
            textTitle.text = string.Format("{0}+{1}",  Helper.GetLanguage(50010002), awakeLevel);
            // The count is read once before the loop. Destroy only removes objects at the end of
            // the frame, so indexes stay valid while the old rows are cleared.
            int count = verticalLayout.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                GameObject.Destroy(verticalLayout.transform.GetChild(i).gameObject);
            }

            //觉醒等级
            //0 - 19
            //20-39
            //40-59
            //60-79
            //80-99
            //level表示在直接属性表格的第几排数据
            int level = awakeLevel / 20 + 2;
            // Worked example: awakeLevel 45 gives 45/20 + 2 = 4, so row 4 supplies the new values
            // and row 3 the old ones.
            var def = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(level);
            var defBefore = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(level - 1);
            //"m_value": "50014_15,50015_20,50016_50,50017_20,50018_50"
            var splitArr = def.m_value.Split(',');
            string[] logSplitArrBefore = null;
            // Old values are used only when the previous row is 3 or higher, which means
            // awakeLevel 40 and up. At awakeLevel 25, level is 3, row 2 is skipped and every
            // before value shows as 0.
            if (defBefore != null && level - 1 >= 3)
            {
                logSplitArrBefore = defBefore.m_value.Split(',');
            }

            for (int i = 0; i < splitArr.Length; i++)
            {
                var obj = GameObject.Instantiate(itemGameObject);
                Util.Helper.AddChild(verticalLayout.transform, obj.transform);
                obj.gameObject.SetActive(true);
                Text textAttrName = obj.transform.Find("TextName").GetComponent<Text>();
                Text textAttrNumBefore = obj.transform.Find("TextValue1").GetComponent<Text>();
                Text textAttrNumAfter = obj.transform.Find("TextValue2").GetComponent<Text>();
                var arr = splitArr[i].Split('_');
                int attrID;
                int.TryParse(arr[0], out attrID);
                // Using the sample above, the entry "50014_15" gives attrID 50014 and value 15,
                // and the name is looked up at 10060014.
                int langID = 10010000 + attrID;
                int attrValue;
                int.TryParse(arr[1], out attrValue);
                var attrStr = GameDefine.GetShowAttrStr(attrID, attrValue);
                textAttrName.text = Util.Helper.GetLanguage(langID);
                textAttrNumAfter.text = attrStr;
                int oldNum = 0;
                if (logSplitArrBefore != null)
                {
                    // The previous row is read at the same index i, so both rows must list the
                    // same attributes in the same order.
                    var oldArr = logSplitArrBefore[i].Split('_');
                    int.TryParse(oldArr[1], out oldNum);
                }

                var oldAttrStr = GameDefine.GetShowAttrStr(attrID, oldNum);
                textAttrNumBefore.text = oldAttrStr;
            }

        }
    }
}
