/*
 * Shows one pending guild join request and lets the viewer act on it. UpdateItem stores the
 * applicant id, hides the VIP mark, writes name, level and a prefixed fight value, and loads the
 * career icon and head sprites. AuditAccept and AuditRefuse send the decision for that id and hide
 * the row at once, without waiting for a reply.
 */
namespace UI{using System;using System.Collections.Generic;using UIFrameWork;using UnityEngine;using UnityEngine.AI;using UnityEngine.UI;using DG.Tweening;using Game;using Util.Resources;using ProtoMessage;using Util;public class UIGuildMemberRequestListItem:MonoBehaviour{[HideInInspector]public long playerId;/// <summary>
/// VIP标识
/// </summary>
public Image imageVIP;public Text textName;public Text textFight;public Text textLevel;/// <summary>
/// 职业
/// </summary>
public Image imageCareer;/// <summary>
/// 玩家头像
/// </summary>
public Image imageHead;public bool UpdateItem(ProtoMessage.GuildMember member){playerId=member.member_id;imageVIP.enabled=false;textName.text=member.member_name;textLevel.text=member.member_level.ToString();textFight.text=Helper.GetLanguage(60000045)+member.member_fight.ToString();
Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)member.member_job),new UISpriteDelegate((Sprite sprite)=>{imageCareer.sprite=sprite;}),true);
// The head sprite depends on both career and sex, while the career icon above uses career alone.
Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)member.member_job,(ProtoMessage.Sex_Type)member.sex),new UISpriteDelegate((Sprite sprite)=>{imageHead.sprite=sprite;}),true);
return true;}
/// <summary>
/// The row is only deactivated, not destroyed, so a list rebuild must clear it.
/// </summary>
public void AuditAccept(){BaseManager<GuildInfoManager>.Instance.RequestAuditMemberJoin(playerId,true);gameObject.SetActive(false);}
public void AuditRefuse(){BaseManager<GuildInfoManager>.Instance.RequestAuditMemberJoin(playerId,false);gameObject.SetActive(false);}
/// <summary>
/// Opens the interactive panel with the stored player id and the Scene filter as its arguments.
/// </summary>
public void PlayerInteractive(){UIManager.Instance.ShowUI("ui_interactive_panel",new object[]{playerId,GameDefine.INTERACTIVE_FILTER.Scene});}}}
