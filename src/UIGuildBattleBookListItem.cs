/*
 * Shows one declare-war notice as a row with the declaring guild's name and a live countdown to
 * the end time. Its look action opens a tip that answers the notice through BattleManager.
 */
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;

public class UIGuildBattleBookListItem : MonoBehaviour
{
    private Button btnLook;
    private Text textName;
    private Text textEndTime;
    private bool bInit;
    private string guildName;
    private int killLimit;
    private int peopleLimit;
    private long guildid;
    private int time;

    private void Init()
    {
        textName = transform.Find("TextName").GetComponent<Text>();
        textEndTime = transform.Find("TextTime").GetComponent<Text>();
    }

    /// <summary>
    /// Finds the texts on the first call and renames the GameObject after the declaring guild id.
    /// It also keeps the values that OnClickLook and Update read later.
    /// </summary>
    public void UpdateItem(ProtoMessage.DeclareWarNoticeInfo info)
    {
        if (!bInit)
        {
            Init();
        }
        bInit = true;
        name = "Item_" + info.declareGuildId;
        textName.text = string.Format(Helper.GetLanguage(50010198), info.guildName);
        guildName = info.guildName;
        this.guildid = info.declareGuildId;
        killLimit = info.killLimit;
        peopleLimit = info.peopleLimit;
        time = info.endTime;
    }

    /// <summary>
    /// The tip text takes the guild name, people limit and kill limit. The first callback sends
    /// handle 0 and the second sends handle 1, and both then hide the row.
    /// </summary>
    public void OnClickLook()
    {
        string str = string.Format(Helper.GetLanguage(50010199), guildName, peopleLimit, killLimit);
        UITipsPanel.DoSimple(str, true, (b) =>
        {
            BaseManager<BattleManager>.instance.ReqGuildDeclareWarNoticeHandle(guildid, 0);
            gameObject.SetActive(false);
        }, () =>
        {
            BaseManager<BattleManager>.instance.ReqGuildDeclareWarNoticeHandle(guildid, 1);
            gameObject.SetActive(false);
        }, false, Helper.GetLanguage(50010200), Helper.GetLanguage(60000061));
    }

    /// <summary>
    /// Each frame, the remaining time is the end time minus TimeHelper.UnixTime. Once that is no
    /// longer positive, the row deactivates itself, and Unity then stops calling Update on it.
    /// </summary>
    private void Update()
    {
        if (time - TimeHelper.UnixTime() > 0)
        {
            textEndTime.text = string.Format(Helper.GetLanguage(50010201), TimeHelper.SecondToMinString(time - TimeHelper.UnixTime()));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
