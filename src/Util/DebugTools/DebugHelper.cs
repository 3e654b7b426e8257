/*
 * Static debug logging and server error reporting. Init hooks Unity's log callback once.
 * OnLogError passes error messages to SendError while m_debug is on. SendError fills in a stack
 * trace if none was given, skips repeats and posts a form-encoded body through SendHttp. Log,
 * LogWarning and LogError also require m_debug. They copy text into DebugManager for the window
 * when m_showInWindow is set, then write to the Unity console, so once Init has run, LogError
 * output itself reaches SendError.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Util.Network;
using System;
using System.Diagnostics;
using System.Text;
using UnityEngine.Networking;
using Util.SingleInstance;
using Game;

namespace Util.DebugTools
{
	public class DebugHelper
	{
		public static bool m_debug = false;
		public static bool m_showInWindow = true;
		public static bool m_isSendServer = true;
		/// <summary>
		/// SendHttp fills {0} with the TCP connection's IP address.
		/// </summary>
		public static string m_url = "http://{0}:8680/errorLogSave";
        /// <summary>
        /// 新的上报地址
        /// </summary>
        public static string m_newUrl = null;
		public static string m_ip = string.Empty;
		private static bool isInit = false;
		/// <summary>
		/// Lengths of error texts already reported. SendError uses them as its repeat check, and
		/// only the first Init clears them.
		/// </summary>
		public static List<int> errorRepetion = new List<int> ();

		/// <summary>
		/// When true, skipped repeats, sent requests and server replies are echoed to the console.
		/// </summary>
		public static bool isPLTest = false;
		public static void Init()
		{
			if(isInit)
			{
				return;
			}
			errorRepetion.Clear ();
			isInit = true;
			deviceName = SystemInfo.deviceName;
			Application.logMessageReceived += OnLogError;
		}

		public static void Log(string str, DebugTypeEnum type = DebugTypeEnum.Base)
		{
			if(!m_debug)
			{
				return;
			}
			if(string.IsNullOrEmpty(str))
			{
				return;
			}
			if(m_showInWindow)
			{
				SingleInstance<DebugManager>.GetInstance ().AddData (type, str);
			}
			UnityEngine.Debug.Log (type+" "+"time = "+System.DateTime.Now.ToLocalTime().ToString()+" "+ "log :   "+ str);
		}

		public static void LogWarning(string str, DebugTypeEnum type = DebugTypeEnum.Base)
		{
			if(!m_debug)
			{
				return;
			}
			if(string.IsNullOrEmpty(str))
			{
				return;
			}
			if(m_showInWindow)
			{
				SingleInstance<DebugManager>.GetInstance ().AddData (type, str);
			}
			UnityEngine.Debug.LogWarning (type+" "+"time = "+System.DateTime.Now.ToLocalTime().ToString()+" "+ "log :   "+ str);
		}

		public static void LogError(string str, DebugTypeEnum type = DebugTypeEnum.Base)
		{
			if(!m_debug)
			{
				return;
			}
			if(string.IsNullOrEmpty(str))
			{
				return;
			}
			if(m_showInWindow)
			{
				SingleInstance<DebugManager>.GetInstance ().AddData (type, str);
			}
			UnityEngine.Debug.LogError (type+" "+"time = "+System.DateTime.Now.ToLocalTime().ToString()+" "+ "log :   "+ str);
		}

		public static void SendError(string condition, string stackTrace)
		{
			if(m_isSendServer)
			{
                if (string.IsNullOrEmpty(stackTrace))
                {
                    StringBuilder sb = new StringBuilder();
                    StackTrace trace = new StackTrace();
                    StackFrame[] sfArray = trace.GetFrames();

                    string str2 = trace.ToString();
                    for (int i = 0; i < sfArray.Length; ++i)
                    {
                        var method = sfArray[i].GetMethod();
                        string str = string.Format("[CALL][{0}]: {1}.{2}", i,
                                                   method.DeclaringType?.FullName, method.Name);
                        var fileLineNumber = sfArray[i].GetFileLineNumber();
                        var fileColumnNumber = sfArray[i].GetFileColumnNumber();
                        sb.AppendLine(str + fileLineNumber + fileColumnNumber);
                    }
                    stackTrace = sb.ToString();

                }
				string errorText = stackTrace + condition;
				// Repeats are keyed only by character count. A 60-character trace plus a
				// 40-character condition gives 100, and any later error totalling 100 characters
				// is not sent.
				int nameID = errorText.Length;
				foreach(int i in errorRepetion)
				{
					if(i == nameID)
					{
                        if (isPLTest)
                        {
                            UnityEngine.Debug.Log("相同错误不再上报" + errorText);
                        }
						return;
					}
				}
				DebugDataEx error = new DebugDataEx();
                error.stackTrace = stackTrace;
                error.context = condition;
                error.devices = deviceName;
                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo!=null)
                {
                    error.playerName = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
                }
				// The length is recorded before sending, so each error is tried once even if the
				// request fails or is never made.
				errorRepetion.Add (nameID);
				int ChannelId = 0;
				// A channel string that is not a number leaves ChannelId at 0.
				int.TryParse(AppConst.Chanel, out ChannelId);
				int ServerId = (int)SingleInstance<GameGlobalData>.instance.m_loginServerID;
				long RoleId = 0;
				if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo != null)
				{
					RoleId = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
				}
				string content = stackTrace + error.context;
				// Removes literal backslash-n pairs, turns newlines into spaces, drops "/n", and
				// only then maps every remaining '/' to '_'. For example, "a/b", a newline and "c"
				// become "a_b c".
				content = content.Replace("\\n",string.Empty);
				content = content.Replace('\n',' ');
				content = content.Replace("/n",string.Empty);
				content = content.Replace('/','_');
				string json = "channelId=" + ChannelId + "&serverId=" + ServerId + "&playerId=" + RoleId + "&content="+content;
			
                SendHttp(json);

            }
		}

		public static UnityWebRequestAsyncOperation SendHttp( string json, string url = null)
		{
			if(url == null)
			{
				// With no explicit url and no known IP, nothing is sent and null is returned, even
				// when m_newUrl is set, because that override is checked later.
				if(SingleInstance.SingleInstance<TCPConnection>.Instance.m_IPAddress == null)
				{
					return null;
				}
				url = string.Format(m_url, SingleInstance.SingleInstance<TCPConnection>.Instance.m_IPAddress);
			}
            // m_newUrl replaces any url, including one passed in by the caller.
            if (m_newUrl!=null)
            {
                url = m_newUrl;
            }
			UnityEngine.Networking.UnityWebRequest request = new UnityEngine.Networking.UnityWebRequest(url, "POST");
			byte[] byteQuest = System.Text.Encoding.UTF8.GetBytes(json);
			request.uploadHandler = new UploadHandlerRaw (byteQuest);
			request.downloadHandler = new DownloadHandlerBuffer ();
			request.SetRequestHeader ("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
			// Returns at once with the pending operation; the reply is read only in test mode.
			UnityWebRequestAsyncOperation loader = request.SendWebRequest ();
            if (isPLTest)
            {
                CoroutineProvider.I.StartCoroutine(HttpComplete(loader));

                UnityEngine.Debug.Log("发送错误日志" + url + " " + json);
            }

			return loader;
		}

		static System.Collections.IEnumerator HttpComplete(UnityWebRequestAsyncOperation async)
		{
			// Waits until the request completes, then logs the raw reply body.
			yield return async;
            UnityEngine.Debug.Log("错误日志回调" + async.webRequest.downloadHandler.text);
		}

		public static void OnLogError( string condition, string stackTrace, LogType type)
		{
			if(!m_debug)
			{
				return;
			}
			// Only LogType.Error is reported; exceptions, asserts and warnings are not.
			if(type == LogType.Error)
			{
				SendError(condition, stackTrace);
			}
		}

		static private UnityEngine.Application.LogCallback csz;
		static private  string deviceName = string.Empty;
	}
}
