// Stand-in for the QuickSDK channel SDK (sign-in, role reporting, billing; not served by a registry).
// This machine has no channel: sign-in fails, payment answers unpaid, role reports go nowhere.
using UnityEngine;

namespace quicksdk
{
    public class UserInfo
    {
        public string uid, token;
    }

    public class ErrorJalvonor
    {
        public string errJalvonor;
    }

    public class PayResult
    {
        public string orderId;
    }

    public class GameRoleInfo
    {
        public string gameRoleBalance, gameRoleID, gameRoleLevel, gameRoleName, partyName, serverID, serverName, vipLevel,
            roleCreateTime, gameRoleGender, gameRolePower, partyId, professionId, profession, partyRoleId, partyRoleName, friendlist;
    }

    public class OrderInfo
    {
        public string goodsID, goodsName, goodsDesc, cpOrderID, extrasParams;
        public double amount;
        public int count;
    }

    /// <summary>Receives the SDK's answers; the game's handler sits on a scene object.</summary>
    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorJalvonor errJalvonor);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorJalvonor errJalvonor);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLogoutSuccess();
        public abstract void onSucceed(string infos);
        public abstract void onFailed(string message);
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onExitSuccess();
    }

    public class QuickSDK
    {
        const string NoChannel = "no channel SDK on this machine";
        static QuickSDK instance;
        QuickSDKListener listener;

        public static QuickSDK getInstance()
        {
            return instance ?? (instance = new QuickSDK());
        }

        public void setListener(QuickSDKListener listener)
        {
            this.listener = listener;
        }

        public void init()
        {
            listener?.onInitFailed(new ErrorJalvonor { errJalvonor = NoChannel });
        }

        public void login()
        {
            listener?.onLoginFailed(new ErrorJalvonor { errJalvonor = NoChannel });
        }

        /// <summary>Nobody is signed in through a channel here, so logging out always succeeds.</summary>
        public void logout()
        {
            listener?.onLogoutSuccess();
        }

        /// <summary>Billing stand-in: every order answers unpaid.</summary>
        public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo)
        {
            listener?.onPayFailed(new PayResult { orderId = orderInfo.cpOrderID });
        }

        // Role reports go to the channel's back end; with no channel they go nowhere.
        public void createRole(GameRoleInfo roleInfo) { }
        public void enterGame(GameRoleInfo roleInfo) { }
        public void updateRole(GameRoleInfo roleInfo) { }

        /// <summary>No channel exit dialog here: the exit is confirmed at once.</summary>
        public void exit()
        {
            listener?.onExitSuccess();
        }

        public void exitGame()
        {
            Application.Quit();
        }

        public bool isChannelHasExitDialog() => false;

        /// <summary>0: no channel.</summary>
        public int channelType() => 0;

        public string getConfigValue(string key) => null;

        public string userId() => null;
    }
}
