/*
 * Fills one guild auction deal row from a GuildAuctionHouseDeal. UpdateItem looks up the goods
 * definition by goodsId, then loads the icon and quality frame sprites asynchronously and writes
 * the name, count, buyer name, price and binding mark. When the definition is missing it returns
 * false before touching any widget, so the caller can discard the row.
 */
namespace UI{using System;using System.Collections.Generic;using UIFrameWork;using UnityEngine;using UnityEngine.AI;using UnityEngine.UI;using Game;using Util.Resources;using Util;using ProtoMessage;using DG.Tweening;public class UIGuildAuctionRecordItem:MonoBehaviour{public Image imageIcon;/// <summary>
/// 显示品质（外圈底图）
/// </summary>
public Image imageQuality;public Text textName;/// <summary>
/// 拍品数量
/// </summary>
public Text textNumber;//标签
public Image imageBinding;public Text textPlayerName;/// <summary>
/// 成交价
/// </summary>
public Text textDealPrice;public bool UpdateItem(ProtoMessage.GuildAuctionHouseDeal item){GoodsDef goodsDef=Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(item.goodsId);if(goodsDef==null){return false;}
Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteAsset(goodsDef.m_icon,new UISpriteDelegate((Sprite sprite)=>{imageIcon.sprite=sprite;}),true);
Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality),new UISpriteDelegate((Sprite sprite)=>{imageQuality.sprite=sprite;}),true);
// A count of 1 or less leaves the number label blank, so single items show no count; a count of 5
// shows "5".
textName.text=goodsDef.m_name;if(item.number<=1){textNumber.text=string.Empty;}else{textNumber.text=item.number.ToString();}
textPlayerName.text=item.playerName;textDealPrice.text=item.price.ToString();imageBinding.enabled=item.bind;return true;}}}
