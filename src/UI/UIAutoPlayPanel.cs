/*
 * Drives the auto-hunt screen. PreShow fetches the hunt monster list, sorts it, pads it with nulls
 * to four entries and rebuilds one toggle item plus an optional 3D model per entry. Selecting a
 * toggle records that monster, and the go button starts auto training against it. While shown, the
 * panel listens for kill-count events and requests fresh data on show and every five seconds. Each
 * event redraws the five award items and the kill progress bar.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using System.Collections.Generic;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;
using Game;
using AI;
namespace UI {
public class UIAutoPlayPanel : UIBase
{
    #region 成员变量
    const int MONSTER_KILL_AWARD_MAX = 5;
    float passTimeForUpdatePanel = 0;
    List<MonsterInfo> listMonster;
    [SerializeField] UIAutoPlayItem autoPlayItemPrefab;
    [SerializeField] ScrollRect scrollRect;
    [SerializeField] HorizontalLayoutGroup layoutGroup;
    [SerializeField] Transform playerRaw;
    [SerializeField] Transform[] modelPoints;

    [SerializeField] UIAutoPlayAwardItem[] awardItemList;
    [SerializeField] Image progressMonsterKill;   // 斩妖进度条

    MonsterInfo currentMonsterInfo;
    /// <summary>
    /// Anchored position of playerRaw, captured once at load. The scroll listener adds the layout's
    /// x offset to this fixed base, so repeated scroll events do not accumulate.
    /// </summary>
    Vector2 playerRawVector2;
    #endregion

    #region 初始化
    public override void OnLoaded()
    {
        base.OnLoaded();
        playerRawVector2 = playerRaw.GetComponent<RectTransform>().anchoredPosition;
        scrollRect.onValueChanged.AddListener((Vector2 value) =>
        {
            float x = layoutGroup.GetComponent<RectTransform>().anchoredPosition.x;
            playerRaw.GetComponent<RectTransform>().anchoredPosition = new Vector2(playerRawVector2.x + x, playerRawVector2.y);
        });
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        // The handler is subscribed on every show and removed in OnHide; these two calls must stay
        // paired or handlers pile up.
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MonsterKill_Number_Changed, OnMonsterNumberChangeCallback);
        BaseManager<MonsterKillManager>.instance.RequestUpdateInfo();
        passTimeForUpdatePanel = 0;
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        listMonster = SingleInstance<MonsterDefManager>.Instance.GetMonsterAutoHuntList();
        listMonster.Sort();
        int monsterNumber = listMonster.Count;
        // Pads the list with nulls up to four entries; a list that already has four or more gets
        // no padding.
        int less = 4 - monsterNumber;  // 补足4个怪物
        for (int i = 0; i < less; i++)
        {
            listMonster.Add(null);
        }
        UpdateList();
    }

    public override void OnHide(UIBase _next_ui)
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.MonsterKill_Number_Changed, OnMonsterNumberChangeCallback);
    }
    #endregion

    // 更新怪物和奖励item
    public void UpdateList()
    {
        // 先把model之前的全部destroy掉
        foreach (var item in modelPoints)
        {
            item.gameObject.SetActive(false);
        }
        // Only active UIAutoPlayItem components are collected, because inactive ones are excluded
        // by default. Clones are activated when built, so earlier clones are found and destroyed
        // here.
        var widgets = layoutGroup.GetComponentsInChildren<UIAutoPlayItem>();
        foreach (var item in widgets)
        {
            Destroy(item.gameObject);
        }

        for (int i = 0; i < listMonster.Count; i++)
        {
            // Copied on each iteration so that the asynchronous model callback uses this entry's
            // index rather than the shared loop variable.
            int tempI = i;
            var monsterInfo = listMonster[i];
            var temp = Instantiate(autoPlayItemPrefab);
            temp.transform.SetParent(autoPlayItemPrefab.transform.parent);
            temp.transform.localScale = Vector3.one;
            temp.gameObject.SetActive(true);
            temp.UpdateUI(monsterInfo);
            temp.toggle.onValueChanged.AddListener((value) =>
            {
                if (value)
                {
                    // Padding entries are null, so choosing one sets currentMonsterInfo to null
                    // and OnClickGo then does nothing.
                    currentMonsterInfo = monsterInfo;
                }
            });

            // 更新模型
            if (monsterInfo != null)
            {
                modelPoints[tempI].gameObject.SetActive(true);
                // 先destroy之前的模型
                for (int k = 0, l = modelPoints[tempI].childCount; k < l; k++)
                {
                    Destroy(modelPoints[tempI].GetChild(k).gameObject);
                }

                var monsterDef = SingleInstance<MonsterDefManager>.instance.GetDataByID(monsterInfo.id);

                string modelname = monsterDef.m_meshName;
                ResourceManager.GetInstance().LoadGameObject(modelname, (go) =>
                {
                    GameObject temgo = GameObject.Instantiate(go);
                    if (temgo == null)
                    {
                        Debug.Log("模型名字： " + modelname + " res not have ");
                        return;
                    }
                    temgo.transform.SetParent(modelPoints[tempI]);

                    // A UI model config keyed by the monster id supplies rotation, position and
                    // scale. Without one, the model sits at the point's origin with no rotation
                    // and unit scale.
                    var offerUiModel = SingleInstance<OfferuimodelDefManager>.instance.GetDataByID(monsterInfo.id);
                    if (offerUiModel != null)
                    {
                        temgo.transform.localEulerAngles = Helper.StringToVecter3(offerUiModel.m_rotation);
                        temgo.transform.localPosition = Helper.StringToVecter3(offerUiModel.m_position);
                        temgo.transform.localScale = Vector3.one * offerUiModel.m_scale;
                    }
                    else
                    {
                        temgo.transform.localEulerAngles = Vector3.zero;
                        temgo.transform.localPosition = Vector3.zero;
                        temgo.transform.localScale = Vector3.one;
                    }

                    temgo.name = modelname;
                    foreach (Transform trans in temgo.GetComponentsInChildren<Transform>())
                    {
                        trans.gameObject.layer = 29;
                    }
                }, true);
            }
        }
    }

    /// <summary>
    /// 点击跳转到战斗面板
    /// </summary>
    public void OnClickGo()
    {
        if (currentMonsterInfo != null)
        {
            BaseManager<MainCharacterAIHelper>.instance.AutoTraining(currentMonsterInfo.id, 15);
            HideSelf();
        }
    }
    public void OnClickClose()
    {
        HideSelf();
    }

    // 监听击杀斩妖数量改变
    void OnMonsterNumberChangeCallback()
    {
        var infoList = BaseManager<MonsterKillManager>.instance.GetMonsterKillAward();

        // The award list must hold exactly five entries; any other count is logged and leaves the
        // panel unchanged.
        if (infoList.Count != MONSTER_KILL_AWARD_MAX)
        {
            Debug.Log("收到的奖励列表数量不正确");
            return;
        }

        for (int i = 0; i < MONSTER_KILL_AWARD_MAX; i++)
        {
            awardItemList[i].UpdateItem(infoList[i].award);
        }

        int currentKilled = BaseManager<MonsterKillManager>.instance.GetCurrentKilled();
        float fillAmount = 0;
        int lastNumber = 0;

        // The bar is split into five equal fifths, one per target. Each target already passed adds
        // 0.2, and the first target not yet exceeded adds the killed share of its range. Example:
        // with targets 10, 20, 30, 40, 50 and 15 kills, the first target adds 0.2 and the second
        // adds (15-10)/10*0.2 = 0.1, giving 0.3.
        for (int i = 0; i < MONSTER_KILL_AWARD_MAX; i++)
        {
            if (currentKilled <= infoList[i].targetDef.m_killMonsterNum)
            {
                // Mathf.Max keeps the divisor at least 1, so two equal consecutive targets do not
                // divide by zero.
                fillAmount += (float)(currentKilled - lastNumber) / Mathf.Max(1, infoList[i].targetDef.m_killMonsterNum - lastNumber) * (1f / 5f);
                break;
            }
            else
            {
                fillAmount += (1f / 5f);
                lastNumber = infoList[i].targetDef.m_killMonsterNum;
            }
        }
        // Kills beyond the last target add five full fifths, and the clamp keeps the fill between
        // 0 and 1.
        progressMonsterKill.fillAmount = Mathf.Clamp01(fillAmount);
    }

    void Update()
    {
        // Polls the kill manager every five seconds while the panel is active; OnShow resets the
        // timer.
        passTimeForUpdatePanel += Time.deltaTime;
        if (passTimeForUpdatePanel > 5)
        {
            passTimeForUpdatePanel = 0;
            BaseManager<MonsterKillManager>.instance.RequestUpdateInfo();
        }
    }
}
}
