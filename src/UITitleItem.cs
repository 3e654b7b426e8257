/*
 * List cell for one title in the right-hand list, showing its name in its table colour with lock
 * and worn markers. Selecting it reports the title to TitleManager and clears its red point;
 * deselecting reports null. It redraws when a title update event names its id.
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
public class UITitleItem : MonoBehaviour
{
    private TitleManager.Title data;//内部靠tag记录数据优化
    private GameObject _lock;
    private GameObject equip;
    public GameObject red;

    private void Awake()
    {
        red = UITools.RecursionSearch(transform, "Red").gameObject;
        _lock = UITools.RecursionSearch(transform, "Lock").gameObject;
        equip = UITools.RecursionSearch(transform, "Equip").gameObject;
    }
    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<ProtoMessage.Title>(GameEventEnum.TitleSingleUpdate, UpdateShow);
    }

    private void OnDisable()
    {
        // Turns the toggle off whenever the cell is hidden, so a reused cell does not come back
        // already selected.
        GetComponent<Toggle>().isOn = false;
        SingleInstance<GameEventManager>.Instance.RemoveEvent<ProtoMessage.Title>(GameEventEnum.TitleSingleUpdate, UpdateShow);
    }

    /// <summary>
    /// Redraws from the stored Title, whose record TitleManager has already replaced in place.
    /// </summary>
    private void UpdateShow(ProtoMessage.Title obj)
    {
        if (obj.modelId == data.def.m_id)
            Show(data);
    }

    void Start()
    {
        UIEventListener.ToggleListener(gameObject, OnClickTab);
    }

    /// <summary>
    /// Selection clears the red point tracked for this title id before announcing the title.
    /// </summary>
    public void OnClickTab(GameObject arg1, bool isOn)
    {
        if (isOn)
        {
            BaseManager<RedPointsDataManager>.Instance.Click(0, data.def.m_id, TrackPointType.TitleName);
            BaseManager<TitleManager>.Instance.DispatchItem(data);
        }
        else
        {
            BaseManager<TitleManager>.Instance.DispatchItem(null);
        }
    }
    public void Show(TitleManager.Title data)
    {
        this.data = data;
        gameObject.SetActive(true);
        Text header = transform.Find("Name").GetComponent<Text>();
        header.text = Helper.GetLanguage(data.def.m_name);
        header.color = UITools.ColorParse(data.def.m_color_rgb);
        // Locked while there is no record or the title is still Processing; the worn marker shows
        // only for status Get.
        _lock.SetActive(data.data==null||data.data.status == AccomplishmentStatus.Processing);
        equip.SetActive(data.data != null && data.data.status == AccomplishmentStatus.Get);

    }
}
