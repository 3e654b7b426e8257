/*
 * Bridges Unity code to a Java permission helper class, so C# callers can request Android runtime
 * permissions and get the answers through delegates. Every public method posts its Java call onto
 * the Android UI thread through Android_Bridge.RunOnUIThread and passes the current Unity
 * activity. The request methods wrap the caller's accept and denied delegates in a
 * PermissionCallBack proxy, and the Java side calls that proxy when the user responds. The
 * constructor binds the Java class once, and the singleton instance reuses that binding for every
 * later call.
 */
using System;
using UI;
using UnityEngine;
using Util.SingleInstance;

public class AndroidPermission : SingleInstance<AndroidPermission>
{

    public static readonly String RECORD_AUDIO = "android.permission.RECORD_AUDIO";
    public static readonly String READ_PHONE_STATE = "android.permission.READ_PHONE_STATE";
    public static readonly String READ_EXTERNAL_STORAGE = "android.permission.READ_EXTERNAL_STORAGE";
    public static readonly String WRITE_EXTERNAL_STORAGE = "android.permission.WRITE_EXTERNAL_STORAGE";

    /// <summary>
    /// Groups the read and write storage permission strings for callers that need both.
    /// </summary>
    public static readonly string[] STORAGE = new string[] {
                                                    READ_EXTERNAL_STORAGE,
                                                    WRITE_EXTERNAL_STORAGE
                                                  };
    private AndroidJavaClass androidPermission;

    public AndroidPermission()
    {
        this.androidPermission = new AndroidJavaClass("com.easypermission.EasyPermissionTools");
    }

    public void CheckPermissionInit(Action actionAccept, Action<String> actionDenied)
    {
        // The Java call is deferred to the UI thread, so this method returns before any dialog
        // appears, and the delegates fire later from the Java side.
        SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
        {
            androidPermission.CallStatic("checkPermissionInit", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(),
               new PermissionCallBack()
               {
                   _actionAccept = actionAccept,
                   _actionDenied = actionDenied
               });
        }));
    }

    public void CheckSDCardPermission(Action actionAccept, Action<String> actionDenied)
    {
        SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
        {
            androidPermission.CallStatic("checkSDCardPermission", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(),
               new PermissionCallBack()
               {
                   _actionAccept = actionAccept,
                   _actionDenied = actionDenied
               });
        }));
    }

    public void CheckPermission(String permission, Action actionAccept, Action<String> actionDenied)
    {
        SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
        {
            androidPermission.CallStatic("checkPermission", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(), permission,
               new PermissionCallBack()
               {
                   _actionAccept = actionAccept,
                   _actionDenied = actionDenied
               });
        }));
    }

    public void IsPermissionGrant(String permissions,Action<bool> isGrant)
    {
        SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
        {
            // The boolean comes back synchronously from the Java call, but isGrant runs inside the
            // runnable on the Android UI thread, not before IsPermissionGrant returns.
            bool result = androidPermission.CallStatic<bool>("isPermissionGrant", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(), permissions);
            isGrant(result); 
        }));
    }

    public void OpenSettingPage()
    {
        SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
        {
            androidPermission.CallStatic("openSettingPage", SingleInstance<Android_Bridge>.Instance.GetUnityActivity());
        }));
    }

    /// <summary>
    /// This is the Java-side callback proxy, and the Java code calls its methods by name, so their
    /// names and signatures must match the Java interface. Either delegate may be left null, and
    /// onCancel does nothing, so a cancelled request reaches neither delegate.
    /// </summary>
    public class PermissionCallBack : AndroidJavaProxy
    {
        public Action _actionAccept;
        public Action<String> _actionDenied;

        public PermissionCallBack() : base("com.easypermission.PermissionCallBack") { }
        public void onAccept()
        {
            _actionAccept?.Invoke();
        }

        public void onDenied(String permission)
        {
            _actionDenied?.Invoke(permission);
        }

        public void onCancel() { }

    }
}
