/*
 * Shows or hides its own GameObject depending on whether the main character's level reaches the
 * value in global config entry 157. The check runs each time the object is enabled and on every
 * MainCharacterLevelUp event.
 */
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using ProtoMessage;
using UI;
using UnityEngine;

public class ActivityButton : MonoBehaviour
{

    private void Awake()
    {
        // Subscribing in Awake rather than OnEnable keeps the handler alive while the object is
        // hidden, so a later level-up can show it again.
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
        GlobalDef gd = SingleInstance<GlobalDefManager>.instance.GetDataByID(157);
        if (gd != null)
        {
            int levelReq = 0;
            int curLevel = MainCharacterBase.instance.mInfo.Level;
            // If m_value fails to parse, levelReq stays 0 and any level passes; a missing config
            // entry hides the button.
            int.TryParse(gd.m_value, out levelReq);
            isShow = curLevel >= levelReq;
        }
        gameObject.SetActive(isShow);
    }
}
