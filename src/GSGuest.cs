/*
 * Drives guest mode through login, server choice and character creation without any player input.
 * Enter subscribes OnLoadOver to the static LoadResOver event and then switches to the Logo state.
 * Other states later call DispathchLoadRes with a stage. OnLoadOver answers each stage with the
 * matching request to LoginSystem or the server.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Util;
using Util.Network;
using UIFrameWork;
using Upload;
using Util.SingleInstance;
using ProtoMessage;
using Game;
public class GSGuest : GameState   //创角登录
   {
       public enum Type
       {
           Login,
           SelectServer,
           CreateRole
       }
	   /// <summary>
	   /// Static so that states holding no reference to this object can still reach it; it stays
	   /// null until Enter subscribes, and until then DispathchLoadRes does nothing.
	   /// </summary>
	   private static Action<Type> LoadResOver;
       public static void DispathchLoadRes(Type t)
       {
           if (LoadResOver != null)
               LoadResOver(t);
       } 
	   
       public override void Enter(GameStateData data, params object[] args)
       {

           LoadResOver += OnLoadOver;//加载游戏资源
           GSM.instance.ChangeState(GameStateEnum.Logo);
       }

       public override GameStateEnum GetStateEnum()
       {
           return GameStateEnum.Guest;
       }

       void OnLoadOver(Type t)
       {
           switch (t)
           {
               case Type.Login:
                   // Each guest login uses a newly generated GUID string as its account ID.
                   LoginSystem.instance.ReqLogin(Guid.NewGuid().ToString(),0);
                   break;
               case Type.SelectServer:
                   List<ServerInfo> list = LoginSystem.Instance.GetAllServer();
                   // With the network flag set, the first server in the list is taken.
                   if (AppConst.IsNetwork)
                       LoginSystem.Instance.SelectLoginServer(list[0]);

                   else
                   {
                       // Otherwise index 2 is taken when there are more than three servers, else a
                       // random index; integer Random.Range excludes its upper bound, so 3 servers
                       // gives 0, 1 or 2.
                       if (list.Count>3)
                           
                           LoginSystem.Instance.SelectLoginServer(list[2]);
                       else
                       LoginSystem.Instance.SelectLoginServer(list[UnityEngine.Random.Range(0, list.Count)]);

                   }
                   break;
               case Type.CreateRole:
                   LoginCharacterInfo temp = LoginSystem.instance.GetLoginCharacterInfo(LoginSystem.instance.m_selectCharacterType);
                   ReqCreateCharacterMessage mes = new ReqCreateCharacterMessage();
                   // Integer Random.Range excludes its maximum, so job is 1 to 5 and sex is 1 or
                   // 2, and the random name is drawn for that same sex.
                   mes.job = UnityEngine.Random.Range(1, 6);
                   int sex = UnityEngine.Random.Range(1, 3);
                   mes.name = LoginSystem.instance.GetRandomNameBySex((Sex_Type)sex);
                   mes.sex = sex;
                   mes.userID = LoginSystem.instance.UserId;
                   mes.channel = AppConst.Chanel;
                   mes.sonChannelId = QuickSDKManager.ChannelType();
                   TCPConnection.instance.Send(mes.msgID, mes);
                   break;
           }
       }
   }
