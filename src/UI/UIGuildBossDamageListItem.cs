/*
 * Fills one damage row, with the inspector-set type choosing the layout. Type 0 shows a rank
 * sprite for ranks 3 or lower and rank text otherwise, type 1 shows damage with a percent sign,
 * and type 2 shows raw damage. Any other type sets only targetPlayerId. UpdateItem always returns
 * true.
 */
namespace UI{using System;using System.Collections.Generic;using Game;using UIFrameWork;using UnityEngine;using UnityEngine.UI;using Util.Resources;public class UIGuildBossDamageListItem:MonoBehaviour{public int type;public Image imageRank;public Text textRank;public Text textName;public Text textDamage;[HideInInspector]public long targetPlayerId;public bool UpdateItem(GuildBossDamageItem item){targetPlayerId=item.playerId;
switch(type){case 0:if(item.rank<=3){imageRank.enabled=true;textRank.enabled=false;Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetRankIcon(item.rank),new UISpriteDelegate((Sprite sprite)=>{imageRank.sprite=sprite;}),true);textDamage.text=item.damage.ToString();textName.text=item.targetName;}
else{imageRank.enabled=false;textRank.enabled=true;textRank.text=item.rank.ToString();textDamage.text=item.damage.ToString();textName.text=item.targetName;}break;
// The value is not scaled; damage 12 shows "12%".
case 1:textDamage.text=string.Format("{0}%",item.damage.ToString());textName.text=item.targetName;break;
case 2:textDamage.text=item.damage.ToString();textName.text=item.targetName;break;}
return true;}}}
