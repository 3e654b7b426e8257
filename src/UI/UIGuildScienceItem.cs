/*
 * Shows one guild science entry: current and next effect text, experience, and a donate button.
 * Awake finds the donate button by name among descendants, and UpdateItem later shows or hides it.
 * UpdateItem builds definition ids from type and level, formats each side with a language string
 * chosen by the definition's m_type, and shows max-level text on the right when no next definition
 * exists. Levelup sends an upgrade request using the inspector-set type field.
 */
namespace UI{using System;using System.Collections.Generic;using DG.Tweening;using Game;using ProtoMessage;using Vector3 = UnityEngine.Vector3;using UIFrameWork;using UnityEngine;using UnityEngine.AI;using UnityEngine.UI;using Util;using Util.Resources;public class UIGuildScienceItem:MonoBehaviour{public int type;public Text textCurLevel;public Text textNextLevel;public Text textLeft;public Text textRight;public Text textExp;/// <summary>
/// 经验条
/// </summary>
public Transform imageExpCore;public GameObject goBtnDonate;private void Awake(){goBtnDonate=UITools.RecursionSearch(transform,"ButtonDonate").gameObject;}
/// <summary>
/// Ids are 100000+10000*type+level, so type 3 at level 7 gives 130007 and next 130008. The lookup
/// uses item.type, while Levelup sends the type field.
/// </summary>
public bool UpdateItem(ProtoMessage.GuildScience item){int curId=100000+10000*item.type+item.level;int nextId=100000+10000*item.type+item.level+1;GuildscienceDef curDef=Util.SingleInstance.SingleInstance<GuildscienceDefManager>.instance.GetDataByID(curId);GuildscienceDef nextDef=Util.SingleInstance.SingleInstance<GuildscienceDefManager>.instance.GetDataByID(nextId);
// A missing current definition returns false before any widget changes.
if(curDef==null){Debug.Log("帮会科技配置错误，检查配置");return false;}string leftText=string.Empty;string rightText=string.Empty;
if(nextDef==null){Debug.Log("帮会科技已到达上限");rightText=Helper.GetLanguage(50010290);
// An m_type outside 1 to 6 leaves leftText empty, and in the other branch rightText as well.
switch(curDef.m_type){case 1:leftText=string.Format(Helper.GetLanguage(50010291),curDef.m_resist);break;case 2:leftText=string.Format(Helper.GetLanguage(50010292),curDef.m_vertigo);break;case 3:leftText=string.Format(Helper.GetLanguage(50010293),curDef.m_silence);break;case 4:leftText=string.Format(Helper.GetLanguage(50010294),curDef.m_confused);break;case 5:leftText=string.Format(Helper.GetLanguage(50010295),curDef.m_fixed);break;case 6:leftText=string.Format(Helper.GetLanguage(50010296),curDef.m_notreat.ToString());break;}}
else{switch(curDef.m_type){case 1:leftText=string.Format(Helper.GetLanguage(50010291),curDef.m_resist);rightText=string.Format(Helper.GetLanguage(50010291),nextDef.m_resist);break;case 2:leftText=string.Format(Helper.GetLanguage(50010292),curDef.m_vertigo);rightText=string.Format(Helper.GetLanguage(50010292),nextDef.m_vertigo);break;case 3:leftText=string.Format(Helper.GetLanguage(50010293),curDef.m_silence);rightText=string.Format(Helper.GetLanguage(50010293),nextDef.m_silence);break;case 4:leftText=string.Format(Helper.GetLanguage(50010294),curDef.m_confused);rightText=string.Format(Helper.GetLanguage(50010294),nextDef.m_confused);break;case 5:leftText=string.Format(Helper.GetLanguage(50010295),curDef.m_fixed);rightText=string.Format(Helper.GetLanguage(50010295),nextDef.m_fixed);break;case 6:leftText=string.Format(Helper.GetLanguage(50010296),curDef.m_notreat.ToString());rightText=string.Format(Helper.GetLanguage(50010296),nextDef.m_notreat.ToString());break;}}
// The bar scale is not clamped, so experience above m_exp stretches it past full; 120 of 100 gives
// 1.2.
textCurLevel.text=Helper.GetLanguage(50010286);textNextLevel.text=Helper.GetLanguage(50010287);textLeft.text=leftText;textRight.text=rightText;textExp.text=string.Format("{0}/{1}",item.experience,curDef.m_exp);imageExpCore.localScale=new Vector3(item.experience/(float)curDef.m_exp,1f,1f);
// The donate button shows only when the manager allows donation and the level is below 100. This
// is checked separately from whether a next definition exists.
goBtnDonate.SetActive(BaseManager<GuildInfoManager>.instance.IsScienceDonateEnable&&item.level<100);return true;}
public void Levelup(){BaseManager<GuildInfoManager>.instance.RequestScienceup(type);}}}
