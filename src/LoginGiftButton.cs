/*
 * Shows its GameObject only when the main character meets the level in global config entry 156 and
 * the operate activity of type 8 has at least one entry with status 1 or 2. It re-evaluates on
 * enable, on level-up, on a full activity-list refresh and on single-activity updates. OnActivity
 * filters those updates to type 8 before rechecking. Handlers live from Awake to OnDestroy, so
 * they keep firing while the object is hidden.
 */
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using ProtoMessage;
using UI;
using UnityEngine;

public class LoginGiftButton : MonoBehaviour
{

    private void Awake()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
        SingleInstance<GameEventManager>.Instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.OperateActivity_List, OnLevel);
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OperateActivity_List, OnLevel);
    }

    private void OnActivity(OperateActivity oa)
    {
        // Updates for any other activity type cannot change the result, so they are ignored.
        if (oa.smallType != 8)
            return;

        OnLevel();
    }

    private void OnEnable()
    {
        OnLevel();
    }

    private void OnDisable()
    {
    }

    public void OnLevel()
    {
        bool isShow = false;
        GlobalDef gd = SingleInstance<GlobalDefManager>.instance.GetDataByID(156);
        if (gd != null)
        {
            int levelReq = 0;
            int curLevel = MainCharacterBase.instance.mInfo.Level;
            int.TryParse(gd.m_value, out levelReq);
            isShow = curLevel >= levelReq;
        }

        bool isSignShow = false;
        OperateActivity oa = VipManager.Instance.GetOperateActivityByType(8);
        // Example: statuses [0, 2, 3] set isSignShow at the second entry; [0, 3] leave it false. A
        // null activity or an empty list also leaves it false.
        if (oa != null && oa.activityList.Count > 0)
        {
            foreach (var activity in oa.activityList)
            {
                if (activity.status == 1 || activity.status == 2)
                {
                    isSignShow = true;
                    break;
                }
            }
        }

        // Both conditions must hold; a missing config entry hides the button even when a matching
        // entry exists.
        gameObject.SetActive(isShow && isSignShow);
    }
}
