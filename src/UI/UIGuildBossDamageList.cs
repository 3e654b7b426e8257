/*
 * Shows the guild boss damage ranking. Enabling the object requests damage data with argument 0.
 * UpdateContents, which reads the manager's localGuildDamageList, then replaces every row with one
 * row per entry, destroying rows whose UpdateItem fails, and resizes the panel.
 */
namespace UI{using System;using System.Collections.Generic;using Game;using UIFrameWork;using UnityEngine;using UnityEngine.UI;using Util;public class UIGuildBossDamageList:MonoBehaviour{public UIGuildBossDamageListItem itemPrefab;private List<UIGuildBossDamageListItem>uiGuildBossDamageList=new List<UIGuildBossDamageListItem>();private void OnEnable(){BaseManager<GuildBossInfoManager>.instance.RequestGuildBossDamage(0);}
public void UpdateContents(){List<GuildBossDamageItem> damageList=BaseManager<GuildBossInfoManager>.Instance.localGuildDamageList;foreach(UIGuildBossDamageListItem oldItem in uiGuildBossDamageList){Destroy(oldItem.gameObject);}uiGuildBossDamageList.Clear();
foreach(GuildBossDamageItem damageItem in damageList){UIGuildBossDamageListItem uiItem=Instantiate<UIGuildBossDamageListItem>(itemPrefab);if(uiItem.UpdateItem(damageItem)){uiItem.transform.SetParent(transform);uiItem.transform.localScale=Vector3.one;uiItem.gameObject.SetActive(true);uiGuildBossDamageList.Add(uiItem);}else{Destroy(uiItem.gameObject);}}
// Height is the grid cell height times the entry count plus three extra cells. For example,
// 40-unit cells and 5 entries give 40*(5+3) = 320. The width is kept.
RectTransform rectTransform=transform.GetComponent<RectTransform>();GridLayoutGroup grid=GetComponent<GridLayoutGroup>();float height=grid.cellSize.y*(damageList.Count+3);rectTransform.sizeDelta=new Vector2(rectTransform.sizeDelta.x,height);}}}
