/*
 * Fills one row of a LianXianLu list and handles its button. UpdateItem resolves a configId
 * through the entry, NPC and map-instance config tables to set the name, level requirement,
 * first-clear rewards and a button whose label and sprite follow the row's status. OnClickBtn acts
 * on the same status: it paths the player to the NPC, requests the award, or shows a tip. An award
 * response for this row's configId switches it to AllFinished without a full refresh.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;
using Game;
using AI;
using ProtoMessage;

namespace UI
{
public class UILianXianLuDetailItem : MonoBehaviour
{
    private Text textName; 
    private Text textLevel;
    private Image icon;
    private Image imageBtn;
    private Transform rewardTran;
    private Text textBtn;
    /// <summary>
    /// Holds a LianXianGetAward value, taken from the server status or set by the award response;
    /// it decides both the button look and what a click does.
    /// </summary>
    private int curState;
    /// <summary>
    /// Compared with incoming award responses so that only the matching row reacts.
    /// </summary>
    private int configid;
    private bool bInit;
    /// <summary>
    /// Public so the list panel can register it for red-point checks; Init finds it as a child
    /// named "Red" of the button label's parent.
    /// </summary>
    public GameObject red;

    /// <summary>
    /// Child lookups go by name and run only once, because UpdateItem sets bInit. The award
    /// listener is added here and removed in OnDestroy.
    /// </summary>
    private void Init()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
        textLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
        textBtn = UITools.RecursionSearch(transform, "Text").GetComponent<Text>();
        imageBtn = UITools.RecursionSearch(transform, "BtnGo").GetComponent<Image>();
        rewardTran = UITools.RecursionSearch(transform, "RewardItems");

        red = UITools.RecursionSearch(this.textBtn.transform.parent, "Red").gameObject;

        SingleInstance<GameEventManager>.instance.AddEvent<LianXianLuGetAwardResponse>(GameEventEnum.Update_LianXianLuGetAward, UpdateLianXianLuGetAward);
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<LianXianLuGetAwardResponse>(GameEventEnum.Update_LianXianLuGetAward, UpdateLianXianLuGetAward);
    }


    private void UpdateLianXianLuGetAward(LianXianLuGetAwardResponse msg)
    {
        // Only a successful response (result 0) of type 2 for this row's configId changes the row;
        // every other row ignores it.
        if (msg.type == 2 && msg.result == 0 && msg.configId == this.configid)
        {
            this.textBtn.text = Helper.GetLanguage(50010069);
            this.curState = (int)LianXianGetAward.AllFinished;

            ResourceManager.Instance.LoadSpriteAsset("anniu01_hui", (sprite) =>
            {
                imageBtn.sprite = sprite;
            },true);
        }
    }

    public void UpdateItem(LianXianLuDetailInfo info)
    {
        // Init runs before the first use of the cached references; bInit is set afterwards, so a
        // reused row skips the lookups.
        if (!bInit)
        {
            Init();
        }
        bInit = true;
        this.configid = info.configId;
        this.curState = info.status;

        LianxianluDef lianxianluDef = SingleInstance<LianxianluDefManager>.instance.GetDataByID(info.configId);
        // On a missing config the row returns early, so a reused row keeps the texts it showed
        // before.
        if (lianxianluDef == null)
        {
            UnityEngine.Debug.Log("炼仙录配置找不到:" + info.configId);
            return;
        }
        NpcDef npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(lianxianluDef.m_npcid);
        if (npcDef == null)
        {
            UnityEngine.Debug.Log("炼仙录npc配置找不到:" + lianxianluDef.m_npcid);
            return;
        }
        textName.text = npcDef.m_name;
        // The GameObject is renamed Item_ followed by the NPC id.
        this.name = string.Format("Item_{0}", npcDef.m_id);
        MapinstanceDef mapInstance = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(lianxianluDef.m_instance_id);
        if (mapInstance == null)
        {
            UnityEngine.Debug.Log("炼仙录副本地图配置找不到:" + lianxianluDef.m_instance_id);
            return;
        }

        // The required level is the map instance's minimum level followed by a language suffix.
        this.textLevel.text = mapInstance.m_min_level.ToString() +  Helper.GetLanguage(50020002);
        this.SetReward(lianxianluDef.m_q_first_award, this.rewardTran);

        string iconName = string.Empty;
        switch (this.curState)
        {
            case (int)LianXianGetAward.NotFinish:
                this.textBtn.text = Helper.GetLanguage(50010070);
                iconName = "anniu01_lan";
                break;
            case (int)LianXianGetAward.Finish_NotReward:
                this.textBtn.text = Helper.GetLanguage(50010071);
                iconName = "anniu01_lan";
                break;
            case (int)LianXianGetAward.AllFinished:
                this.textBtn.text = Helper.GetLanguage(50010069);
                iconName = "anniu01_hui";
                break;
        }

        ResourceManager.Instance.LoadSpriteAsset(iconName, (sprite) =>
        {
            imageBtn.sprite = sprite;

        },true);

        if (!string.IsNullOrEmpty(lianxianluDef.m_npc_icon))
        {
            ResourceManager.Instance.LoadSpriteAsset(lianxianluDef.m_npc_icon, (sprite) =>
            {
                icon.sprite = sprite;

            },true);
        }
    }

    /// <summary>
    /// Entries are split by semicolons, then each entry by commas, and fields 1 to 3 feed
    /// RewardItem.InitItem. Child slots are reused by index; an entry with a single field ends the
    /// loop, and its slot is hidden below because count was not advanced. A null or empty string
    /// leaves all existing slots as they were.
    /// </summary>
    public void SetReward(string rewardStr, Transform tran)
    {
        int count = 0;
        if (!string.IsNullOrEmpty(rewardStr))
        {
            string[] temp = Helper.SplitConfigStringBySemicolon(rewardStr);
            foreach (var tempItem in temp)
            {
                Transform tranItem = UITools.InstantiateChild(count, tran, true);
                tranItem.gameObject.SetActive(true);
                string[] tempItemStr = Helper.SplitConfigStringByComma(tempItem);
                if (tempItemStr.Length == 1)
                {
                    break;
                }
                RewardItem info = new RewardItem();
                info.InitItem(tempItemStr[1], tempItemStr[2], tempItemStr[3]);
                tranItem.GetComponent<UIItemCircle>().UpdateInfo(info);
                count++;
            }

            // Slots left over from an earlier, longer reward list are hidden.
            for (int i = count; i < tran.childCount; i++)
            {
                tran.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void OnClickBtn()
    {
        switch (this.curState)
        {
            case (int)LianXianGetAward.NotFinish:
                // When the config is missing the click does nothing; otherwise both panels close
                // before the player paths to the NPC.
                LianxianluDef lianXianDef = SingleInstance<LianxianluDefManager>.instance.GetDataByID(this.configid);
                if (lianXianDef == null)
                    return;

                UIManager.Instance.HideUI("ui_activity_panel");
                UIManager.Instance.HideUI("ui_lianxianlu_detail_panel");

                MainCharacterAIHelper.instance.FindNpc(lianXianDef.m_npcid, 2, () =>
                     {
                         // After arrival the NPC is looked up by config id, and the tip panel
                         // opens only if it is present.
                         NPC npc = CharacterManager.instance.GetNPCByConfigID(lianXianDef.m_npcid);
                         if (npc != null)
                         {
                                  UIManager.Instance.ShowUI("ui_npc_tip_panel", new object[] { npc });
                         }
                     });
                break;
            case (int)LianXianGetAward.Finish_NotReward:
                // The row changes state later, when the award response event arrives.
                MapInstanceData.instance.ReqLianXianLuGetAward((int)LianXianGetAward.AllFinished, this.configid);
                break;
            case (int)LianXianGetAward.AllFinished:
                //已领取奖励,无需再领取了
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010072));
                break;
        }
    }
}
}
