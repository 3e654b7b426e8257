/*
 * Fills one unlock-condition row for a fashion item and reports through enough whether the
 * condition is met. The current count comes from the bag for types below 4, or from the fashion's
 * unlock state for type 4. That count is compared with needNumber to show either the done image or
 * a count text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIFashionConditionItem : MonoBehaviour
    {
        public Text textContent;
        public Text textNumber;
        public Image imageDone;

        public void UpdateItem(Game.FashionLockCondition condItem, out bool enough)
        {
            string nameCond = string.Empty;//时装解锁条件 name
            int nowNumber = 0;

            // Types 0 to 3 count the condition's item in the bag; other types stay at 0 unless the
            // type 4 branch sets them.
            if(condItem.type < 4)
            {
                nowNumber = Util.BaseManager<Game.ItemBagPack>.instance.GetItemNumber(condItem.configId, ProtoMessage.Bag_Type.Bag);
            }
            
            
            if (condItem.type == 2)
            {
                nameCond = Util.Helper.GetLanguage(840);
            }
            if (condItem.type == 4)
            {
                nameCond = Util.Helper.GetLanguage(841);
            }
            if (condItem.type == 4)
            {
                Game.FashionTimer fashionTimer = null;
                Game.FashionItem fashionItem = null;
                if(Util.BaseManager<Game.FashionInfoManager>.instance.FindItemByConfigId(condItem.configId, out fashionTimer, out fashionItem))
                {
                    // A type 4 condition counts 1 once the linked fashion is unlocked and 0
                    // otherwise, so with needNumber 1 it is met only when unlocked.
                    nowNumber = fashionTimer.isLock ? 0 : 1; 
                }
                else
                {
                    nowNumber = 0;
                }

                var fashion = Util.SingleInstance.SingleInstance<FashionDefManager>.Instance.GetDataByID(condItem.configId);
                // m_sex 0 suits both sexes; any other value that differs from the main character's
                // only logs a message and leaves the result unchanged.
                if(fashion != null && fashion.m_sex != (int)Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_sex && fashion.m_sex != 0)
                {
                    Debug.Log("配置错误, 要求和角色不符合性别的时装解锁条件: " + condItem.configId);
                }
            }
            if (condItem.type == 8)
            {
                nameCond = condItem.content;
            }
            if(condItem.type > 8)
            {
                Debug.Log("时装不支持类型解锁 " + condItem.type);
            }

            // With needNumber 3 and 1 in the bag, the row shows 1/3 and enough is false; at 3 or
            // more, the done image replaces the count.
            if (nowNumber >= condItem.needNumber)
            {
                enough = true;
                imageDone.enabled = true;
                textNumber.enabled = false;
            }
            else
            {
                enough = false;
                imageDone.enabled = false;
                textNumber.enabled = true;
                textNumber.text = string.Format("{0}/{1}", nowNumber, condItem.needNumber);
            }
            textContent.text = nameCond + condItem.content;


            //GM指令用的  和其他解锁条件拼接不一样的显示
            if (condItem.type == 8)
            {
                // For type 8, nameCond already holds the content, so this shows it once instead of
                // twice and clears the count.
                textNumber.text = string.Empty;
                textContent.text = nameCond;
            }
        }
    }
}
