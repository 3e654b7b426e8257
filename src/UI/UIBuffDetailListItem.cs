/*
 * Fills one row of the detailed buff list; buffShowType picks which UpdateItem overload fills the
 * row and how UpdateItemCounter formats its time text. For normal buffs the row keeps the
 * BuffAttribute and its BuffDef so the per-frame counter can work out the remaining seconds. Other
 * row types read their state from the managers on each tick. An overload that does not match the
 * row's type returns true and changes nothing, and only the BuffAttribute overload can return
 * false, which tells the list to discard the row.
 */
using Game;
using ProtoMessage;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIBuffDetailListItem : MonoBehaviour
    {
        public Image imageIcon;
        public Text textSummary;
        public Text textTime;
        public Text textDesc;
        public Image imageSeg;
        public Text textNumberLayer;

        /// <summary>
        /// Set only by the type-0 overload; UpdateItemCounter uses these two to compute remaining
        /// time.
        /// </summary>
        private BuffAttribute targetBuff;
        private BuffDef curDef;

        public int buffShowType = 0;        // 0 普通buff 1 PK buff 2 经验布哥 3 聚灵球 4 突破奖励 5 开服特权

        /// <summary>
        /// For type 0, rejects a null buff, a missing definition, or a timed buff whose end has
        /// passed.
        /// </summary>
        public bool UpdateItem(BuffAttribute buff)
        {
            if (buffShowType == 0)
            {
                if (buff == null)
                {
                    return false;
                }

                BuffDef item = BuffDefManager.instance.GetDataByID(buff.modelId);
                if (item == null)
                {
                    return false;
                }

                // remain and UnixTimeMSec are millisecond timestamps. For example, a buff ending
                // 4500 ms from now gives 4500 * 0.001 = 4.5, truncated to 4 seconds. A definition
                // with m_time of -1 skips this expiry test.
                int time_remain = (int)((buff.remain - Util.TimeHelper.UnixTimeMSec()) * 0.001f);
                if (item.m_time != -1 && time_remain < 0)
                {
                    return false;
                }

                imageSeg.gameObject.SetActive(true);
                targetBuff = buff;
                curDef = item;

                textSummary.text = item.m_name;
                textDesc.text = item.m_des;

                // A stack count of 0 or 1 shows no number; 2 or more shows the count.
                if (buff.overlay <= 1)
                {
                    textNumberLayer.text = string.Empty;
                }
                else
                {
                    textNumberLayer.text = buff.overlay.ToString();
                }

                // The icon loads asynchronously, so the sprite changes only when the callback
                // runs.
                ResourceManager.instance.LoadSpriteAsset(item.m_icon, (Sprite sprite) =>
                {
                    imageIcon.sprite = sprite;
                });
            }

            return true;
        }

        /// <summary>
        /// Handles types 1, 2 and 4. For type 4 with an unknown realm id, the texts, icon and
        /// separator are left as they were.
        /// </summary>
        public bool UpdateItem()
        {
            if (buffShowType == 1)
            {
                textSummary.text = Helper.GetLanguage(1360009);
                // The description is formatted with the PK value at the moment of the call.
                textDesc.text = string.Format(Helper.GetLanguage(1360010), BaseManager<PKInfoManager>.instance.pkValue);
                imageSeg.gameObject.SetActive(true);
            }
            if (buffShowType == 2)
            {
                textSummary.text = Helper.GetLanguage(1370010);
                textDesc.text = string.Format(Helper.GetLanguage(1370011), BaseManager<PlayerManager>.Instance.GetServerExpAddValue());
                imageSeg.gameObject.SetActive(true);
            }
            if (buffShowType == 4)
            {
                int realmId = BaseManager<PlayerManager>.instance.GetCurrentRealm();
                BoundaryDef item = BoundaryDefManager.instance.GetDataByID(realmId);
                if (item != null)
                {
                    textSummary.text = item.m_name;
                    textDesc.text = item.m_desc;
                    imageSeg.gameObject.SetActive(true);
                    ResourceManager.Instance.LoadSpriteAsset(item.m_buffName, (Sprite sprite) =>
                    {
                        imageIcon.sprite = sprite;
                    });
                }

            }
            return true;
        }

        /// <summary>
        /// For type 3, imageIcon gets the quality frame sprite and its child named "Image" gets the
        /// item icon. The separator is shown even if the goods definition is missing.
        /// </summary>
        public bool UpdateItem(JuLingPillTimeResponse response)
        {
            if (buffShowType == 3)
            {
                GoodsDef item = GoodsDefManager.GetInstance().GetDataByID(response.modelId);
                if (item != null)
                {
                    textSummary.text = item.m_name;
                    // The rate is appended with a literal "%" before being formatted into the
                    // language string.
                    textDesc.text = string.Format(Helper.GetLanguage(1393010), response.addRate + "%");
                    ResourceManager.instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_quality), (Sprite sprite) =>
                    {
                        imageIcon.sprite = sprite;
                    });
                    Image image = imageIcon.transform.Find("Image").GetComponent<Image>();
                    ResourceManager.instance.LoadSpriteAsset(item.m_icon, (Sprite sprite) =>
                    {
                        image.sprite = sprite;
                    });
                }
                imageSeg.gameObject.SetActive(true);
            }
            return true;
        }

        /// <summary>
        /// For type 5, builds one description with up to three bonuses, each added only when
        /// positive. Each fraction is multiplied by 100 and truncated, so 0.155 becomes "+15%". Two
        /// trailing spaces separate the entries.
        /// </summary>
        public bool UpdateItem(OpenPrivilegeTimeResponse response)
        {
            if (buffShowType == 5)
            {
                textSummary.text = Helper.GetLanguage(60001246);
                StringBuilder builder = new StringBuilder();
                if (response.openPrivilegeExp > 0)
                {
                    builder.Append(Helper.GetLanguage(60001243)+ "+" + (int)(response.openPrivilegeExp*100) + "%  ");
                }
                if (response.openPrivilegeHurthurtReduction > 0)
                {
                    builder.Append(Helper.GetLanguage(60001244)+"+" + (int)(response.openPrivilegeHurthurtReduction*100) + "%  ");
                }
                if (response.openPrivilegeHurt > 0)
                {
                    builder.Append(Helper.GetLanguage(60001245)+"+" + (int)(response.openPrivilegeHurt*100) + "%  ");
                }
                textDesc.text = builder.ToString();
                imageSeg.gameObject.SetActive(true);
            }
            return true;
        }


        /// <summary>
        /// Called each frame. Types 1, 3 and 5 read their time from the managers and return early.
        /// Types 2 and 4 never set targetBuff, so they stop at the null check below without
        /// changing the text.
        /// </summary>
        public void UpdateItemCounter()
        {
            if (buffShowType == 1)
            {
                textTime.text = TimeHelper.SecondToMinString(BaseManager<PKInfoManager>.instance.GetPKValueTimeRemain());
                return;
            }
            if (buffShowType == 3)
            {
                JuLingPillTimeResponse juLingPillTimeResponse = BaseManager<MapInstanceData>.instance.GetJuLingPillTimeResponse();
                if (juLingPillTimeResponse != null && juLingPillTimeResponse.endTime > 0)
                {
                    // endTime is passed to the formatter as it is. When there is no active
                    // response, the previous text is left unchanged.
                    textTime.text = TimeHelper.SecondToMinString(juLingPillTimeResponse.endTime);
                }
                return;
            }
            if (buffShowType == 5)
            {
                OpenPrivilegeTimeResponse response = BaseManager<PlayerManager>.instance.GetOpenPrivilegeTime();
                if (response != null && response.endTime > 0)
                {
                    textTime.text = TimeHelper.SecondToDay(response.endTime);
                }
                return;
            }
            if (targetBuff == null)
            {
                return;
            }
            // A definition with m_time of -1 shows a fixed language string instead of a countdown.
            if (curDef != null && curDef.m_time == -1)
            {
                textTime.text = Helper.GetLanguage(50010147);
                return;
            }
            int remain = (int)((targetBuff.remain - Util.TimeHelper.UnixTimeMSec()) * 0.001f);
            // The value is clamped at 0, so a buff still listed past its end shows zero rather
            // than a negative time.
            remain = Mathf.Max(0, remain);
            textTime.text = TimeHelper.SecondToMinString(remain);
        }

    }
}
