/*
 * Shows or hides its own GameObject depending on whether the main character's level reaches the
 * value in global config entry 155. The check runs on enable and on every MainCharacterLevelUp
 * event.
 */
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using ProtoMessage;
using UI;
using UnityEngine;

public class ActivityWelfareButton : MonoBehaviour
{

    private void Awake()
    {
        // The listener is attached in Awake and removed in OnDestroy, so it keeps running while
        // the button is inactive and can reactivate it.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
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
        GlobalDef gd = SingleInstance<GlobalDefManager>.instance.GetDataByID(155);
        if (gd != null)
        {
            int levelReq = 0;
            int curLevel = MainCharacterBase.instance.mInfo.Level;
            // An unparsable value leaves levelReq at 0, so every level passes; a missing entry
            // leaves isShow false.
            int.TryParse(gd.m_value, out levelReq);
            isShow = curLevel >= levelReq;
        }
        gameObject.SetActive(isShow);
    }
}
