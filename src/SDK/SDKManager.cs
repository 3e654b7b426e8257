using Game;
using UnityEngine;
using Util.SingleInstance;

namespace SDK
{
    /// <summary>
    /// Receives the channel SDK's login and logout callbacks and hands them to the login system,
    /// the same way QuickSDKEventHandle does for QuickSDK.
    /// </summary>
    public class SDKManager : MonoBehaviour
    {
        /// <summary>
        /// info is "uid|token", split on the first '|'.
        /// </summary>
        public void LoginCallBack(string info)
        {
            int split = info.IndexOf('|');
            string uid = split < 0 ? info : info.Substring(0, split);
            DisconnectHelper.Instance.Reset();
            SingleInstance<LoginSystem>.instance.ChannelUserToken = split < 0 ? string.Empty : info.Substring(split + 1);
            SingleInstance<LoginSystem>.instance.ChannelUserUid = uid;
            SingleInstance<LoginSystem>.instance.ReqLogin(uid, 0);
        }

        public void LoginOutCallBack()
        {
            SingleInstance<LoginSystem>.instance.ReturnLoginOut();
            SingleInstance<LoginSystem>.instance.ReturnClear();
        }
    }
}
