/*
 * Starts recharge purchases. Pay blocks repeated taps with a short cooldown coroutine and sends an
 * order request to the server. ReceiveCreateOrder takes the server's response and, when it carries
 * an order number and SDK login is enabled, passes it to QuickSDKManager. rechargeCoroutine
 * doubles as the cooldown flag: non-null means a purchase started recently.
 */
using Util.SingleInstance;
using UIFrameWork;
using Util.Network;
using Util.Resources;
using ProtoMessage;
using Upload;
using Util;
using Util.DebugTools;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using ProtoBuf;

namespace Game
{
    public class GamePay : SingleInstance<GamePay>
    {
        //充值渲染秒数
        public Coroutine rechargeCoroutine = null;

        //处理协程打断
        public void StopRechargeCoroutine()
        {
            // The coroutine runs on the EffectQueuePlay component, so it is stopped there;
            // clearing the field lets Pay start again.
            EffectQueuePlay.Instance.StopCoroutine(rechargeCoroutine);
            rechargeCoroutine = null;
        }

        //充值物品id
        public void Pay(int rechargeID)
        {
            if (rechargeCoroutine != null)
            {
                // Shows the tip with language entry 46 and sends no new order.
                GEM.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(46));
                return;
            }
            rechargeCoroutine =EffectQueuePlay.Instance.StartCoroutine(_Delay());
            ReqCreateOrder(rechargeID);
        }
     
        public void ReqCreateOrder(int shopId)
        {
            BillingsrRequest request = new BillingsrRequest();
            int channel;
            if (AppConst.IsOpenSDKLogin)
            {
                // With SDK login the channel is parsed from AppConst.Chanel and becomes 0 if that
                // is not a number, and the sub-channel comes from the SDK. Otherwise the channel
                // is fixed at 2 and sonChannelId is left unset.
                int.TryParse(AppConst.Chanel, out channel);
              request.sonChannelId =  QuickSDKManager.ChannelType();
               
            }
            else
            {
                channel = 2;
            }

            request.channel = channel;
            request.goods_id = shopId;
            request.phone = string.Empty;

            TCPConnection.instance.Send(MID.BillingsrReq, request);
        }

        public void ReceiveCreateOrder(BillingsrResponse jalvonor)
        {
            string orderNo = jalvonor.orderno;
            if (!string.IsNullOrEmpty(orderNo))
            {
                if (AppConst.IsOpenSDKLogin)
                {
                    QuickSDKManager.BuyProductID(jalvonor);
                }
            }
        }

        /// <summary>
        /// Adds Time.fixedDeltaTime once per frame until the total passes 2, then clears
        /// rechargeCoroutine to end the cooldown.
        /// </summary>
        System.Collections.IEnumerator _Delay()
        {
            float timer = 0;
            while (timer <= 2)
            {
                yield return null;
                timer += Time.fixedDeltaTime;
            }

            rechargeCoroutine = null;
        }
    }
}
