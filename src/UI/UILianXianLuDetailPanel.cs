/*
 * Lists the LianXianLu entries of one chapter and difficulty. PreShow sends a detail request and
 * subscribes to its response; OnHide removes the subscription. The handler reads the cached
 * MapInstanceData detail rather than the message and fills the title, the progress slider and one
 * reused row per entry. The reward button opens a reward panel with the difficulty award status.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFrameWork;
using UnityEngine.UI;
using Game;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using System;
using Util.Resources;
using UI;

namespace UI
{
public class UILianXianLuDetailPanel : UIBase
{
    [SerializeField]
    private Button buttonClose;
    [SerializeField]
    private ScrollRect listView;
    [SerializeField]
    private Text textName;
    [SerializeField]
    private Slider slider;
    [SerializeField]
    private Image imageReward;
    [SerializeField]
    private AutoRedPointCheck autoRed;

    private int configid;

	public override void PreShow (UIBase _pre_ui, params object[] _args)
	{
        base.PreShow(_pre_ui, _args);
        // Only a call with exactly a chapter id and a difficulty sends the request and subscribes;
        // other argument counts leave the panel as it was.
        if (_args.Length == 2)
        {
            int chapterId = (int)_args[0];
            int difficulty = (int)_args[1];
            MapInstanceData.instance.ReqLianXianLuDetailInfo(chapterId, difficulty);
            SingleInstance<GameEventManager>.instance.AddEvent<LianXianLuDetailInfoResponse>(GameEventEnum.Update_LianXianLuDetailInfo, UpdateLianXianLuDetailInfo);
        }
	}

    void UpdateLianXianLuDetailInfo(LianXianLuDetailInfoResponse msg)
    {
        // The message itself is not read; the handler uses the data MapInstanceData caches.
        if (MapInstanceData.instance.lianXianLuDetailInfo == null)
            return;

        if (MapInstanceData.instance.lianXianLuDetailInfo.info.Count > 0)
        {
            // The first entry's configId picks the config row; an empty list keeps the previous
            // configid.
            this.configid = MapInstanceData.instance.lianXianLuDetailInfo.info[0].configId;
        }
        LianxianluDef lianxianluDef = SingleInstance<LianxianluDefManager>.instance.GetDataByID(this.configid);
        MapDef map = SingleInstance<MapDefManager>.instance.GetDataByID(lianxianluDef.m_map_id);
        
        // Language keys 830 to 832 give the difficulty suffix; any other difficulty leaves the
        // title unchanged.
        switch (MapInstanceData.instance.curLianDifficulty)
        {
          case (int) LianXianLuType.EASY:
                this.textName.text = map.m_name + string.Format("({0})",Helper.GetLanguage(830));
          
                break;
            case (int)LianXianLuType.NORMAL:
                this.textName.text = map.m_name + string.Format("({0})", Helper.GetLanguage(831));
           
                break;
            case (int)LianXianLuType.DIFFCULT:
                this.textName.text = map.m_name + string.Format("({0})", Helper.GetLanguage(832));
               
                break;
        }

        // The fraction is computed in floats, so 3 done out of 8 gives 0.375 and the label "3/8".
        this.slider.value = MapInstanceData.instance.lianXianLuDetailInfo.finshCount * 1f/ MapInstanceData.instance.lianXianLuDetailInfo.allCount;
        this.slider.transform.Find("Text").GetComponent<Text>().text = MapInstanceData.instance.lianXianLuDetailInfo.finshCount + "/" + MapInstanceData.instance.lianXianLuDetailInfo.allCount;
        
        ShowList(MapInstanceData.instance.lianXianLuDetailInfo.info);
    }

    public override void OnLoaded()
    {
        this.buttonClose.onClick.AddListener(HideSelf);
        // The serialized reference is replaced by the component on this same object.
        autoRed = GetComponent<AutoRedPointCheck>();

        // The reward image is enabled only once its sprite has loaded.
        ResourceManager.Instance.LoadSpriteAsset("3800024", (sprite) =>
        {
            this.imageReward.enabled = true;
            this.imageReward.sprite = sprite;
        },true);
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
    }

    public override void OnHide(UIBase _next_ui)
    {
        base.OnHide(_next_ui);
        SingleInstance<GameEventManager>.instance.RemoveEvent<LianXianLuDetailInfoResponse>(GameEventEnum.Update_LianXianLuDetailInfo, UpdateLianXianLuDetailInfo);
    }

    private void ShowList(List<LianXianLuDetailInfo> infos)
    {
        int itemCount = 0;
        // Old dynamic red points are cleared first, then each row's red marker is registered under
        // its configId, and one check runs after the loop.
        this.autoRed.ClearAllDynamicRed();
        
        foreach (var info in infos)
        {
            Transform tranItem = UITools.InstantiateChild(itemCount, this.listView.content, true);
            tranItem.gameObject.SetActive(true);
            UILianXianLuDetailItem item = tranItem.GetComponent<UILianXianLuDetailItem>();
            item.UpdateItem(info);
            this.autoRed.AddDynamicRed(item.red, info.configId.ToString());
            itemCount++;
        }
        this.autoRed.OnCheck(this.autoRed.type);
        
        for (int i = itemCount; i < this.listView.content.childCount; i++)
        {
            this.listView.content.GetChild(i).gameObject.SetActive(false);
        }
        // The content height is 95 per entry, so 6 entries give 570. Toggling the grid off and on
        // makes it lay out the reused children again.
        this.listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0,95*infos.Count);
        GridLayoutGroup gridLayoutGroup = this.listView.content.GetComponent<GridLayoutGroup>();
        gridLayoutGroup.enabled = false;
        gridLayoutGroup.enabled = true;
    }

    public void OnClickReward()
    {
        // The reward panel receives the reward string, the Difficulty award type, the current
        // configid and the difficulty award status.
        string rewardStr = MapInstanceData.instance.GetLianXianDifficultyRewardStr(this.configid);
        UIManager.Instance.ShowUI("ui_lianxianlu_reward_panel", new object[] { rewardStr ,LianXianGetAward.Difficulty, this.configid, MapInstanceData.instance.lianXianLuDetailInfo.difficultyAwardStatus });
    }
}
}
