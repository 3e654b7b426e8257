/*
 * Shows one rank tier with its localized name, the score range it covers, two sprites, and a
 * highlight when it is the player's current tier. The range comes from the previous tier's
 * threshold, found by m_preid. UpdateItem also stores the tier id. SetReward can fill a reward
 * list under a given transform, but UpdateItem does not call it.
 */
using UnityEngine.UI;
using UnityEngine;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;
using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIBattlefieldSegmentItem : MonoBehaviour
    {
        //Image 图像
        private Image textSegment;
        private Image iconSegment;

        //Text(文本)
        private Text textName;
        private Text textScore;

        private Transform rewardTran;

        private GameObject select;

        private int configid;

        private bool bInit = false;
        private void Init()
        {
            //Image 图像
            textSegment = UITools.RecursionSearch(transform, "TextSegment").GetComponent<Image>();
            iconSegment = UITools.RecursionSearch(transform, "IconSegment").GetComponent<Image>();

            //Text(文本)
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            select = UITools.RecursionSearch(transform, "ImageSelect").gameObject;
        }

        private void UpdateGetAward(LianXianLuGetAwardResponse msg)
        {
            if (msg.type == 2 && msg.result == 0 && msg.configId == configid)
            {
            }
        }

        public void UpdateItem(Battle_rankDef info, bool bSelect)
        {
            if(!bInit)
            {
                Init();
            }
            bInit = true;
            configid = info.m_id;
            select.SetActive(bSelect);
            textName.text = Helper.GetLanguage(info.m_nameid);
            // The previous tier supplies the lower bound, which is one above its threshold.
            Battle_rankDef preDef = SingleInstance<Battle_rankDefManager>.instance.GetDataByID(info.m_preid);
            if(preDef != null)
            {
                // A tier with m_nextId 0 has no upper bound, so only the lower bound goes into the
                // localized format from 50010195.
                if (info.m_nextId == 0)
                {
                    textScore.text = string.Format(Helper.GetLanguage(50010195), preDef.m_integral + 1);
                }
                else
                {
                    // Example: a previous threshold of 100 and an own threshold of 200 give
                    // "101-200".
                    textScore.text = string.Format("{0}-{1}", preDef.m_integral + 1, info.m_integral);
                }
            }
            else
            {
                // Without a previous tier the range starts at 0, e.g. "0-100".
                textScore.text = string.Format("0-{0}", info.m_integral);
            }
            // Both sprites load asynchronously. The Image named textSegment gets m_icon_name and
            // iconSegment gets m_icon_name1.
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(info.m_icon_name1, (sprite) =>
            {
                iconSegment.sprite = sprite;
            }, true);
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(info.m_icon_name, (sprite) =>
            {
                textSegment.sprite = sprite;
            }, true);
        }

        public void SetReward(string rewardStr, Transform tran)
        {
            int visibleItemNum = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                // Uses the same entry format as the score reward rows: semicolon-separated entries
                // with comma fields 1 to 3 used. A single-field entry stops the loop, and its row
                // is hidden again below.
                string[] itemArr = Helper.SplitConfigStringBySemicolon(rewardStr);
                for (int i = 0; i < itemArr.Length; i++)
                {
                    var trs = UITools.InstantiateChild(visibleItemNum, tran, true);
                    trs.gameObject.SetActive(true);
                    string[] item_id_num = Helper.SplitConfigStringByComma(itemArr[i]);
                    if (item_id_num.Length == 1)
                    {
                        break;
                    }
                    RewardItem itemp;
                    itemp = new RewardItem();
                    itemp.InitItem(item_id_num[1], item_id_num[2], item_id_num[3]);
                    trs.GetComponent<UIItemCircle>().UpdateInfo(itemp);
                    visibleItemNum++;
                }
                int listChildCnt = tran.childCount;
                for (int i = visibleItemNum; i < listChildCnt; i++)
                {
                    tran.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        public void OnClickRecieve()
        {
        }
    }
}
