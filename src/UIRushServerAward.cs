/*
 * Award panel holding a next-time text, a close button and a row reference. None of its methods
 * touch those fields, so showing it changes no displayed content.
 */
using Game;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using ProtoMessage;

public class UIRushServerAward : UIBase
{
    [SerializeField] private Text mNextTime;
    // 关闭
    [SerializeField] private Button mBtnClose;
    [SerializeField] private RushServerAwardRow mChunk;
    public void InitUI()
    {
        mBtnClose.onClick.AddListener(() =>
        {
        });
    }

    public override void OnLoaded()
    {
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        
    }
}
