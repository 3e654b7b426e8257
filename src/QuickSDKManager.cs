/*
 * Static wrapper that forwards login, role reporting, payment, logout and exit requests to the
 * QuickSDK singleton. Role data reaches the SDK as a GameRoleInfo built in one of two ways.
 * CreateRole fills it from the server's new-player record plus fixed starting values.
 * GetGameRoleInfo, shared by EnterGame, UpdateRole and BuyProductID, reads the live main
 * character, currency manager and global login data instead. Those three calls therefore need the
 * main character singleton and its mInfo to exist when they run.
 */
using UnityEngine;
using System;
using quicksdk;
using Util;



/// <summary>
/// Has no fields; every member reads QuickSDK or game singletons at call time, so nothing is cached
/// between calls.
/// </summary>
public class QuickSDKManager    {

  /// <summary>
  /// Only starts the SDK login; the outcome arrives later through the listener registered in
  /// QuickSDKEventHandle, not as a return value.
  /// </summary>
  public static void Login()  {
  QuickSDK.getInstance().login();
  Debug.Log("QuickSDKManager Login");
  }


  /// <summary>
  /// Used for a freshly created role, so balance, level, VIP, power and party fields are fixed
  /// starting values rather than live character data.
  /// </summary>
  public static void CreateRole(ProtoMessage.PlayerBase playerAttribute)   {
 
  GameRoleInfo gameRoleInfo = new GameRoleInfo();
  gameRoleInfo.gameRoleBalance = "0";
  gameRoleInfo.gameRoleID = playerAttribute.id.ToString();
  gameRoleInfo.gameRoleLevel = "1";
  gameRoleInfo.gameRoleName = playerAttribute.name;
  gameRoleInfo.partyName = "无" ;
  gameRoleInfo.serverID = Util.SingleInstance.SingleInstance<Game.GameGlobalData>.instance.m_loginServerID.ToString();
  gameRoleInfo.serverName = Util.SingleInstance.SingleInstance<Game.GameGlobalData>.instance.m_loginServerName;
  gameRoleInfo.vipLevel = "0";
  // Ticks are 100-nanosecond units, so subtracting the fixed tick offset and dividing by
  // 10,000,000 gives whole seconds past that offset, with integer division dropping the fraction;
  // for example 25,000,000 ticks past it gives 2.
  var time = (((DateTime.Now.ToUniversalTime().Ticks) - 621355968000000000) / 10000000);
  gameRoleInfo.roleCreateTime = time.ToString();
  gameRoleInfo.gameRoleGender = playerAttribute.sex.ToString();
  gameRoleInfo.gameRolePower = "0" ;
  gameRoleInfo.partyId = "0" ;
  gameRoleInfo.professionId = playerAttribute.job.ToString();
  // job is the lookup key into s_career_name here, while GetGameRoleInfo indexes the same table
  // with the career enum's integer value.
  gameRoleInfo.profession =  Util.SingleInstance.SingleInstance<Game.StringMananger>.instance.s_career_name[playerAttribute.job];
  gameRoleInfo.partyRoleId = playerAttribute.id.ToString();
  gameRoleInfo.partyRoleName = "无";
  gameRoleInfo.friendlist = "无" ;
  QuickSDK.getInstance().createRole(gameRoleInfo);
  Debug.Log(" QuickSDKManager CreateRole " +  playerAttribute.name);
  }


  public static void EnterGame()  {
  QuickSDK.getInstance().enterGame(GetGameRoleInfo());
  Debug.Log(" QuickSDKManager EnterGame");
  }


  /// <summary>
  /// Each field re-reads the main character singleton, so its instance and mInfo, plus the currency
  /// manager and StringMananger, must already be set up when this runs.
  /// </summary>
  static GameRoleInfo GetGameRoleInfo()
  {
    GameRoleInfo gameRoleInfo = new GameRoleInfo();
  gameRoleInfo.gameRoleBalance = Util.BaseManager<Game.CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.Ingot).  ToString();
  gameRoleInfo.gameRoleID = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.ID.ToString();
  gameRoleInfo.gameRoleLevel =  Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level.ToString();
  gameRoleInfo.gameRoleName =  Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Name;
  var guildName = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.GuildName;
  // A null or empty guild name becomes "无", so partyName is never sent empty.
  gameRoleInfo.partyName = string.IsNullOrEmpty(guildName) ? "无" : guildName;
  gameRoleInfo.serverID = Util.SingleInstance.SingleInstance<Game.GameGlobalData>.instance.m_loginServerID.ToString();
  gameRoleInfo.serverName = Util.SingleInstance.SingleInstance<Game.GameGlobalData>.instance.m_loginServerName;
  gameRoleInfo.vipLevel = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.VipLevel.ToString();
  gameRoleInfo.roleCreateTime = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.CreateTime.ToString();
  gameRoleInfo.gameRoleGender = ((int)Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_sex).ToString();
  gameRoleInfo.gameRolePower = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.GetPlayerAttributeValue(ProtoMessage.AttributeType.FIGHT).ToString();
  gameRoleInfo.partyId = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.GuildName;
  gameRoleInfo.professionId = ((int)Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_career).ToString();
  gameRoleInfo.profession =  Util.SingleInstance.SingleInstance<Game.StringMananger>.instance.s_career_name[(int)Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_career];
  gameRoleInfo.partyRoleId =  Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.ID.ToString();
  gameRoleInfo.partyRoleName = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.GuildPost.ToString();
  gameRoleInfo.friendlist = "无";
  return gameRoleInfo;
  }


  public static  void UpdateRole()    {
  QuickSDK.getInstance().updateRole(GetGameRoleInfo());
  Debug.Log(" QuickSDKManager UpdateRole" );
  }


  /// <summary>
  /// Builds a one-item order from the server's billing response; the server order number fills both
  /// cpOrderID and extrasParams, and money is copied into amount unchanged.
  /// </summary>
  public static void BuyProductID(ProtoMessage.BillingsrResponse response)
  {
    OrderInfo orderInfo = new OrderInfo();
  
     orderInfo.goodsID = response.goods_id.ToString();
     orderInfo.goodsName = response.goodsName;
     orderInfo.goodsDesc = response.goodsName;
     orderInfo.amount =  response.money;
     orderInfo.count = 1;
     orderInfo.cpOrderID =  response.orderno;
     orderInfo.extrasParams = response.orderno;
    QuickSDK.getInstance().pay(orderInfo, GetGameRoleInfo());
  }


  public static void Logout()   {
  QuickSDK.getInstance().logout();
  }


  public static void Exit()    {
  QuickSDK.getInstance().exit();
  }


  public void EnterYunKeFuCenter()  {
  }


  /// <summary>
  /// QuickSDKEventHandle compares this channel id with specific values to decide how an account
  /// switch is handled.
  /// </summary>
  public static int ChannelType()  {
    return QuickSDK.getInstance().channelType();
  }


  public static string GetConfigValue(string key)  {
    return QuickSDK.getInstance().getConfigValue(key);
  }

  public string userId()  {
        return QuickSDK.getInstance().userId();
    }
    
}
