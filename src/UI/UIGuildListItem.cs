/*
 * Displays one guild in the guild browser and sends join requests for it. UpdateItem stores the
 * guild id and fills the name, level, member count and badge. RequestJoin sends a one-element id
 * list with the given type to GuildInfoManager, moves the row to the end of its parent, and marks
 * it as requested only when type is 1.
 */
namespace UI{using DG.Tweening;using Game;using ProtoMessage;using System;using System.Collections.Generic;using UIFrameWork;using UnityEngine;using UnityEngine.AI;using UnityEngine.UI;using UnityEngine.EventSystems;using Util;using Util.Resources;public class UIGuildListItem:MonoBehaviour{[HideInInspector]public long guildId;public Image iconGuild;public Text textGuildName;public Text textGuildLevel;public Text textMemberNumber;public Image iconVip;public GameObject imageHasRequested;[HideInInspector]public bool isReqJoin;public bool UpdateItem(ProtoMessage.GuildEntity entity){guildId=entity.guildEntutyId;textGuildName.text=entity.guildName;textGuildLevel.text=entity.guildLevel+Helper.GetLanguage(50020002);
// Shown as current members over the member cap, for example "18/30".
textMemberNumber.text=string.Format("{0}/{1}",entity.guildPerson.ToString(),entity.guildPersonNumUp.ToString());
Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteAsset(entity.guildIcon,new UISpriteDelegate((Sprite sprite)=>{iconGuild.sprite=sprite;}),true);
// The VIP icon is only ever hidden here and never re-enabled, so a reused row keeps it hidden.
if(entity.guildBadgeVipLevel<=0){iconVip.enabled=false;}return true;}
public void RequestJoin(int type){List<long> guildIds=new List<long>();guildIds.Add(guildId);BaseManager<GuildInfoManager>.instance.RequestJoinGuild(guildIds,type);transform.SetAsLastSibling();if(type==1){UpdateJoinUI();}}
public void UpdateJoinUI(){imageHasRequested.SetActive(true);isReqJoin=true;}
/// <summary>
/// Undoes UpdateJoinUI, clearing both the marker and the isReqJoin flag.
/// </summary>
public void ResetJoinUI(){imageHasRequested.SetActive(false);isReqJoin=false;}}}
