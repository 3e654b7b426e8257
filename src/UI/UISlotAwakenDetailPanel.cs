/*
 * Displays, for the current character career and a given slot type, a fixed list of 14 upgrade
 * grades. Each row shows which attribute the next grade raises and by how much. OnLoaded builds
 * the 14 rows once under the grid and wires both click-anywhere and the close button to hide the
 * panel. OnShow builds config ids for each grade and its successor, and hands each pair to
 * DrawItem together with the row at the same index.
 */
using System.Collections.Generic;
using System.Text;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    ///     详细界面:
    ///         展示角色在槽位上的培养进度
    /// </summary>
    public class UISlotAwakenDetailPanel : UIBase
    {
        /// <summary>
        /// 槽位条目生成上限:
        /// 		格数
        /// </summary>
        private const int GRADE_LIMIT = 14;

        /// <summary>
        /// 展示列表条目
        /// </summary>
        [SerializeField]
        private UISlotAwakenDetailItem itemPrefab;

        /// <summary>
        /// 展示列表的容器
        /// </summary>
        [SerializeField]
        private GridLayoutGroup container;

        /// <summary>
        /// 屏幕下方的关闭按钮
        /// </summary>
        [SerializeField]
        private Button closeButton;

        /// <summary>
        /// 训练培养状态条目列表
        /// </summary>
        private List<UISlotAwakenDetailItem> itemList = new List<UISlotAwakenDetailItem>();

        public override void OnLoaded()
        {
            base.OnLoaded();

            // 任意点击 关闭该面板
            AddEventTrigger(gameObject, EventTriggerType.PointerClick, (data) =>
            {
                // 关闭面板
                HideSelf();
            });

            // 点击关闭按钮 -闭该面板
            closeButton.onClick.AddListener(() =>
            {
                // 关闭面板
                HideSelf();
            });

            // 生成设定数量的item
            for (int i = 1; i <= GRADE_LIMIT; ++i)
            {
                // Rows are created once per panel load; OnShow relies on itemList holding exactly
                // GRADE_LIMIT entries in this order.
                var itemGo = Instantiate(itemPrefab.gameObject);
                // SetParent keeps world transform values, so the local scale is reset afterwards
                // to give each row the grid's own scale.
                itemGo.transform.SetParent(container.transform);
                itemGo.transform.localScale = Vector3.one;
                itemGo.SetActive(true);
                var itemScrypt = itemGo.GetComponent<UISlotAwakenDetailItem>();
                itemList.Add(itemScrypt);
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            int curCareer = (int) MainCharacterBase.instance.mInfo.m_career;

            // _args[0] must be a boxed int slot type.
            int curSlotType = (int) _args[0];

            StringBuilder sb = new StringBuilder();

            // 顺次绘制每一个item
            for (int i = 0; i < GRADE_LIMIT; ++i)
            {
                sb.Clear();
                int gradeCur = i;
                // Ids are the decimal concatenation of career, slot type and grade, followed by a
                // trailing 0; for example, career 2, slot 3, grade 5 gives "2350", and grade 10
                // gives "23100".
                sb.AppendFormat("{0}{1}{2}{3}", curCareer.ToString(), curSlotType.ToString(), gradeCur.ToString(), "0");
                int idCur = int.Parse(sb.ToString());

                int gradeNext = i + 1;
                sb.Clear();
                sb.AppendFormat("{0}{1}{2}{3}", curCareer.ToString(), curSlotType.ToString(), gradeNext.ToString(), "0");
                // Row i compares grade i with grade i+1, so the last row reads grade GRADE_LIMIT.
                int idNext = int.Parse(sb.ToString());

                this.DrawItem(idCur, idNext, itemList[i], curSlotType);
            }
        }

        private void DrawItem(int idCur, int idNext, UISlotAwakenDetailItem uiitem, int slotType)
        {
            var defCur = SingleInstance<Strength_stoneDefManager>.Instance.GetDataByID(idCur);
            var defNext = SingleInstance<Strength_stoneDefManager>.Instance.GetDataByID(idNext);

            // The first non-zero attribute of the next grade, checked in the order attack,
            // defence, magic attack, magic defence, HP, decides the row. Its value is the gain
            // over the current grade; for example, a next attack of 150 against a current 120
            // shows +30.
            AttributeType type = AttributeType.NONE;
            int value = 0;
            int curLevel = 0;
            // If either grade has no config entry, the row is left exactly as it was drawn before,
            // including its texts and highlight.
            if (defCur == null || defNext == null)
            {
                return;
            }
            else if (defNext.m_attack != 0)
            {
                type = AttributeType.PHY_ATTACK;
                value = defNext.m_attack - defCur.m_attack;
            }
            else if (defNext.m_defence != 0)
            {
                type = AttributeType.PHY_DEFENCE;
                value = defNext.m_defence - defCur.m_defence;
            }
            else if (defNext.m_magic_attack != 0)
            {
                type = AttributeType.MAGIC_ATTACK;
                value = defNext.m_magic_attack - defCur.m_magic_attack;
            }
            else if (defNext.m_magic_defence != 0)
            {
                type = AttributeType.MAGIC_DEFENCE;
                value = defNext.m_magic_defence - defCur.m_magic_defence;
            }
            else if (defNext.m_hp != 0)
            {
                type = AttributeType.HP;
                value = defNext.m_hp - defCur.m_hp;
            }
            else
            {
                // 配置错误 直接隐藏
            }

            if (type != AttributeType.NONE)
            {
                uiitem.textGrade.text = defNext.m_grade + Helper.GetLanguage(50020031);
                uiitem.textValue.text = string.Format("+{0}", value.ToString());
                // The attribute name's text id is 10010000 plus the AttributeType value, so the
                // text table must follow AttributeType's numbering.
                int languageId = 10010000 + (int) type;
                uiitem.textProperty.text = Helper.GetLanguage(languageId);
            }
            else
            {
                // With no usable attribute, the row's texts are cleared rather than the row
                // hidden.
                uiitem.textGrade.text = string.Empty;
                uiitem.textValue.text = string.Empty;
                uiitem.textProperty.text = string.Empty;
            }

            // 高亮处理
            if (curLevel >= defNext.m_grade)
            {
                // The active background is used when curLevel has reached the next grade's number,
                // and the inactive one otherwise.
                uiitem.bgBoardActive.SetActive(true);
                uiitem.bgBoardInactive.SetActive(false);
            }
            else
            {
                uiitem.bgBoardActive.SetActive(false);
                uiitem.bgBoardInactive.SetActive(true);
            }
        }
    }
}
