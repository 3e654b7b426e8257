/*
 * Drives an Android Java SDK from Unity through one Java instance fetched in the constructor.
 * Init, Login, LogOut and Pay post their Java calls through Android_Bridge.RunOnUIThread. Init
 * also registers SdkCallBack, whose numeric result codes route back into the game. Code 10000
 * triggers GoLoginCallBack, which reads uid and token and hands them to SDKManager as the login
 * result, and code 40000 calls SDKManager's logout handler. The role-reporting methods make no
 * Java calls.
 */
using UI;
using UnityEngine;
using Util.SingleInstance;

namespace SDK
{
    public class XGSDKAndroid : SingleInstance<XGSDKAndroid>, SDKListener
    {
        /// <summary>
        /// Sent to init as strings; they are mutable statics, so a change only takes effect if made
        /// before Init runs.
        /// </summary>
        public static int GAME_ID = 6;
        public static int APP_ID = 6;

        AndroidJavaObject _androidSdk;

        public XGSDKAndroid()
        {

            // The class handle is needed only to fetch the instance, so the using block disposes
            // it while the returned object is kept in _androidSdk.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.xggame.android.sdk.base.AndroidSdk"))
            {
                _androidSdk = jc.CallStatic<AndroidJavaObject>("getInstance");
            }
            Init();
        }

        public void Init()
        {
            SingleInstance<Android_Bridge>.Instance.RunOnUIThread(() =>
            {
                _androidSdk.Call("init", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(), GAME_ID.ToString(), APP_ID.ToString(), "YOUR_APP_KEY", new SdkCallBack());
            });
        }

        /// <summary>
        /// Java invokes these methods by name through AndroidJavaProxy, so onSuccess and onError
        /// must keep the names and signatures the Java interface declares.
        /// </summary>
        class SdkCallBack : AndroidJavaProxy
        {
            public SdkCallBack() : base("com.xggame.android.sdk.callback.SdkCallBack")
            {
            }

            public void onSuccess(int i, string s)
            {
                if (i == 10000) // 初始化成功
                {
                    SingleInstance<XGSDKAndroid>.instance.GoLoginCallBack();
                }
                else if (i == 10002)
                {

                }
                else if (i == 20000) // 定位权限
                {

                }
                else if (i == 30000) // 登陆成功有回调
                {

                }
                else if (i == 40000) // 登出成功
                {
                    MonoSingleInstanceDontDestroy<SDKManager>.instance.LoginOutCallBack();
                }
                else if (i == 5000)// 刷新token成功
                {

                }
                // Runs after the branches, so every code is logged, including ones no branch
                // handles.
                Debug.Log("onSuccess " + i + " " + s);
            }

            public void onError(int i, string s)
            {
                Debug.Log("onError " + i + " " + s);
                if (i == 30001)
                {
                }
                else if (i == 40001)
                {

                }
                else if (i == 50001)
                {

                }
                else if (i == 90001)
                {

                }
                else if (i == 10001)
                {

                }
            }
        }

        /// <summary>
        /// Joins uid and usertoken into one "uid|token" string for SDKManager.LoginCallBack, so uid
        /// 123 and token abc arrive as "123|abc".
        /// </summary>
        public void GoLoginCallBack()
        {
            AndroidJavaObject userInfo = _androidSdk.Call<AndroidJavaObject>("getUserInfo");

            string uid = userInfo.Get<string>("uid");
            string token = userInfo.Get<string>("usertoken");
            MonoSingleInstanceDontDestroy<SDKManager>.instance.LoginCallBack(uid + "|" + token);
        }


        public void Login()
        {
            SingleInstance<Android_Bridge>.Instance.RunOnUIThread(() =>
            {
                // Only asks Java to show login; results come back through SdkCallBack.
                _androidSdk.Call("goLogin");
            });
        }

        public void LogOut()
        {
            SingleInstance<Android_Bridge>.Instance.RunOnUIThread(() =>
            {
                // Logout goes through the static ChangeRole with the activity; its completion
                // arrives as code 40000 in onSuccess.
                _androidSdk.CallStatic("ChangeRole", SingleInstance<Android_Bridge>.Instance.GetUnityActivity());
            });
        }

        public void CreateRoleInfo(ProtoMessage.PlayerBase playerAttribute)
        {

        }
        public void EnterGame()
        {

        }

        public void UpdateRoleInfo()
        {

        }
        public void Pay(ProtoMessage.BillingsrResponse jalvonor)
        {
            SingleInstance<Android_Bridge>.Instance.RunOnUIThread(() =>
            {
                // Copies the billing response into a Java PayBaseBean; orderno goes into both
                // extension and orderno, while server id and name come from LoginSystem's current
                // server rather than from the response.
                AndroidJavaObject orderObject = new AndroidJavaObject("com.xggame.android.sdk.bean.PayBaseBean");
                orderObject.Set<string>("payMoney", jalvonor.money.ToString());//传递的参数为字符串
                orderObject.Set<string>("productName", jalvonor.goodsName);//传递的参数为字符串
                orderObject.Set<string>("roleID", jalvonor.roleId.ToString());//传递的参数为字符串
                orderObject.Set<string>("roleName", jalvonor.roleName);//传递的参数为字符串
                orderObject.Set<string>("serverID", SingleInstance<Game.LoginSystem>.Instance.CurServerInfo.id.ToString());//传递的参数为字符串
                orderObject.Set<string>("serverName", SingleInstance<Game.LoginSystem>.Instance.CurServerInfo.name);//传递的参数为字符串
                orderObject.Set<string>("extension", jalvonor.orderno);//传递的参数为字符串 透传参数
                orderObject.Set<string>("orderno", jalvonor.orderno);//传递的参数为字符串

                _androidSdk.Call("goPay",
                SingleInstance<Android_Bridge>.Instance.GetUnityActivity(),
                orderObject
                );
            });
        }

    }
}
