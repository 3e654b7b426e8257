/*
 * Turns chat shortcut words into inline face markup. On first use it builds a lookup keyed by each
 * face definition's shortcut word, taken from ChatFaceDefManager, and keeps it for later calls.
 * ConverToFaceContent then replaces every occurrence of each key with a tag that carries the icon
 * name and size.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;

/// <summary>
/// 聊天表情数据
/// </summary>
public class ChatFaceData : BaseManager<ChatFaceData>
{
	private Dictionary<string, ChatFaceDef> checkData;
	private Dictionary<string, ChatFaceDef> CheckData {
		get {
			if (checkData == null) {
				checkData = new Dictionary<string, ChatFaceDef> ();
				foreach (var item in SingleInstance<ChatFaceDefManager>.instance.data) {
					// When two definitions share a shortcut word, the first one seen is kept, and
					// each later one is logged and skipped.
					if (checkData.ContainsKey (item.Value.m_shortcutWord)) {
						Debug.Log ("聊天表:shortcutWord字段数据重复:" + item.Value.m_shortcutWord);
						continue;
					}
					checkData.Add (item.Value.m_shortcutWord, item.Value);
				}
			}
			return checkData;
		}
	}

	public string ConverToFaceContent (string content)
	{
		if (string.IsNullOrEmpty (content)) {
			return content;
		}
		// Keys are replaced in dictionary order, and every pass runs over the text as changed by
		// the passes before it.
		foreach (var item in CheckData) {
			if (content.Contains (item.Key)) {
				content = content.Replace (item.Key, "</" + item.Value.m_iconName + "=" + item.Value.m_size + "/>");
			}
		}
		return content;
	}

    public override void Init()
    {
        ;
    }

	public override void Dispose ()
	{
		return;
	}

	public override void Free ()
	{
		return;
	}
}
