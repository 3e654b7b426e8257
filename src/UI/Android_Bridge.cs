/*
 * Holds the current Unity activity and runs code on its Android UI thread, and the other Android
 * wrappers use it for both. It also sets window brightness and shows long toasts.
 */
using UnityEngine;
using Util.SingleInstance;
namespace UI
{
    public class Android_Bridge :SingleInstance<Android_Bridge>
    {
        private AndroidJavaObject _unityActivity;

        public Android_Bridge()
        {
            // The activity is read once at construction, so every later call uses this captured
            // reference.
            using (AndroidJavaClass player=new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                _unityActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        public AndroidJavaObject GetUnityActivity()
        {
            return _unityActivity;
        }

        public void RunOnUIThread(AndroidJavaRunnable r)
        {
            _unityActivity.Call("runOnUiThread",r);
        }

        public void SetApplicationBrightness(float Brightness)
        {
            this.RunOnUIThread(()=>{
                AndroidJavaObject javaObject = null;
                AndroidJavaObject ajo2 = null;
                // Window attributes are read, changed and then written back with setAttributes.
                // Changing the returned object alone would not apply the brightness.
                javaObject = GetUnityActivity().Call<AndroidJavaObject>("getWindow");
                ajo2 = javaObject.Call<AndroidJavaObject>("getAttributes");
                ajo2.Set<float>("screenBrightness", Brightness);
                javaObject.Call("setAttributes", new object[] { ajo2 });
            });
        }

        public void MakeToast(string info)
        {
            // The Toast class is bound outside the runnable and captured by it, while LENGTH_LONG
            // is read from Java when the toast is shown.
            AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
            this.RunOnUIThread(() =>
            {
                Toast.CallStatic<AndroidJavaObject>("makeText", new object[]
                {
                    _unityActivity,
                    info,
                    Toast.GetStatic<int>("LENGTH_LONG")
                }).Call("show");
            });
        }
    }
}
