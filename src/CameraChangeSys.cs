/*
 * Watches three game events (entering a map, levelling up, tasks being added) and opens
 * "ui_camera_exchange_panel" when an entry in LockSightDefManager's data matches. Type 3 entries
 * fire on the first map entry, type 1 entries fire on an exact level, and type 2 entries fire on a
 * matching task model ID. What has already been shown is kept in PlayerPrefs under keys prefixed
 * with the main character's name, so each character has its own record. Awake registers the
 * handlers and OnDestroy removes them.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.SingleInstance;

public class CameraChangeSys : MonoBehaviour
{
	/// <summary>
	/// Default key only; Awake and OnMapChanged replace it with the character name plus this
	/// suffix, e.g. "Hero1000300".
	/// </summary>
	private string taskId = "1000300";
	private string enterOneId = "1000301";
	/// <summary>
	/// Comma-separated task model IDs that have already opened the panel, mirrored in PlayerPrefs
	/// under taskId.
	/// </summary>
	private string taskStr;
	/// <summary>
	/// Non-empty once the map-entry panel has been shown for the current character.
	/// </summary>
	private string enterOneStr;
	private string roleName;
	/// <summary>
	/// Set in Awake, so it points at the most recently woken instance.
	/// </summary>
	public static CameraChangeSys I;


	/// <summary>
	/// Removing each handler before adding it keeps repeated calls from subscribing the same
	/// handler twice, as long as RemoveEvent drops a matching delegate.
	/// </summary>
	public void RegisterEvent()
	{
		SingleInstance<GameEventManager>.Instance.RemoveEvent (Game.GameEventEnum.MainCharacterMapEnter, OnMapChanged);
		SingleInstance<GameEventManager>.instance.RemoveEvent (Game.GameEventEnum.MainCharacterLevelUp, LevelUp);
		SingleInstance<GameEventManager>.instance.RemoveEvent<List<TaskRecord>> (Game.GameEventEnum.Task_Add, TakeTask);

		SingleInstance<GameEventManager>.Instance.AddEvent (Game.GameEventEnum.MainCharacterMapEnter, OnMapChanged);
		SingleInstance<GameEventManager>.instance.AddEvent (Game.GameEventEnum.MainCharacterLevelUp, LevelUp);
		SingleInstance<GameEventManager>.instance.AddEvent<List<TaskRecord>> (Game.GameEventEnum.Task_Add, TakeTask);
	}
	private void Awake()
	{
		I = this;
		// Requires MainCharacterBase and its mInfo to exist before this component wakes.
		string characterName = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
		taskId = characterName + "1000300";
		enterOneId = characterName + "1000301";

		// PlayerPrefs.GetString returns an empty string for a missing key.
		taskStr = PlayerPrefs.GetString(taskId);
		enterOneStr = PlayerPrefs.GetString(enterOneId);

		RegisterEvent ();
	}
	private void OnEnable() {
	}
	private void OnDisable() {
	}

	private void OnDestroy(){
		SingleInstance<GameEventManager>.Instance.RemoveEvent (Game.GameEventEnum.MainCharacterMapEnter, OnMapChanged);
		SingleInstance<GameEventManager>.instance.RemoveEvent (Game.GameEventEnum.MainCharacterLevelUp, LevelUp);
		SingleInstance<GameEventManager>.instance.RemoveEvent<List<TaskRecord>> (Game.GameEventEnum.Task_Add, TakeTask);
	}


	/// <summary>
	/// Rebuilds the keys because the active character may have changed. This method writes "111" to
	/// PlayerPrefs but leaves enterOneStr unchanged; the next call re-reads the flag from
	/// PlayerPrefs first.
	/// </summary>
	private void OnMapChanged(){
		string newRoleName = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
		taskId = newRoleName + "1000300";
		enterOneId = newRoleName + "1000301";

		taskStr = PlayerPrefs.GetString(taskId);
		enterOneStr = PlayerPrefs.GetString(enterOneId);

		Dictionary<int, LockSightDef> datas = SingleInstance<LockSightDefManager>.Instance.data;
		if (string.IsNullOrEmpty (enterOneStr)) {
			// ShowUI and SetString run once for every type 3 entry, not just for the first one.
			foreach (KeyValuePair<int, LockSightDef> def in datas) {
				if (def.Value.m_type == 3) {
						UIManager.Instance.ShowUI("ui_camera_exchange_panel");
						PlayerPrefs.SetString (enterOneId, "111");
				}
			}
		}
	}
	private void LevelUp(){
		Dictionary<int, LockSightDef> datas = SingleInstance<LockSightDefManager>.Instance.data;
		int level = 0;
		level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;

		bool shouldOpen = false;
		foreach (KeyValuePair<int, LockSightDef> def in datas) {
			// Needs an exact match: an entry with m_value 20 opens only on reaching level 20.
			// Nothing is saved, so this check is not limited to once per character.
			if (def.Value.m_type == 1 && (level) == def.Value.m_value) {
				shouldOpen = true;
				break;
			}
		}
		if (shouldOpen) {
			UIManager.Instance.ShowUI("ui_camera_exchange_panel");
		}
	}

	private void TakeTask(List<TaskRecord> record){
		if (string.IsNullOrEmpty (taskStr)) {
			taskStr = string.Empty;
		}
		// With an empty record, Split yields a single "", and TryParse turns that into key 0.
		string[] strs = taskStr.Split(',');
		Dictionary<int, LockSightDef> datas = SingleInstance<LockSightDefManager>.Instance.data;
		int key = 0;
		bool shouldOpen = false;
		for (int i = 0; i < record.Count; i++) {
			bool isContain = false;
			for (int j = 0; j < strs.Length; j++) {
				int.TryParse (strs [j], out key);
				if (record [i].modelID == key) {
					isContain = true;
					break;
				}
			}
			// Once any record is found already saved, the remaining records are not examined.
			if (isContain) {
				break;
			}
			foreach (KeyValuePair<int, LockSightDef> def in datas) {
				if (def.Value.m_type == 2 && record [i].modelID == def.Value.m_value) {
						shouldOpen = true;
						// Starting from "", the first save gives ",5001" and the next gives
						// ",5001,5002".
						if (taskStr.EndsWith (",")) {
							taskStr += record [i].modelID;
						} else {
							taskStr = taskStr + "," + record [i].modelID;
						}
						PlayerPrefs.SetString (taskId, taskStr);
						Debug.Log ("摄像头监视保存任务: " + taskStr);
						break;
				}
			}
		}

		if (shouldOpen) {
			UIManager.Instance.ShowUI("ui_camera_exchange_panel");
		}
	}

	public void Check(int taskId){
	}
}
