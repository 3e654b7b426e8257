/*
 * Shows native Android toasts and two-button alert dialogs through a Java dialog helper object.
 * Each call is posted onto the Android UI thread through Android_Bridge, and DialogListener
 * carries the button delegates back from the Java side.
 */
using System;
using UnityEngine;
using Util.SingleInstance;

namespace UI
{
    public class AndroidDialog : SingleInstance<AndroidDialog>
    {
        private AndroidJavaObject androidDialog;

        public AndroidDialog()
        {
            this.androidDialog = new AndroidJavaObject("com.solnelix.DialogHelper");
        }

        public void Toast(string msg)
        {
            SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
            {
                androidDialog.Call("toast", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(), msg);
            }));
        }

        public void AlertDialog(string title, string msg, string okText, string canelText, DialogListener dialogListener)
        {
            SingleInstance<Android_Bridge>.Instance.RunOnUIThread(new AndroidJavaRunnable(() =>
            {
                // The listener is passed straight through, so the caller must create it and set
                // its delegates before calling. Those delegates run when Java invokes onPositive
                // or onNegative.
                androidDialog.Call("alertDialog", SingleInstance<Android_Bridge>.Instance.GetUnityActivity(), title, msg, okText, canelText, dialogListener);
            }));
        }

        public class DialogListener : AndroidJavaProxy
        {
            public Action _actionPositive;
            public Action _actionNegative;

            public DialogListener() : base("com.solnelix.DialogListener") { }
            public void onPositive()
            {
                // A null delegate is skipped, so a button with no handler does nothing.
                _actionPositive?.Invoke();
            }

            public void onNegative()
            {
                _actionNegative?.Invoke();
            }
        }
    }
}
