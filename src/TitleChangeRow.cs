/*
 * Row view for a single title, showing name, description, remaining time and a wear or remove
 * button. It reads the shared TitleManager.Title object it was given. It refreshes when a title
 * update event names its id, and it rewrites its own status when a take response arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using Game;

/// <summary>
/// 单独称号的脚本
/// </summary>
public class TitleChangeRow : MonoBehaviour {

    public Text titleName;
    public Text titleProperty;
    public Text titleTime;
    public Button buttonOperation;
    public Text textOperation;
    private TitleManager.Title data;
    /// <summary>
    /// Both handlers are named OnUpdateShow; the generic argument types choose which overload
    /// serves each event.
    /// </summary>
    private void OnEnable()
    {
        buttonOperation.onClick.AddListener(OnClickTitleOperation);
        SingleInstance<GameEventManager>.Instance.AddEvent<Title>(GameEventEnum.TitleSingleUpdate, OnUpdateShow);
        SingleInstance<GameEventManager>.Instance.AddEvent<bool,int>(GameEventEnum.TitleSingleTake, OnUpdateShow);
    }

    private void OnDisable()
    {
        buttonOperation.onClick.RemoveListener(OnClickTitleOperation);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<Title>(GameEventEnum.TitleSingleUpdate, OnUpdateShow);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<bool, int>(GameEventEnum.TitleSingleTake, OnUpdateShow);
    }
    public void Show(TitleManager.Title data)
    {
        this.data = data;
		gameObject.SetActive (true);
        titleName.text = Helper.GetLanguage(data.def.m_name);
        titleProperty.text = Helper.GetLanguage(data.def.m_desc);
		// Shows nothing while there is no record or the title is still Processing. Otherwise it
		// shows a prefix and either a fixed text for remainDays == -1 or the day count followed by
		// a unit text.
		titleTime.text = (data.data != null && data.data.status == AccomplishmentStatus.Processing) || data.data == null ? string.Empty : Helper.GetLanguage(50010146) + (data.data.remainDays == -1? Helper.GetLanguage(50010147): (data.data.remainDays + Helper.GetLanguage(60000455)));
        if (data.data != null && data.data.status == AccomplishmentStatus.Get)
            textOperation.text = Helper.GetLanguage(10020307);
        else
            textOperation.text = Helper.GetLanguage(10020306);
    }


    /// <summary>
    /// Sends isTake true only for a record in Achieve status; a worn (Get) title or a row with no
    /// record sends false.
    /// </summary>
    private void OnClickTitleOperation()
    {
        if(data.data!=null&&data.data.status == AccomplishmentStatus.Achieve)
        BaseManager<TitleManager>.Instance.SendTakeTileRequest(data.def.m_id, true);
        else
        BaseManager<TitleManager>.Instance.SendTakeTileRequest(data.def.m_id, false);
    }

    /// <summary>
    /// Re-shows from the stored object, which TitleManager.OnUpdateData has already updated in
    /// place for the matching id.
    /// </summary>
    private void OnUpdateShow(Title obj)
    {
        if(data!=null&&obj.modelId == data.def.m_id)
        Show(data);
    }

    /// <summary>
    /// For the title named in the response, status becomes Get when taken and Achieve when not;
    /// every other row falls back to Achieve. Afterwards at most one row is marked worn, and the
    /// shared records that GetWearTitle reads change with it.
    /// </summary>
    private void OnUpdateShow(bool take , int id)
    {
        if (data != null && data.data.modelId == id)
        {
            if (take)
            {
                textOperation.text = Helper.GetLanguage(10020307);
                data.data.status = AccomplishmentStatus.Get;
            }
            else
            {
                textOperation.text = Helper.GetLanguage(10020306);
                data.data.status = AccomplishmentStatus.Achieve;
            }
        } else if (data != null && data.data.modelId != id)
        {
            textOperation.text = Helper.GetLanguage(10020306);
            data.data.status = AccomplishmentStatus.Achieve;
        }
    }
}
