/*
 * Drives one map card in a horizontal list, with a collapsed main part and a detail part that can
 * be expanded. The owning panel calls UpdateItem with one map's server info, its list index and a
 * callback. A click on the card toggles the detail view through Open and reports the new state
 * back through that callback so the panel can resize the list. Opening asks the map manager for
 * per-difficulty progress, and the difficulty event handler fills the three counters when the
 * reply arrives. Red dots are read from the shared red-point data, both for the card and for each
 * difficulty.
 */
using Util.Resources;
using Game;
using Google.Protobuf.Collections;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;


namespace UI
{
    public class UILianXianLuItem : MonoBehaviour
    {
        Button btn;
        Text textName = null;
        Text textLevel = null;
        Text textDetailName = null;
        Text textFinish1 = null;
        Text textFinish2 = null;
        Text textFinish3 = null;
        Image icon = null;
        Image iconReward = null;
        Button btnReward = null;
        GameObject main = null;
        GameObject detail = null;

        bool bInit = false;
        /// <summary>
        /// Map this card shows. The difficulty reply handler and the detail, reward and difficulty
        /// requests all use it.
        /// </summary>
        int mapid = 0;
        /// <summary>
        /// Reward state from the server list. Values 0 and 1 give a yellow reward button and 2 a
        /// grey one, and only 1 lights the reward red dot. The value is passed on unchanged to the
        /// reward panel, which lets the player claim only when it is 1.
        /// </summary>
        int status = 2;
        /// <summary>
        /// Position of this card in the panel's list, handed back through the callback so the panel
        /// can tell when the last card was toggled.
        /// </summary>
        int index = 0;
        /// <summary>
        /// True while the detail part is expanded. Only Open flips it, and the panel reads it to
        /// collapse the previous card.
        /// </summary>
        public bool IsOpen = false;

        GameObject red1;
        GameObject red2;
        GameObject red3;
        GameObject red;
        private GameObject allRed;


        /// <summary>
        /// Finds every child widget by name, once per card. UpdateItem calls it on first use, so
        /// all these fields stay null until the card has been filled, and the difficulty handler
        /// guards on bInit for that reason.
        /// </summary>
        private void Init()
        {
            btnReward = UITools.RecursionSearch(transform, "BtnReward").GetComponent<Button>();
            main = UITools.RecursionSearch(transform, "Main").gameObject;

            textName = main.transform.Find("Name").GetComponent<Text>();
            textLevel = main.transform.Find("Level").GetComponent<Text>();
            icon = main.transform.Find("Icon").GetComponent<Image>();
            iconReward = main.transform.Find("IconReward").GetComponent<Image>();

            detail = UITools.RecursionSearch(transform, "Detail").gameObject;

            textDetailName = detail.transform.Find("TextDetailTitle").GetComponent<Text>();
            textFinish1 = detail.transform.Find("Difficult_01/Num").GetComponent<Text>();
            textFinish2 = detail.transform.Find("Difficult_02/Num").GetComponent<Text>();
            textFinish3 = detail.transform.Find("Difficult_03/Num").GetComponent<Text>();
            red1 = detail.transform.Find("Difficult_01/Red").gameObject;
            red2 = detail.transform.Find("Difficult_02/Red").gameObject;
            red3 = detail.transform.Find("Difficult_03/Red").gameObject;
            red = UITools.RecursionSearch(transform, "MainRed").gameObject;

            btn = transform.Find("Main").GetComponent<Button>();

            btnReward.onClick.AddListener(OnClickRecieveReward);


            allRed = btnReward.transform.Find("Red").gameObject;
            main.SetActive(true);
            detail.SetActive(false);

            ResourceManager.Instance.LoadSpriteAsset("3800024", (Sprite sprite)=> 
            {
                iconReward.enabled = true;
                iconReward.sprite = sprite;
            },true);
        }

        private void OnEnable()
        {
            // Every enabled card receives every difficulty reply, so UpdateLianXianLuMapInfo has
            // to filter for its own map.
            GameEventManager.instance.AddEvent<LianXianLuDifficultyInfoResponse>(GameEventEnum.Update_LianXianLuDifficultyInfo, UpdateLianXianLuMapInfo);
        }

        private void OnDisable()
        {
            GameEventManager.instance.RemoveEvent<LianXianLuDifficultyInfoResponse>(GameEventEnum.Update_LianXianLuDifficultyInfo, UpdateLianXianLuMapInfo);
        }

        void UpdateLianXianLuMapInfo(LianXianLuDifficultyInfoResponse msg)
        {
            // The reply carries no map id; it is for the map last requested.
            if (!bInit || mapid != BaseManager<MapInstanceData>.instance.mapID)
                return;
            // Only a three-entry reply is used, read as difficulties 1, 2 and 3 in order. Any
            // other count leaves the counters unchanged. Example: an entry with 2 finished out of
            // 5 shows "2/5".
            if (msg.info.Count == 3)
            {
                textFinish1.text = msg.info[0].finshCount + "/" + msg.info[0].allCount;
                textFinish2.text = msg.info[1].finshCount + "/" + msg.info[1].allCount;
                textFinish3.text = msg.info[2].finshCount + "/" + msg.info[2].allCount;

                UpdateDifficulty();

                var mapdefItem = MapDefManager.instance.GetDataByID(mapid);
                if (mapdefItem == null)
                    return;
                textDetailName.text = mapdefItem.m_name;
            }
        }

        /// <summary>
        /// Hides all three difficulty dots and then shows only those whose red-point entry says so.
        /// Dots with no entry stay hidden.
        /// </summary>
        private void UpdateDifficulty()
        {
            red1.SetActive(false);
            red2.SetActive(false);
            red3.SetActive(false);

            List<RedPointsDataManager.Red> reds = null;
            if (BaseManager<RedPointsDataManager>.Instance.RedData.TryGetValue(TrackPointType.LianXianLu, out reds))
            {
                foreach (var red in reds)
                {
                    if (red.type == RedType.LX_DetailAny)
                    {
                        // A key has the form "difficulty|bool". For example "2|True" shows the
                        // second dot. A first part other than 1, 2 or 3 is ignored, and bool.Parse
                        // throws if the second part is not true or false.
                        var arr = red.key.Split('|');
                        var isShow = bool.Parse(arr[1]);
                        switch (arr[0])
                        {
                            case "1":
                                red1.SetActive(isShow);
                                break;
                            case "2":
                                red2.SetActive(isShow);
                                break;
                            case "3":
                                red3.SetActive(isShow);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a possibly reused card from one server entry. It runs Init on first use, resets
        /// the card to collapsed, loads the icons, rebinds the click and sets the red dots. If the
        /// map has no definition, the method returns after renaming the object, and the texts and
        /// listener keep their earlier values.
        /// </summary>
        public void UpdateItem(LianXianLuMapInfo info, int idx, Action<UILianXianLuItem, bool, int> call)
        {
            mapid = info.mapId;
            if (!bInit)
                Init();
            gameObject.name = string.Format("Item_{0}", info.mapId);
            // The object is renamed to Item_<mapId>, for example Item_1005, so pooled children can
            // be told apart.
            bInit = true;

            var mapdefItem = MapDefManager.instance.GetDataByID(info.mapId);
            if (mapdefItem == null)
                return;
            mapid = info.mapId;
            textName.text = mapdefItem.m_name;
            textLevel.text = mapdefItem.m_limitlevel + Helper.GetLanguage(50020002);
            status = info.status;
            var parentRectTransform = GetComponent<RectTransform>();
            detail.SetActive(false);
            // 240 is the collapsed width and Open uses 740 when expanded. The 500 difference is
            // the amount the panel adds to and removes from the content width.
            parentRectTransform.sizeDelta = new Vector2(240, 512);
            IsOpen = false;
            index = idx;

            //设置icon
            var iconName = BaseManager<MapInstanceData>.instance.GetLianXianLuIconName(info.mapId);
            ResourceManager.Instance.LoadSpriteAsset(iconName, (Sprite sprite) =>
            {
                icon.enabled = true;
                icon.sprite = sprite;
            }, true);

            //设置默认为未打开
            IsOpen = false;
            var rectTransform = main.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(0, 0);

            // Cards are pooled, so the old listener has to go first. Otherwise one click would
            // fire the callback captured by an earlier fill.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => OnClickDetail(call));

            allRed.SetActive(status == 1);
            //设置按钮
            GetLeftTopRedCheck(info.mapId);
            var btnIconName = string.Empty;
            switch (status)
            {
                case 0:
                    btnIconName = "anniu01_huang";
                    break;
                case 1:
                    btnIconName = "anniu01_huang";
                    break;
                case 2:
                    btnIconName = "anniu01_hui";
                    break;
            }
            ResourceManager.Instance.LoadSpriteAsset(btnIconName, (Sprite sprite) =>
            {
                btnReward.GetComponent<Image>().sprite = sprite;
            }, true);
        }

        /// <summary>
        /// Shows the card's top-left dot when any LX_ItemAny entry has the key
        /// "&lt;mapId&gt;|true", for example "1005|true" for map 1005. The panel calls it with no
        /// argument on red-point updates, so -1 falls back to the stored mapid.
        /// </summary>
        public void GetLeftTopRedCheck(int selfMapID = -1)
        {
            // The panel may call this on a card that Init has not run on yet, so the dot is looked
            // up here if needed.
            if (red == null)
            {
                red = UITools.RecursionSearch(transform, "MainRed").gameObject;
            }

            selfMapID = (selfMapID == -1) ? mapid : selfMapID;
            var isShow = false;
            List<RedPointsDataManager.Red> reds = null;
            if (BaseManager<RedPointsDataManager>.Instance.RedData.TryGetValue(TrackPointType.LianXianLu, out reds))
            {
                foreach (var red in reds)
                {
                    if (red.type == RedType.LX_ItemAny)
                    {
                        var arr = red.key.Split('|');
                        var id = int.Parse(arr[0]);
                        // The loop stops at the first matching true entry. int.Parse and
                        // bool.Parse throw on a key that is not in the "id|bool" form.
                        if (id == selfMapID && bool.Parse(arr[1]))
                        {
                            isShow = true;
                            break;
                        }
                    }
                }
            }
            // The loop variable shadows the field, so the field is reached through this.
            this.red.SetActive(isShow);
        }


        public void OnClickRecieveReward()
        {
        }

        /// <summary>
        /// Open toggles based on the current IsOpen. After it returns, IsOpen already holds the new
        /// state, and that state is what the panel receives.
        /// </summary>
        public void OnClickDetail(Action<UILianXianLuItem, bool, int> call)
        {
            Open(IsOpen);
            //这里需要通知显示界面的大小问题
            call(this, IsOpen, index);
        }

        /// <summary>
        /// Expanding widens the card to 740, shows the detail and requests fresh difficulty counts.
        /// Collapsing returns it to 240.
        /// </summary>
        public void Open(bool bopen)
        {
            RectTransform rectTransform = transform.GetComponent<RectTransform>();
            if (!IsOpen)
            {
                detail.SetActive(true);
                rectTransform.sizeDelta = new Vector2(740, 512);

                //请求最新数据
                BaseManager<MapInstanceData>.instance.ReqLianXianLuDifficultyInfo(mapid);

                IsOpen = true;
            }
            else
            {
                detail.SetActive(false);
                rectTransform.sizeDelta = new Vector2(240, 512);
                IsOpen = false;
            }
        }

        public void OnToggleDifficuty(int difficulty)
        {
            // The difficulty is stored on the manager before the detail panel opens for this map
            // and difficulty.
            BaseManager<MapInstanceData>.Instance.DifficultyID = difficulty;
            UIManager.Instance.ShowUI("ui_lianxianlu_detail_panel", mapid, difficulty);
        }

        public void OnClickOpenRewardPanel()
        {
            //拉取奖励数据
            int star;
            // The arguments match the reward panel's four-argument PreShow. There, star is read as
            // its configid and status as its award status.
            string rewardStr = BaseManager<MapInstanceData>.instance.GetLianXianAllRewardStr(mapid, out star);
            UIManager.Instance.ShowUI("ui_lianxianlu_reward_panel", rewardStr, LianXianGetAward.AllPass, star, status);
        }
    }
}
