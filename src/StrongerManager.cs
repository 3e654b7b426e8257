/*
 * Groups the stronger-guide definitions by their type string, and turns each entry's function
 * string into an action: opening a UI, walking to an NPC and showing its tip panel, or requesting
 * a map transfer. datas stays empty until GetTabList runs. GetTabList fills it only once and never
 * refills it. GetTargetPower and GetEvaluate compare the main character's fight attribute with a
 * per-level target and bucket the ratio into a grade from 0 to 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using AI;
using Game;
using Util.SingleInstance;

public class StrongerManager : BaseManager<StrongerManager>
{
    public Dictionary<string, List<StrongerDef>> datas = new Dictionary<string, List<StrongerDef>>();

    public StrongerManager() { }

    /// <summary>
    /// Splits on commas and needs at least two parts with a numeric first part, so "1,1001" returns
    /// 1 with parameter "1001". Parts after the second are dropped. On failure it logs, passes the
    /// whole string back and returns -1, which no case in SetFunction matches.
    /// </summary>
    private int GetFunctionType(string function, out string parameter)
    {
        string[] str = function.Split(',');
        int type = 0;

        if (str.Length < 2 || !int.TryParse(str[0], out type))
        {
            Debug.Log("stronger.xlsx [前往按钮点击功能]字段配置错误!!!");
            parameter = function;
            return -1;
        }

        parameter = str[1];
        return type;
    }

    //type 0ui 1npc 2副本
    public void SetFunction(string function)
    {
        string value;
        int type = GetFunctionType(function, out value);
        switch (type)
        {
            case 0:
                string UiName;
                string[] arg;
                NPC.ParseUI(value, out UiName, out arg);
                if (arg != null)
                    UIFrameWork.UIManager.Instance.ShowUI(UiName, arg);
                else
                    UIFrameWork.UIManager.Instance.ShowUI(UiName);
                break;
            case 1:
                int npcID;
                // The callback passed to FindNpc selects the character by its config ID and opens
                // the tip panel only when one was found.
                if (int.TryParse(value, out npcID))
                    BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
                    {
                        SingleInstance<GameGlobalData>.instance.SelectCharacter = CharacterManager.instance.GetNPCByConfigID(npcID);
                        if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                            UIFrameWork.UIManager.Instance.ShowUI("ui_npc_tip_panel");
                    });
                break;
            case 2:
                int missionId;
                if (int.TryParse(value, out missionId))
                    SingleInstance<SceneManager>.Instance.RequestTransfertoMap(missionId);
                break;
        }
    }
    public override void Init()
    {

    }

    public override void Dispose()
    {

    }

    public override void Free()
    {

    }

    /// <summary>
    /// Raised by DispatchTab with a tab string that subscribers use directly as a key into datas.
    /// </summary>
    public event Action<string> OnMainTab;
    public void DispatchTab(string tab)
    {
        if (OnMainTab != null)
            OnMainTab(tab);
    }
    public void GetTabList()
    {
        // The grouping is built only on the first call, so definitions added to StrongerDefManager
        // later are not picked up.
        if (datas.Count == 0)
        {
            Dictionary<int, StrongerDef> all = StrongerDefManager.instance.data;
            foreach (KeyValuePair<int, StrongerDef> v in all)
            {
                if (!datas.ContainsKey(v.Value.m_type))
                    datas.Add(v.Value.m_type, new List<StrongerDef>());
                datas[v.Value.m_type].Add(v.Value);
            }
        }
    }

    public float GetTargetPower()
    {
        int level = MainCharacterBase.instance.mInfo.Level;
        Stronger_levelDef def = Stronger_levelDefManager.instance.GetDataByID(level);
        // A level with no target row yields 0.
        if (def != null)
            return def.m_power;
        return 0;
    }

    public int GetEvaluate()
    {
        // The global entry is read as at least four '|'-separated integers, checked in order as
        // upper bounds on percentage progress. With "50|80|100|120", fight 900 and target 1000
        // give progress 90, which returns grade 2. With a target of 0 the ratio is infinite or
        // NaN, every comparison fails and the grade is 4.
        string[] values = GlobalDefManager.Instance.GetDataByID(114).m_value.Split('|');
        float progress = MainCharacterBase.instance.mInfo.GetPlayerAttributeValue(ProtoMessage.AttributeType.FIGHT) / GetTargetPower() * 100f;
        if (progress <= int.Parse(values[0]))
            return 0;
        else if (progress <= int.Parse(values[1]))
            return 1;
        else if (progress <= int.Parse(values[2]))
            return 2;
        else if (progress <= int.Parse(values[3]))
            return 3;
        else
            return 4;
    }
}
