/// <summary>
/// 副本排行
/// </summary>
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UIFrameWork;
using Util;
using Util.Resources;
using ProtoMessage;
using UI;

namespace Game
{
    /// <summary>
    /// Rank panel for the instance. On show it subscribes to the rank and award responses and then
    /// requests the rank list. The rank response fills the rank rows, the claim button, the goods
    /// icon and count, and the reward row. The claim button sends a request, and that response
    /// refreshes only the button and the count.
    /// </summary>
    public class UIMapInstanceRankPanel : UIBase
    {
        [SerializeField] private Button btnClose;
        [SerializeField] private ScrollRect listView;
        //奖励
        [SerializeField] private Transform rewardTrans;
        [SerializeField] private Button btnRecieve;

        [SerializeField] Text textMyStar;
        [SerializeField] Text textReceive;  //领取了
        [SerializeField] Image iconStar;
        [SerializeField] Image starQuality;
        [SerializeField] Text textGetNum;
        [SerializeField] Text textGetLayer;

        MapinstanceDef selectDef;

        /// <summary>
        /// Goods ID read from GlobalDef entry 38 in OnLoaded. It stays 0 if that entry is missing,
        /// and both the icon display in UpdateBabelRank and OnClickGood look it up.
        /// </summary>
        private int goodid;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {         
            base.PreShow(_pre_ui, _args);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // These handlers are removed again in OnHide; keep the two pairs matched so the panel
            // stops reacting to responses once it is hidden.
            GameEventManager.instance.AddEvent<BabelRankResponse>(GameEventEnum.Update_BabelRank, UpdateBabelRank);
            GameEventManager.instance.AddEvent<ReceiveBabelAwardResponse>(GameEventEnum.Update_ReceiveBabelAward, UpdateReceiveBabelAward);
            // The request goes out after both handlers are registered, so its Update_BabelRank
            // response reaches UpdateBabelRank.
            MapInstanceData.instance.ReqBabelRankRequest();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.instance.RemoveEvent<BabelRankResponse>(GameEventEnum.Update_BabelRank, UpdateBabelRank);
            GameEventManager.instance.RemoveEvent<ReceiveBabelAwardResponse>(GameEventEnum.Update_ReceiveBabelAward, UpdateReceiveBabelAward);
        }

        /// <summary>
        /// Wires the two buttons and resolves goodid from GlobalDef entry 38. int.Parse throws a
        /// FormatException if that entry's m_value is not an integer.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            btnClose.onClick.AddListener(HideSelf);
            btnRecieve.onClick.AddListener(OnClickRecieve);
            GlobalDef _def = GlobalDefManager.instance.GetDataByID(38);
            if (_def != null)
            {
                goodid = int.Parse(_def.m_value);
            }
        }


        /// <summary>
        /// Rebuilds the panel from a rank response: the button state, one row per rank entry with
        /// 1-based positions, the goods icon and award count, and the reward row chosen by
        /// msg.myRank.
        /// </summary>
        void UpdateBabelRank(BabelRankResponse msg)
        {
            // Statuses 0 and 1 differ only in the label text and share the same sprite, status 2
            // switches to the other sprite, and any other value leaves the button as it was.
            switch (msg.status)  //领取状态1可领取，0不可
            {
                case 0:
                    btnRecieve.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010363);
                    ResourceManager.instance.LoadSpriteAsset("anniu01_huang", (Sprite sprite) =>
                    {
                        btnRecieve.transform.GetComponent<Image>().sprite = sprite;
                    }, true);
                    break;
                case 1:
                    btnRecieve.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010364);
                    ResourceManager.instance.LoadSpriteAsset("anniu01_huang", (Sprite sprite) =>
                    {
                        btnRecieve.transform.GetComponent<Image>().sprite = sprite;
                    }, true);
                    break;
                case 2:
                    btnRecieve.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010069);
                    ResourceManager.instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                    {
                        btnRecieve.transform.GetComponent<Image>().sprite = sprite;
                    }, true);
                    break;
                default:
                    break;
            }

            // len counts the rows filled so far; entry i is shown at position i + 1, so the first
            // entry reads as rank 1.
            int len = 0;
            foreach (BableStarRankInfo item in msg.rank)
            {
                Transform t = UITools.InstantiateChild(len, listView.content);
                t.gameObject.SetActive(true);
                t.GetComponent<UIMapInstanceRankItem>().UpdateItem(item, len + 1);
                len += 1;
            }

            // Rows left over from a longer earlier list are hidden, not destroyed; a list of 5
            // after a list of 8 hides rows 5 to 7.
            for (int i = len; i < listView.content.childCount; i++)
                listView.content.GetChild(i).gameObject.SetActive(false);

            // Turning the GridLayoutGroup off and on marks its layout dirty, so the content is
            // re-arranged around the rows just shown or hidden.
            listView.content.GetComponent<GridLayoutGroup>().enabled = false;
            listView.content.GetComponent<GridLayoutGroup>().enabled = true;

            // If no goods entry is found the method returns here, so the icon, count and reward
            // row keep their earlier contents.
            GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(goodid);
            if (goodsDef == null)
            {
                Debug.Log("玄天令牌ID不存在");
                return;
            }
            //图标
            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, (Sprite _sprite) =>
            {
                iconStar.sprite = _sprite;
            }, true);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (Sprite _sprite) =>
            {
                starQuality.sprite = _sprite;
            }, true);

            // UpdateReceiveBabelAward rewrites this same count after a claim.
            textGetNum.text = msg.awardCount.ToString();
            // Maps msg.myRank to a GlobalDef ID by band: ranks 1, 2 and 3 each have their own ID,
            // then 4–10, 11–20, 21–50, 51–100, 101–500, 501–1000, 1001–2000 and above 2000. A rank
            // of 0 or below gives 0, and no reward row is set. Example: rank 37 falls in 21–50 and
            // selects entry 117, whose m_value goes to SetReward.
            int id = 0;
            if (msg.myRank == 1)
            {
                id = 103;
            }
            else if (msg.myRank == 2)
            {
                id = 104;
            }
            else if (msg.myRank == 3)
            {
                id = 105;
            }
            else if (msg.myRank >= 4 && msg.myRank <= 10)
            {
                id = 106;
            }
            else if (msg.myRank >= 11 && msg.myRank <= 20)
            {
                id = 116;
            }
            else if (msg.myRank >= 21 && msg.myRank <= 50)
            {
                id = 117;
            }
            else if (msg.myRank >= 51 && msg.myRank <= 100)
            {
                id = 118;
            }
            else if (msg.myRank >= 101 && msg.myRank <= 500)
            {
                id = 119;
            }
            else if (msg.myRank >= 501 && msg.myRank <= 1000)
            {
                id = 120;
            }
            else if (msg.myRank >= 1001 && msg.myRank <= 2000)
            {
                id = 121;
            }
            else if (msg.myRank > 2000)
            {
                id = 122;
            }
            else
            {
                id = 0;
            }
            //根据我的排名读奖励表,取得对应配置
            if (id > 0)
            {
                // If the entry is missing, the reward row is left unchanged.
                GlobalDef rankReward = GlobalDefManager.instance.GetDataByID(id);
                if (rankReward != null)
                {
                    SetReward(rankReward.m_value);
                }
            }
        }

        /// <summary>
        /// Handles the claim response by updating only the button and the count. It uses the same
        /// status switch as UpdateBabelRank, so a change to one should be mirrored in the other.
        /// </summary>
        void UpdateReceiveBabelAward(ReceiveBabelAwardResponse msg)
        {
            switch (msg.status)  //领取状态1可领取，0不可
            {
                case 0:
                    btnRecieve.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010363);
                    ResourceManager.instance.LoadSpriteAsset("anniu01_huang", (Sprite sprite) =>
                    {
                        btnRecieve.transform.GetComponent<Image>().sprite = sprite;
                    }, true);
                    break;
                case 1:
                    btnRecieve.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010364);
                    ResourceManager.instance.LoadSpriteAsset("anniu01_huang", (Sprite sprite) =>
                    {
                        btnRecieve.transform.GetComponent<Image>().sprite = sprite;
                    }, true);
                    break;
                case 2:
                    btnRecieve.transform.Find("Text").GetComponent<Text>().text = Helper.GetLanguage(50010069);
                    ResourceManager.instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                    {
                        btnRecieve.transform.GetComponent<Image>().sprite = sprite;
                    }, true);
                    break;
                default:
                    break;
            }

            textGetNum.text = msg.awardCount.ToString();
        }

        /// <summary>
        /// Fills the reward row from a config string of semicolon-separated entries, each a
        /// comma-separated field list. Rows are reused by position and surplus ones are hidden. A
        /// null or empty string changes nothing and leaves earlier rows visible.
        /// </summary>
        public void SetReward(string rewardStr)
        {
            int len = 0;

            //基础奖励
            if (!string.IsNullOrEmpty(rewardStr))
            {
                string[] splitItemList = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (var item in splitItemList)
                {
                    Transform t = UITools.InstantiateChild(len, rewardTrans);
                    t.gameObject.SetActive(true);
                    // An entry with one field stops the loop. Its row is already active but not
                    // filled or counted, so the hiding loop below starts at that row's index and
                    // hides it again.
                    string[] singleItem = Helper.SplitConfigStringByComma(item);
                    //约定：1:类型,2:品质6,3:id,4:数量
                    if (singleItem.Length == 1)
                    {
                        //显示出来
                        break;
                    }
                    RewardItem reward;
                    reward = new RewardItem();
                    // Fields 1, 2 and 3 are passed on and field 0 is skipped; for "a,b,c,d",
                    // InitItem gets b, c and d. An entry with two or three fields throws
                    // IndexOutOfRangeException here.
                    reward.InitItem(singleItem[1], singleItem[2], singleItem[3]);
                    t.GetComponent<UIItemCircle>().UpdateInfo(reward);
                    len++;

                }
                // Example: three entries fill rows 0–2, and every child from index 3 up is hidden.
                for (int i = len; i < rewardTrans.childCount; i++)
                    rewardTrans.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sends the claim request; the result comes back through UpdateReceiveBabelAward.
        /// </summary>
        void OnClickRecieve()
        {
            MapInstanceData.instance.ReqReceiveBabelAward();
        }

        

        /// <summary>
        /// 点击奖励按钮
        /// </summary>
        public void OnClickGood()
        {
            // Shows the simple tips panel for the goods item in goodid, and does nothing when the
            // lookup returns null.
            GoodsDef _goodsDef = GoodsDefManager.instance.GetDataByID(goodid);
            if (_goodsDef != null)
            {
                UIManager.Instance.ShowUI("ui_item_simple_tips_panel", _goodsDef);
            }
        }

    }
}
