/*
 * Shows its GameObject while any operate activity of types 15 through 21 exists with activityOver
 * equal to 0, and the main character meets the level in global config entry 158. Check recomputes
 * this on enable, on level-up, on the rush-clear event and on single-activity updates. OnActivity
 * filters those updates to the listed types. Handlers are attached in Awake and removed in
 * OnDestroy, so they keep running while the button is hidden.
 */
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using ProtoMessage;
using System.Linq;
using UI;
using UnityEngine;

public class RushServerButton : MonoBehaviour
{
    /// <summary>
    /// Types scanned by Check and used as the update filter in OnActivity.
    /// </summary>
    private int[] subTypeAry = { 15, 16, 17, 18, 19, 20, 21 };

    private void Awake()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.OperateActivity_Rush_Clear, OnActivityClear);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_Rush_Clear, OnActivityClear);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
    }

    private void OnEnable()
    {
        Check();
    }

    private void OnDisable()
    {
    }

    private void OnLevel()
    {
        Check();
    }

    private void OnActivity(OperateActivity oa)
    {
 
        if (!subTypeAry.Contains(oa.smallType))
            return;

        Check();
    }


    private void OnActivityClear()
    {
        Check();
    }

    public void Check()
    {
        bool isShow = false;
 
        foreach (var type in subTypeAry)
        {
            OperateActivity oa = VipManager.Instance.GetOperateActivityByType(type);
            // The first type found with a non-null activity whose activityOver is 0 ends the
            // search; if none qualifies the level check is skipped and the button hides.
            if (oa != null && oa.activityOver == 0)
            {
                isShow = true;
                break;
            }
        }

        //这里还要看等级限制
        if (isShow)
        {
            GlobalDef gd = SingleInstance<GlobalDefManager>.instance.GetDataByID(158);
            // Unlike the level-only buttons, a missing config entry leaves isShow true here, so
            // the button shows on activity state alone.
            if (gd != null)
            {
                int levelReq = 0;
                int curLevel = MainCharacterBase.instance.mInfo.Level;
                int.TryParse(gd.m_value, out levelReq);
                isShow = curLevel >= levelReq;
            }
        }

        gameObject.SetActive(isShow);
    }
}
