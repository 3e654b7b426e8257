/*
 * Shows the rewards of one connected-map award and lets the player claim it. The caller passes
 * four arguments: the reward string, the award kind, a config id and the award status. PreShow
 * uses them to set the title, the button text, the button sprite and the list of reward items. A
 * click sends the claim request only when the status is 1. A successful server reply for the same
 * config id marks the award as claimed (status 2).
 */
using Util.Resources;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;


namespace UI
{
    public class UILianXianRewardPanel : UIBase
    {
        private bool bInit = false;
        private Transform rewardTran = null;

        Text textRecieve = null;
        Text textTitle = null;
        Image imageReward = null;
        Image imageBtn = null;

        int mapid = 0;
        int configid = 0;
        /// <summary>
        /// Award kind chosen by the caller. It picks the title and is sent as an int with the claim
        /// request.
        /// </summary>
        LianXianGetAward getAward;
        /// <summary>
        /// 0 and 1 show a yellow button, 2 a grey one. Only 1 sends a claim when clicked.
        /// </summary>
        int awardStatus = 0;


        public override void OnLoaded()
        {
            base.OnLoaded();
            Init();
        }
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // With any argument count other than four, the panel keeps whatever it showed before.
            if (_args.Length == 4)
            {
                var rewardStr = _args[0] as string;
                getAward = (LianXianGetAward)_args[1];
                switch (getAward)
                {
                    case LianXianGetAward.Difficulty:
                        textTitle.text = Helper.GetLanguage(50010073);
                        break;
                    case LianXianGetAward.AllPass:
                        textTitle.text = Helper.GetLanguage(50010074);
                        break;
                }
                configid = (int)_args[2];
                awardStatus = (int)_args[3];

                var btnIconName = string.Empty;

                switch (awardStatus)
                {
                    case 0:
                        textRecieve.text = Helper.GetLanguage(50010075);
                        btnIconName = "anniu01_huang";
                        break;
                    case 1:
                        textRecieve.text = Helper.GetLanguage(50010071);
                        btnIconName = "anniu01_huang";
                        break;
                    case 2:
                        textRecieve.text = Helper.GetLanguage(50010069);
                        btnIconName = "anniu01_hui";
                        break;
                }

                ResourceManager.Instance.LoadSpriteAsset(btnIconName, (Sprite sprite) =>
                {
                    imageBtn.sprite = sprite;
                }, true);

                SetReward(rewardStr, rewardTran);
            }
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public void Init()
        {
            if (bInit)
                return;
            bInit = true;

            rewardTran = transform.Find("RewardView/Viewport/Content");
            textRecieve = transform.Find("BtnReward/Text").GetComponent<Text>();
            textTitle = transform.Find("TextTitle").GetComponent<Text>();
            imageReward = transform.Find("RewardIcon").GetComponent<Image>();
            imageBtn = UITools.RecursionSearch(transform, "BtnReward").GetComponent<Image>();

            // This runs once per panel instance, guarded by bInit, so the handler is added only
            // once.
            GameEventManager.instance.AddEvent<LianXianLuGetAwardResponse>(GameEventEnum.Update_LianXianLuGetAward, UpdateLianXianLuGetAward);
            ResourceManager.Instance.LoadSpriteAsset("3800015", (Sprite sprite) =>  
            {
                imageReward.enabled = true;
                imageReward.sprite = sprite;
            },true);
        }

        /// <summary>
        /// A reply is applied only when it succeeded (result 0) and matches the config id this
        /// panel was opened with. Replies meant for other awards are ignored.
        /// </summary>
        private void UpdateLianXianLuGetAward(LianXianLuGetAwardResponse msg)
        {
            switch (msg.type)
            {
                case 1://难度奖励
                    if (msg.result == 0 && msg.configId == configid)
                    {
                        awardStatus = 2;
                        // For a difficulty award, the shared detail info is updated directly as
                        // well as the panel.
                        BaseManager<MapInstanceData>.instance.lianXianLuDetailInfo.difficultyAwardStatus = 2;
                        textRecieve.text = Helper.GetLanguage(50010069);

                        ResourceManager.Instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                        {
                            imageBtn.sprite = sprite;
                        }, true);
                    }
                    break;
                case 0://全部奖励
                    if (msg.result == 0 && msg.configId == configid)
                    {
                        awardStatus = 2;
                        textRecieve.text = Helper.GetLanguage(50010069);
                        // For the all-pass award, the map list is requested again, so the list
                        // panel rebuilds its cards with the new status.
                        BaseManager<MapInstanceData>.instance.ReqLianXianLuMapInfo();

                        ResourceManager.Instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                        {
                            imageBtn.sprite = sprite;
                        }, true);
                    }
                    break;
            }
        }

        //设置奖励
        public void SetReward(string rewardStr, Transform tran)
        {
            int tranIdx = 0;

            if (!string.IsNullOrEmpty(rewardStr))
            {
                string[] rewardArr = Helper.SplitConfigStringBySemicolon(rewardStr);


                foreach (string str in rewardArr)
                {
                    Transform child = UITools.InstantiateChild(tranIdx, tran);
                    child.gameObject.SetActive(true);

                    string[] itemDes = Helper.SplitConfigStringByComma(str);
                    // A single-field entry ends the loop. Its child was already activated, but
                    // tranIdx did not advance, so the hiding loop below turns it off again.
                    if (itemDes.Length == 1)
                        break;
                    var item = new RewardItem();
                    item.InitItem(itemDes[1], itemDes[2], itemDes[3]);
                    child.GetComponent<Game.UIItemCircle>().UpdateInfo(item);
                    child.gameObject.name = string.Format("Item_{0}", item.m_id);
                    tranIdx++;
                }

                for (int i = tranIdx; i < tran.childCount; i++)
                {
                    tran.GetChild(i).gameObject.SetActive(false);
                }

                // The height is 71 per entry in the split, counting any entry skipped by the
                // break. For example, 3 entries give 213.
                rewardTran.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 71 * rewardArr.Length);
            }
        }

        public void OnClickCloseRewardPanel()
        {
            HideSelf();
        }

        /// <summary>
        /// The status comes from PreShow or from a successful reply. 0 shows a tip, 1 sends the
        /// claim with the award kind and config id, and 2 shows a different tip.
        /// </summary>
        public void OnClickRecieveReward()
        {
            switch (awardStatus)
            {
                case 0:
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010075));
                    break;
                case 1:
                    BaseManager<MapInstanceData>.instance.ReqLianXianLuGetAward((int)getAward, configid);
                    break;
                case 2:
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180188));
                    break;
                default:
                    break;
            }

        }
    }
}
