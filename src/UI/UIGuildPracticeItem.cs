/*
 * Shows one guild practice track, with practiceType 1 or 2 per the field comment, in one of three
 * layouts. UpdateItem requires a configured architecture for building type 4 and then chooses a
 * layout from the level. At or above Guild_Practice_Level_Max it shows only current stats; at or
 * above the building-derived limit it shows current and next stats; otherwise it also shows
 * experience, coin cost and guild award points. ShowState activates the matching anchor, and
 * RequestPracticeLevelup opens the practice panel for this type.
 */
namespace UI{using System;using System.Collections.Generic;using DG.Tweening;using Game;using ProtoMessage;using Vector3 = UnityEngine.Vector3;using UIFrameWork;using UnityEngine;using UnityEngine.AI;using UnityEngine.UI;using Util;using Util.Resources;public class UIGuildPracticeItem:MonoBehaviour{/// <summary>
/// 1 攻击，2 防御
/// </summary>
public int practiceType;public GameObject anchorCommon;public GameObject anchorLimit;public GameObject anchorOutRange;public Text p1_textCurLevel;public Text p1_textNextLevel;public Text p1_textCurProperty;public Text p1_textNextProperty;public RectTransform p1_progressCore;public Text p1_textExp;public Text p1_coinCost;public Text p1_coinOwner;public Text p2_textCurLevel;public Text p2_textNextLevel;public Text p2_textCurProperty;public Text p2_textNextProperty;public Text p3_textCurLevel;public Text p3_textCurProperty;public bool UpdateItem(ProtoMessage.GuildPractice item){int buildingType=4;Dictionary<int,int> buildingDic=BaseManager<GuildInfoManager>.instance.GetBuildingDic();int buildingId=buildingDic[buildingType];
// The dictionary lookup above throws if building type 4 has no entry. A missing architecture
// definition only logs and returns false.
GuildarchitectureDef architectureDef=Util.SingleInstance.SingleInstance<GuildarchitectureDefManager>.Instance.GetDataByID(buildingId);if(architectureDef==null){Debug.Log("检查建筑配置");return false;}
// levelLimit is ten times GetGuildLevelByType(4). For example, 3 gives 30, so practice level 30 or
// more uses the limited layout.
BaseManager<GuildInfoManager>.instance.GetGuildList();int levelLimit=BaseManager<GuildInfoManager>.instance.GetGuildLevelByType(4)*10;
// Definition ids are practiceType*10000+level, so type 2 at level 15 looks up 20015. The max-level
// test comes first, so a level past both limits always gets layout 3.
if(item.level>=GameDefine.Guild_Practice_Level_Max){GuildpracticeDef curDef=Util.SingleInstance.SingleInstance<GuildpracticeDefManager>.instance.GetDataByID(practiceType*10000+item.level);if(curDef==null){Debug.Log("检查帮会修炼配置表");return false;}
// Percent fields are divided by 100 for display, so 250 shows 2.5. A practiceType other than 1 or
// 2 leaves both values at zero.
p3_textCurLevel.text=Helper.GetLanguage(50010286)+"："+item.level;float curPercent=0f;int curValue=0;if(practiceType==1){curPercent=curDef.m_hurtPercent/100f;curValue=curDef.m_hurtValue;}else if(practiceType==2){curPercent=curDef.m_defencePercent/100f;curValue=curDef.m_defenceValue;}
// Type 2 picks its own label ids, and every other type uses the type-1 labels.
int percentLabel=practiceType==2?10010449:10010448;int valueLabel=practiceType==2?10010427:10010426;
p3_textCurProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(percentLabel),curPercent.ToString(),Helper.GetLanguage(valueLabel),curValue.ToString());ShowState(3);}
else if(item.level>=levelLimit){GuildpracticeDef curDef=Util.SingleInstance.SingleInstance<GuildpracticeDefManager>.instance.GetDataByID(practiceType*10000+item.level);GuildpracticeDef nextDef=Util.SingleInstance.SingleInstance<GuildpracticeDefManager>.instance.GetDataByID(practiceType*10000+item.level+1);if(curDef==null||nextDef==null){Debug.Log("检查帮会修炼配置表");return false;}
// Layout 2 needs both the current and the level+1 definitions. Either one missing returns false
// before anything is written.
p2_textCurLevel.text=Helper.GetLanguage(50010286)+"："+item.level;p2_textNextLevel.text=Helper.GetLanguage(50010287)+"："+(item.level+1);
if(practiceType==1){p2_textCurProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010448),(curDef.m_hurtPercent/100f).ToString(),Helper.GetLanguage(10010426),curDef.m_hurtValue.ToString());p2_textNextProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010448),(nextDef.m_hurtPercent/100f).ToString(),Helper.GetLanguage(10010426),nextDef.m_hurtValue.ToString());}
else if(practiceType==2){p2_textCurProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010449),(curDef.m_defencePercent/100f).ToString(),Helper.GetLanguage(10010427),curDef.m_defenceValue.ToString());p2_textNextProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010449),(nextDef.m_defencePercent/100f).ToString(),Helper.GetLanguage(10010427),nextDef.m_defenceValue.ToString());}
// Layout 2 writes no experience, progress or coin fields.
ShowState(2);}
else{GuildpracticeDef curDef=Util.SingleInstance.SingleInstance<GuildpracticeDefManager>.instance.GetDataByID(practiceType*10000+item.level);GuildpracticeDef nextDef=Util.SingleInstance.SingleInstance<GuildpracticeDefManager>.instance.GetDataByID(practiceType*10000+item.level+1);if(curDef==null||nextDef==null){Debug.Log("检查帮会修炼配置表");return false;}
// Like layout 2, layout 1 requires the level+1 definition to exist.
p1_textCurLevel.text=Helper.GetLanguage(50010286)+"："+item.level;p1_textNextLevel.text=Helper.GetLanguage(50010287)+"："+(item.level+1);
if(practiceType==1){p1_textCurProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010448),(curDef.m_hurtPercent/100f).ToString(),Helper.GetLanguage(10010426),curDef.m_hurtValue.ToString());p1_textNextProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010448),(nextDef.m_hurtPercent/100f).ToString(),Helper.GetLanguage(10010426),nextDef.m_hurtValue.ToString());}
else if(practiceType==2){p1_textCurProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010449),(curDef.m_defencePercent/100f).ToString(),Helper.GetLanguage(10010427),curDef.m_defenceValue.ToString());p1_textNextProperty.text=string.Format("{0}+{1}% {2}+{3}",Helper.GetLanguage(10010449),(nextDef.m_defencePercent/100f).ToString(),Helper.GetLanguage(10010427),nextDef.m_defenceValue.ToString());}
// The bar's x scale is experience over m_exp_need, clamped to 0..1; 150 of 200 gives 0.75, and 250
// gives 1. The cost text uses the second comma-separated field of m_coin_cost, so that string
// needs at least two fields or this throws.
p1_progressCore.localScale=new Vector3(Mathf.Clamp01(item.experience/(float)curDef.m_exp_need),1f,1f);p1_coinCost.text=Helper.GetLanguage(50010288)+curDef.m_coin_cost.Split(new char[]{','})[1];p1_coinOwner.text=Helper.GetLanguage(50010289)+BaseManager<GuildInfoManager>.instance.GetGuildAwardPoint();
// The text is not clamped, so it can read above the requirement, for example "250/200".
p1_textExp.text=string.Format("{0}/{1}",item.experience.ToString(),curDef.m_exp_need.ToString());ShowState(1);}
return true;}
/// <summary>
/// A status other than 1, 2 or 3 changes no anchor.
/// </summary>
private void ShowState(int status){if(status==1){anchorCommon.SetActive(true);anchorLimit.SetActive(false);anchorOutRange.SetActive(false);}if(status==2){anchorCommon.SetActive(false);anchorLimit.SetActive(true);anchorOutRange.SetActive(false);}if(status==3){anchorCommon.SetActive(false);anchorLimit.SetActive(false);anchorOutRange.SetActive(true);}}
/// <summary>
/// Passes only practiceType to the panel; no level-up request is sent from here.
/// </summary>
public void RequestPracticeLevelup(){UIManager.Instance.ShowUI("ui_guild_practice_panel",new object[]{practiceType});}}}
