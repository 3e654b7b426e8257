/*
 * Rebuilds the boss reward icons from a semicolon-separated string. All previous icons are
 * destroyed first, then one icon is added for each entry whose career matches the main
 * character's. Any exception is caught and only its stack trace logged, so icons built before the
 * failing entry stay in place.
 */
namespace UI{using System;using System.Collections.Generic;using Game;using UIFrameWork;using UnityEngine;public class UIGuildBossAwardList:MonoBehaviour{public UIItemIconCommon itemPrefab;private List<UIItemIconCommon>uiItemList=new List<UIItemIconCommon>();public void UpdateContents(string awardList){foreach(UIItemIconCommon oldItem in uiItemList){Destroy(oldItem.gameObject);}uiItemList.Clear();
try{string[] awards=awardList.Split(new char[]{';'});int career=(int)Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
// Each entry must hold at least four comma-separated integers in the order career, item id, count,
// extra, for example "1,2001,3,0". Fewer fields or a non-integer throws and ends the whole loop.
foreach(string award in awards){string[] fields=award.Split(new char[]{','});int awardCareer=int.Parse(fields[0]);int itemId=int.Parse(fields[1]);int count=int.Parse(fields[2]);int extra=int.Parse(fields[3]);
// An icon whose UpdateItem fails is destroyed at once and never added to uiItemList.
if(career==awardCareer){UIItemIconCommon uiItem=Instantiate<UIItemIconCommon>(itemPrefab);if(uiItem.UpdateItem(itemId,count,extra)){uiItem.transform.SetParent(transform);uiItem.transform.localScale=Vector3.one;uiItem.gameObject.SetActive(true);uiItemList.Add(uiItem);}else{Destroy(uiItem.gameObject);}}}}
catch(Exception ex){Debug.Log(ex.StackTrace);}}}}
