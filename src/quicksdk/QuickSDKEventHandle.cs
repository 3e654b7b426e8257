/*
 * Receives QuickSDK callbacks as a component on the scene object named Launch and routes them into
 * game login, logout and payment feedback. Install attaches it, and Start registers it as the SDK
 * listener. Login success stores the channel token and uid in LoginSystem and requests a game
 * login. Login failures either exit or offer a retry through QuickSDKManager.Login. Logout, and
 * account switches on other channels, call LoginSystem's ReturnLoginOut then ReturnClear.
 */
using Game;
using UnityEngine;

namespace quicksdk  {

public class QuickSDKEventHandle : QuickSDKListener  {

    /// <summary>
    /// Does nothing if Launch is missing or already has the component, so repeated calls add at
    /// most one handler.
    /// </summary>
    public static void Install()  {
    var obj  =UnityEngine.GameObject.Find("Launch");
    if(obj != null &&obj.GetComponent<QuickSDKEventHandle>()==null)  {
    obj.AddComponent<QuickSDKEventHandle>();
    }
    }
    void Start()  {
    // The SDK only reports to this handler once Start has run, not as soon as Install adds it.
    QuickSDK.getInstance().setListener(this );
    }

    public override void onInitSuccess()  {
    Debug.Log("QuickSDKEventHandle onInitSuccess");
    }


    public override void onInitFailed(ErrorJalvonor errJalvonor)  {
    Debug.Log("QuickSDKEventHandle onInitFailed " + errJalvonor.errJalvonor + " >>");
    }


    public override void onLoginSuccess(UserInfo userInfo)  {
    DisconnectHelper.Instance.Reset();
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ChannelUserToken = userInfo.token;
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ChannelUserUid = userInfo.uid;
    // The channel uid doubles as the account id for ReqLogin, with 0 as the second argument on
    // both login paths.
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ReqLogin(userInfo.uid, 0 );
    Debug.Log("QuickSDKEventHandle onLoginSuccess");
    }


    public override void onLoginFailed(ErrorJalvonor errJalvonor)  {
    Debug.Log("QuickSDKEventHandle onLoginFailed " + errJalvonor.errJalvonor + " >>");
    // Checked in order: an exact "cancel" exits, the payment-action message is ignored, retCode
    // 7014 exits, retCode 6003 offers retry or SDK exit, and anything else offers retry or
    // Application.Quit.
    if (errJalvonor.errJalvonor == "cancel" )  {
    QuickSDK.getInstance().exitGame();
    }

    else if  (errJalvonor.errJalvonor.Contains("MI_XIAOMI_PAYMENT_ERROR_ACTION_EXECUTED" ))  {
    }
    else if  (errJalvonor.errJalvonor.Contains("retCode=7014" ))  {
    QuickSDK.getInstance().exitGame();
      }
    else if  (errJalvonor.errJalvonor.Contains("retCode=6003" ))  {
    UI.UITipsPanel.DoSimple("登录失败", true , new System.Action<bool>((b)=>  {
    QuickSDKManager.Login();
    }), delegate  {
     QuickSDK.getInstance().exitGame();
    },false ,"重新登录", Util.Helper.GetLanguage(60000628));
    }
    else   {
    UI.UITipsPanel.DoSimple("登录失败", true , new System.Action<bool>((b)=>  {
    QuickSDKManager.Login();
    }), delegate  {
    Application.Quit();
    }, false , "重新登录", Util.Helper.GetLanguage(60000628));
    }
    }


    public override void onSwitchAccountSuccess(UserInfo userInfo)  {
    Debug.Log("QuickSDKEventHandle onSwitchAccountSuccess ");
    // For these two channel ids the new account logs in directly, as in onLoginSuccess; any other
    // channel goes back through ReturnLoginOut and ReturnClear.
    if (QuickSDKManager.ChannelType() == 302 || QuickSDKManager.ChannelType() == 1469 )  {
    DisconnectHelper.Instance.Reset();
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ChannelUserToken = userInfo.token;
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ChannelUserUid = userInfo.uid;
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ReqLogin(userInfo.uid, 0 );
    }
    else   {
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ReturnLoginOut();  
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ReturnClear();
    }
    }

    public override void onLogoutSuccess()  {
    Debug.Log("QuickSDKEventHandle onLogoutSuccess ");
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ReturnLoginOut();  
    Util.SingleInstance.SingleInstance<LoginSystem>.instance.ReturnClear();
     }


    public override void onSucceed(string infos)  {
    }


    public override void onFailed(string message)  {
    }


    public override void onPaySuccess(PayResult payResult)  {
    Debug.Log("onPaySuccess   " + payResult.orderId);
    }


    public override void onPayCancel(PayResult payResult)  {
    Debug.Log("onPayCancel   " + payResult.orderId);
    // Cancel and failure show a fixed MoveTips message, while success only logs the order id.
    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string >(GameEventEnum.MoveTips, "支付取消");
    }


    public override void onPayFailed(PayResult payResult)  {
    Debug.Log("onPayFailed   " + payResult.orderId);
    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string >(GameEventEnum.MoveTips, "支付失败");
    }


    public override void onExitSuccess()  {
    // Ends the game through the SDK once its exit flow reports success.
    QuickSDK.getInstance().exitGame();
    Debug.Log("QuickSDKEventHandle onExitSuccess ");
    }
}

}
