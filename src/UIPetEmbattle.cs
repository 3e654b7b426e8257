/*
 * Pet lineup screen for a map instance. OnLoaded finds the scroll views and buttons and adds the
 * item components to the first row of each list. OnShow takes a MapinstanceDef and copies its id
 * and pet count into the PetEmbattleData singleton. It then draws four lineup slots and the list
 * of available pets. While the screen is enabled, ChangeObserver redraws both lists; disabling it
 * unsubscribes and disposes the shared data, and Entry asks PetEmbattleData to send the chosen
 * lineup.
 */
using System;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;


/// <summary>
/// 宠物阵容搭配
/// </summary>
public class UIPetEmbattle : UIFrameWork.UIBase
{
    ScrollRect outShow;
    ScrollRect prepare;
    GameObject close;
    GameObject entry;
    GameObject buy;

    /// <summary>
    /// Set by OnShow. OnChanged reads its m_petCount, so it needs an OnShow with arguments first.
    /// </summary>
    MapinstanceDef def;

    public override void OnLoaded()
    {
        this.outShow = UITools.RecursionSearch(base.transform, "OutShow").GetComponent<ScrollRect>();
        this.prepare = UITools.RecursionSearch(base.transform, "Prepare").GetComponent<ScrollRect>();
        this.close = UITools.RecursionSearch(base.transform, "Close").gameObject;
        this.entry = UITools.RecursionSearch(base.transform, "Entry").gameObject;
        this.buy = UITools.RecursionSearch(base.transform, "Buy").gameObject;
        // Only child 0 of each content gets the item component. Later rows are taken by index with
        // UITools.InstantiateChild and read with GetComponent.
        outShow.content.GetChild(0).gameObject.AddComponent<OutShowItem>();
        prepare.content.GetChild(0).gameObject.AddComponent<PrepareItem>();

        UIEventListener.Get(close).OnClick = g => { HideSelf(); };
        UIEventListener.Get(entry).OnClick = OnClickEntry;
    }

    void OnClickEntry(GameObject obj)
    {
        PetEmbattleData.Instance.SendEntryPetList();
    }

    void OnEnable()
    {
        // The available pet list is filled from petMgr only when it is empty, so a non-empty list
        // is left as it is.
        if (PetEmbattleData.Instance.prepare.Count == 0)
        {
            var list = GameCenter.petMgr.GetPetList();
            foreach (var item in list)
            {
                PetEmbattleData.Instance.prepare.Add(item);
            }
        }
        PetEmbattleData.ChangeObserver += this.OnChanged;
    }

    void OnDisable()
    {
        PetEmbattleData.ChangeObserver -= this.OnChanged;
        // The shared data is disposed on every disable, after this screen has stopped listening
        // for changes.
        PetEmbattleData.Instance.Dispose();
    }

    void OnChanged()
    {
        this.UpdateOutShow(def.m_petCount);
        this.UpdatePrepare();
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        // Called with no arguments, it logs and returns without drawing and leaves def as it was.
        if(_args.Length <= 0)
        {
            Debug.Log("没有找到 MapinstanceDef 配置数据");
            return;
        }
        def = _args[0] as MapinstanceDef;

        PetEmbattleData.Instance.mapInstanceID = def.m_id;

        PetEmbattleData.Instance.MaxCount = def.m_petCount;

        this.UpdateOutShow(def.m_petCount);
        this.UpdatePrepare();
    }

    private void UpdatePrepare()
    {
        var list = PetEmbattleData.Instance.prepare;
        int index = 0;
        foreach (var item in list)
        {
            Transform trans = UITools.InstantiateChild(index, this.prepare.content);
            trans.gameObject.SetActive(true);
            trans.GetComponent<PrepareItem>().Show(item);

            index++;
        }

        // Rows past the number of available pets are hidden; c caches the child count for the
        // loop.
        for (int i = index, c = this.prepare.content.childCount; i < c; i++)
        {
            this.prepare.content.GetChild(i).gameObject.SetActive(false);
        }

        UITools.SetScrollViewArea(this.prepare, index);
        // Horizontal scrolling is on only when there are more than 4 pets, for example 5.
        this.prepare.horizontal =  index > 4;
        this.prepare.content.GetComponent<GridLayoutGroup>().enabled = false;
        this.prepare.content.GetComponent<GridLayoutGroup>().enabled = true;
    }

    private void UpdateOutShow(int useCount)
    {
        // There are always four slots. Below useCount, a slot shows a pet if one is placed there
        // and is empty otherwise; from useCount on, slots are locked. For example, useCount 2 with
        // one pet gives Normal, Empty, Lock, Lock.
        for (int i = 0; i < 4; i++)
        {
            var item = UITools.InstantiateChild(i, this.outShow.content).GetComponent<OutShowItem>();
            UITools.AddChild(item.gameObject, this.outShow.content);
            //清楚之前的数据 show之前要先 setActive(true)
            item.gameObject.SetActive(true);
            if (i < useCount)
            {
                if (i < PetEmbattleData.Instance.outShow.Count)
                {
                    item.Show(OutShowItem.Type.Normal, PetEmbattleData.Instance.outShow[i]);
                }
                else
                {
                    item.Show(OutShowItem.Type.Empty, null);
                }
            }
            else
            {
                item.Show(OutShowItem.Type.Lock, null);
            }
        }
        // The area is sized for the four fixed slots, and scrolling is turned off because they all
        // fit.
        UITools.SetScrollViewArea(this.outShow, 4);
        this.outShow.horizontal = false;
        this.outShow.content.GetComponent<GridLayoutGroup>().enabled = false;
        this.outShow.content.GetComponent<GridLayoutGroup>().enabled = true;
    }
}
