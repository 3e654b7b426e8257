/*
 * Lists the titles the player owns and shows the name of the worn one, using TitleManager data. A
 * title list request is sent on load and again before each show, and the TitleList event that
 * follows rebuilds both the name and the rows. Single-title events change only the name text.
 * Handlers are added in PreShow and removed in OnHide, so each add has a matching removal across
 * repeated openings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using Game;
using Vector3 = UnityEngine.Vector3;

public class UITitleExchangePanel : UIBase
{
    /// <summary>
    /// Template row kept hidden; clones are made from it and placed under its parent.
    /// </summary>
    public GameObject row;
    public Text title;
    public Button btnX;
    public RectTransform content;

    /// <summary>
    /// Pool of row clones reused across refreshes, indexed by position in the owned list.
    /// </summary>
    List<GameObject> rowList = new List<GameObject>();

    public override void OnLoaded()
    {
        base.OnLoaded();

        Util.BaseManager<TitleManager>.Instance.SendTitleListRequest();

        btnX.onClick.AddListener(() =>
        {
            UIManager.Instance.HideUI(this);
        });

        // The template itself is hidden so it never shows as a row.
        row.SetActive(false);
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        Util.BaseManager<TitleManager>.Instance.SendTitleListRequest();

        GameEventManager.Instance.AddEvent<Title>(GameEventEnum.TitleSingleUpdate, OnUpdateShow);
        GameEventManager.Instance.AddEvent<bool,int>(GameEventEnum.TitleSingleTake, OnUpdateShow);
        GameEventManager.Instance.AddEvent(GameEventEnum.TitleList, OnUpdateList);
    }

    public void RefreshTitle()
    {
        // With no worn title, a fixed localized placeholder is shown.
        TitleManager.Title titleInfo = BaseManager<TitleManager>.instance.GetWearTitle();
        if( titleInfo != null )
            title.text = titleInfo.def.m_name.GetLanguage(); 
        else
            title.text = 60000082.GetLanguage();
    }

    public void RefreshContent()
    {
        List<TitleManager.Title> hasList = BaseManager<TitleManager>.instance.GetHasTitleList();
        float height = 0;
        int i = 0;
        // Rows are reused by index, and new clones are made only past the end of the pool.
        foreach(TitleManager.Title title in hasList)
        {
            GameObject obj = null;
            if(i>=rowList.Count)
            {
                obj = GameObject.Instantiate(row);
                rowList.Add(obj);
            }
            else
            {
                obj = rowList[i];
            }
            TitleChangeRow comp = obj.GetComponent<TitleChangeRow>();
            comp.Show(title);
            comp.transform.SetParent(row.transform.parent, false);
            obj.SetActive(true);
            RectTransform rt = comp.GetComponent<RectTransform>();
            rt.localScale = Vector3.one;
            // The first row's height is counted twice, so three 60-unit rows give a content height
            // of 240.
            if (i == 0)
            {
                height += rt.sizeDelta.y;
            }
            height += rt.sizeDelta.y;
            i++;
        }

        // Only the content height changes; its width is kept.
        content.sizeDelta = new Vector2(content.sizeDelta.x, height);
    }

    public override void OnHide(UIBase _next_ui)
    {
        base.OnHide(_next_ui);
        GameEventManager.Instance.RemoveEvent<Title>(GameEventEnum.TitleSingleUpdate, OnUpdateShow);
        GameEventManager.Instance.RemoveEvent<bool,int>(GameEventEnum.TitleSingleTake, OnUpdateShow);
        GameEventManager.Instance.RemoveEvent(GameEventEnum.TitleList, OnUpdateList);
    }

    void OnUpdateShow(Title ti)
    {
        // Status value 3 shows that title's name from its achievement definition; any other status
        // shows the placeholder.
        if((int)ti.status == 3)
        {
            AchievetitleDef def = AchievetitleDefManager.Instance.GetDataByID(ti.modelId);
            title.text = def.m_name.GetLanguage();
        }
        else
        {
            title.text = 60000082.GetLanguage();
        }
    }

    /// <summary>
    /// Overload for take events: true shows the name of title id, false shows the placeholder.
    /// </summary>
    void OnUpdateShow(bool take, int id )
    {
        if(take)
        {
            TitleManager.Title ti = BaseManager<TitleManager>.instance.GetTitle(id);
            title.text = ti.def.m_name.GetLanguage();
        }
        else
        {
            title.text = 60000082.GetLanguage();
        }
    }

    void OnUpdateList()
    {
        RefreshTitle();
        RefreshContent();
    }
}
