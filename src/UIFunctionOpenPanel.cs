/*
 * Shows every function-open message as a preview cell in a scroll view, ordered by unlock level,
 * with the chosen function highlighted and scrolled to the centre. It opens with a
 * Function_openDef as its first argument. While enabled, it rebuilds the list whenever a function
 * is opened or claimed, taking the selection from FunctionOpening. After building, it waits frames
 * before centring and then raises the guide event.
 */
using System.Collections;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

public class UIFunctionOpenPanel : UIBase
{


    private GameObject close;
    private ScrollRect _scrollRect;

    /// <summary>
    /// game objec awake use
    /// </summary>
    public override void OnLoaded()
    {
        base.OnLoaded();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        _scrollRect = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        UIEventListener.Get(close).OnClick = OnClickClose;
    }

    private void OnEnable()
    {
        GameEventManager.Instance.AddEvent<FunctionOpenGetResponse>(GameEventEnum.FunctionOpen_Get, FunctionOpen_Get);
        GameEventManager.Instance.AddEvent<FunctionOpenResponse>(GameEventEnum.FunctionOpen_Success, FunctionOpen_Success);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<FunctionOpenGetResponse>(GameEventEnum.FunctionOpen_Get, FunctionOpen_Get);
        GameEventManager.Instance.RemoveEvent<FunctionOpenResponse>(GameEventEnum.FunctionOpen_Success, FunctionOpen_Success);
    }

    void FunctionOpen_Get(FunctionOpenGetResponse msg)
    {
        Function_openDef having = FunctionOpening.Instance.GetSelectShowDef();
        InitializePreview(having);
    }
    void FunctionOpen_Success(FunctionOpenResponse msg)
    {
        Function_openDef having = FunctionOpening.Instance.GetSelectShowDef();
        InitializePreview(having);
    }


    private void OnClickClose(GameObject obj)
    {
        UIManager.Instance.HideUI(this);
    }
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // Without an argument the panel hides itself instead of showing.
        if(_args == null || _args.Length == 0)
        {
            HideSelf();
            return;
        }
        base.PreShow(_pre_ui, _args);


        Function_openDef having = _args[0] as Function_openDef;
        InitializePreview(having);
    }

    void InitializePreview(Function_openDef selectDef)
    {
        List<FunctionOpen> messages = FunctionOpening.ListMessages;
        // Sorts the shared FunctionOpening list in place. Entries without a definition compare
        // equal to everything, and List.Sort is not stable, so entries with equal levels may
        // change order between rebuilds.
        messages.Sort((ProtoMessage.FunctionOpen a1, ProtoMessage.FunctionOpen a2) =>
        {

            Function_openDef def1 = Function_openDefManager.Instance.GetDataByID(a1.modelId);
            Function_openDef def2 = Function_openDefManager.Instance.GetDataByID(a2.modelId);
            if(def1 == null || def2 ==null)
            {
                return 0;
            }
            return def1.m_unLockLevel.CompareTo(def2.m_unLockLevel);
        });
        // Stays 0 when no message matches the selection, so the first cell is centred.
        int index = 0;
        for (int i=0;i<messages.Count;i++)
        {
            FuntionPreview_Item item = UITools.InstantiateChild(i, _scrollRect.content.transform).GetComponent<FuntionPreview_Item>();

            item.name = "Item" + messages[i].modelId;
            item.Show(messages[i],selectDef.m_id == messages[i].modelId);

            if(selectDef.m_id == messages[i].modelId)
            {
                index = i;
            }
        }
        UITools.SetScrollViewArea(_scrollRect, -1);
        StartCoroutine(OnCenter(index));
    }

    IEnumerator OnCenter(int index)
    {
        // Waiting until the end of the frame gives the layout one frame to place the cells before
        // centring.
        yield return new WaitForEndOfFrame();
        UITools.OnCenterChild(_scrollRect, index);
        yield return new WaitForEndOfFrame();
        // Raised one frame later, after the scroll position has been set.
        GameEventManager.Instance.OnEvent(GameEventEnum.GuideEvent);
    }
}
