/*
 * Fills one guild member row and reacts to its selection. UpdateItem writes post, level, career,
 * fight, join days, contribution and online state. It also rewires the row's Toggle so that
 * selecting another player requests that member's panel info. It compares the member against the
 * three position ids of the player's own guild entity and marks a match with a privilege sprite
 * through SetPrivilege.
 */
namespace UI{using System;using System.Collections.Generic;using UIFrameWork;using UnityEngine;using UnityEngine.AI;using UnityEngine.UI;using Util;using Game;using ProtoMessage;using Util.Resources;public class UIGuildMemberListItem:MonoBehaviour{private const float container_PosY=14f;private const float buttonHeight=36f;[HideInInspector]public long playerId;public Image imageOnline;public Image imagePrivilege;public Text textName;public Text textPost;public Text textLevel;public Text textCareer;public Text textFight;public Text textJoinTime;public Text textContribution;public Text textOnlineState;public Text textOfflineState;//工会面板
public UIGuildPanel UiGuildPanel;public bool UpdateItem(ProtoMessage.GuildMember member){playerId=member.member_id;textName.text=member.member_name;textPost.text=Util.SingleInstance.SingleInstance<StringMananger>.instance.GetGuildPostName(member.member_post);textLevel.text=member.member_level.ToString();
textCareer.text=Util.SingleInstance.SingleInstance<StringMananger>.instance.GetCareerName((ProtoMessage.Career_Type)member.member_job);textFight.text=member.member_fight.ToString();textJoinTime.text=member.goIntoDay+Helper.GetLanguage(50020005);textContribution.text=member.contribute.ToString();
// The online label and online indicator follow online_state, and the offline label takes the
// opposite value.
textOnlineState.gameObject.SetActive(member.online_state);textOfflineState.gameObject.SetActive(!member.online_state);imageOnline.gameObject.SetActive(member.online_state);
// Listeners are removed first so refilling a reused row does not stack handlers. The lambda reads
// the playerId field when clicked. Selecting your own row or deselecting any row sends nothing.
Toggle toggle=GetComponent<Toggle>();toggle.onValueChanged.RemoveAllListeners();toggle.onValueChanged.AddListener((bool value)=>{if(value&&Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID!=playerId){BaseManager<GuildInfoManager>.Instance.RequestMemberPanelInfo(playerId);}});
// The position ids are checked in order, so the first match wins. A member holding none of them
// never reaches SetPrivilege, so imagePrivilege keeps whatever state an earlier fill left.
ProtoMessage.GuildEntity guildEntity=BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity();if(playerId==guildEntity.position1_id){SetPrivilege(ProtoMessage.Person_Button_Type.PJZJ);}else if(playerId==guildEntity.position2_id){SetPrivilege(ProtoMessage.Person_Button_Type.JiangXing);}else if(playerId==guildEntity.position3_id){SetPrivilege(ProtoMessage.Person_Button_Type.JiangHun);}
return true;}
/// <summary>
/// The image is hidden first, and only the three handled types show it again, so any other type
/// leaves it hidden.
/// </summary>
public void SetPrivilege(ProtoMessage.Person_Button_Type type){string spriteName=string.Empty;imagePrivilege.gameObject.SetActive(false);
switch(type){case ProtoMessage.Person_Button_Type.PJZJ:spriteName="text_pojun";imagePrivilege.gameObject.SetActive(true);break;case ProtoMessage.Person_Button_Type.JiangXing:spriteName="text_jiangxin";imagePrivilege.gameObject.SetActive(true);break;case ProtoMessage.Person_Button_Type.JiangHun:spriteName="text_jianghun";imagePrivilege.gameObject.SetActive(true);break;}
Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteAsset(spriteName,new UISpriteDelegate((Sprite sprite)=>{imagePrivilege.sprite=sprite;}),true);}}}
