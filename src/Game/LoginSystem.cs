/*
 * Keeps the client's login-phase state and drives the path from account entry to entering the
 * game. Request methods check input, fill protobuf messages and send them over TCPConnection,
 * often holding WaitForResponse open. The matching Receive and Response handlers store the token,
 * the server lists and the character list, which the selection UI later reads through the getters.
 * Account, token and registration password are persisted in PlayerPrefs, and ReqLogin reads the
 * saved password back from there. InitScene must run on the active selection scene before the
 * ChangeScene methods or GetStandModelTran, because they use the root objects it caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AI;
using DG.Tweening;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Pool;
using Util.SingleInstance;

namespace Game
{
	public class LoginSystem : SingleInstance<LoginSystem>
	{
		/// <summary>
		/// One slot per career, indexed by career value minus one. The constructor fills all six,
		/// so GetLoginCharacterInfo finds no null slot for values 1 to 6.
		/// </summary>
		private LoginCharacterInfo[] m_characterList;
		/// <summary>
		/// Servers whose level is above zero. The list is rebuilt from m_server_list on every login
		/// reply and on every GetLastServer call.
		/// </summary>
		private List<ServerInfo> m_last_server_list = new List<ServerInfo>();
		/// <summary>
		/// Subset of m_server_list flagged recommend, rebuilt only when a login reply arrives.
		/// </summary>
		private List<ServerInfo> m_recommend_server_list = new List<ServerInfo>();
		public List<ServerInfo> m_server_list = new List<ServerInfo>();
		public Career_Type m_selectCharacterType = Career_Type.ALl_Career;
		public long UserId { get; private set; }
		public string CurAccount = string.Empty;
		public string ChannelUserToken = string.Empty;
		public string ChannelUserUid = string.Empty;
		public string PassWord = string.Empty;
		public bool CreateRole { get; set; }
		/// <summary>
		/// Characters from the most recent player list, keyed by player id. DeletePlayer removes
		/// entries one at a time.
		/// </summary>
		public Dictionary<long, MainCharacterInfo> m_player_info_Dic = new Dictionary<long, MainCharacterInfo>();
		/// <summary>
		/// Root objects of the selection scene whose names parse as integers. The root named n is
		/// stored at index n-1, matching the career slots.
		/// </summary>
		private GameObject[] m_scene;
		private GameObject m_xuanren_scene;
		public bool isCreatePlayerPanel = true;
		public UserModel UserModel = null;
		public ServerInfo CurServerInfo = null;
		public bool isReceiRegVfCode;
		public bool isReceiFindPwdVfCode;
		public long m_userid; 
		public bool back_serverList;
		public long selectPlayerid;
		public bool bShowServerPanel;

		/// <summary>
		/// Player ids from the previous player list. It stays null until the first list arrives, so
		/// the first list never reports a created role to the SDK.
		/// </summary>
		private List<long> playerIdsTemp;
		public bool isReturnLogin;

		/// <summary>
		/// Both arrays have six entries. They are indexed by career value minus one, so a career
		/// value above six would fall outside them.
		/// </summary>
		public LoginSystem()
		{
			m_characterList = new LoginCharacterInfo[6];
			m_scene = new GameObject[6];
			for (var i = 0; i < 6; i++)
			{
				m_characterList[i] = new LoginCharacterInfo();
			}
		}

		/// <summary>
		/// Stores the account and token (both persisted), replaces the server list and derives the
		/// last-played and recommended subsets. It then releases the wait that ReqLogin retained.
		/// </summary>
		public void ReceiveLoginSuccessMsg(Login_ResTokenLoginMessage _msg)
		{
			SaveLoginAccount(_msg.account);
			SaveLoginToken(_msg.token);
			UserId = _msg.userID;
			m_server_list.Clear();
			m_server_list.AddRange(_msg.serverlist);
			m_recommend_server_list.Clear();
			m_last_server_list.Clear();
			foreach (ServerInfo info in m_server_list)
			{
				if (info.level > 0)
				{
					m_last_server_list.Add(info);
				}
			}
			m_recommend_server_list.Clear();
			for (int i = 0; i < m_server_list.Count; i++)
			{
				if (m_server_list[i].recommend==true)
				{
					m_recommend_server_list.Add(m_server_list[i]);
				}
			}
			WaitForResponse.Release();
		}

		/// <summary>
		/// Rebuilds the character dictionary and the career slots from the server's player list,
		/// then picks the career that the selection UI preselects.
		/// </summary>
		public void ReceiveAllCharacterInfoMsg(ResPlayerListMessage msg)
		{
			m_player_info_Dic.Clear();
			var _characterLen = m_characterList.Length;
			for (var i = 0; i < _characterLen; i++)
			{
				// Every slot is reset to not created, with its career set to index plus one,
				// before the new list is read.
				m_characterList[i].m_create = false;
				m_characterList[i].m_career = (Career_Type)(i + 1);
			}
			var _playerCnt = msg.playerlist.Count;
			if (playerIdsTemp == null)
			{
				playerIdsTemp = new List<long>();
			}
			else
			{
				// A longer list than last time means a role was created since. Each id not seen
				// before is reported to the SDK when SDK login is on. For example, previous ids
				// {5} and new ids {5, 9} report only 9. An equal or shorter list reports nothing.
				if (_playerCnt > playerIdsTemp.Count)
				{
					foreach (var t in msg.playerlist)
					{
						if (playerIdsTemp.Contains(t.id) == false && AppConst.IsOpenSDKLogin)
						{
							QuickSDKManager.CreateRole(t);
						}
					}
				}
				playerIdsTemp.Clear();
			}

			foreach (var t in msg.playerlist)
			{
				playerIdsTemp.Add(t.id);
			}
			// With no characters the preselection is Assassin. Otherwise the value set inside the
			// loop is replaced by beforeLoginJob from the message.
			if (_playerCnt == 0)
			{
				m_selectCharacterType = Career_Type.Assassin;
			}
			else
			{
				for (var i = 0; i < _playerCnt; i++)
				{
					var info = msg.playerlist[i];
					var _item = new MainCharacterInfo();
					_item.ChangeSelectPlayerInfo(msg.playerlist[i]);
					m_selectCharacterType = (Career_Type)info.job;
					// Dictionary.Add throws on a repeated key. The dictionary is cleared at the
					// top, so ids from an earlier list cannot collide.
					m_player_info_Dic.Add(info.id, _item);
				}
				m_selectCharacterType = (Career_Type)msg.beforeLoginJob;
			}
			// A value of ALl_Career, for example from beforeLoginJob, falls back to Warrior.
			switch (m_selectCharacterType)
			{
				case Career_Type.ALl_Career:
					m_selectCharacterType = Career_Type.Warrior;
					break;
			}
			m_userid = msg.userid;
		}

		/// <summary>
		/// Applies the full player info to the main character and switches to Game_Play before
		/// notifying the SDK. CreateRole is reset here, so the flag covers only one entry.
		/// </summary>
		public void ReceivePlayerInfoMsg(ResPlayerInfoMessage _msg)
		{
			MainCharacterBase.instance.mInfo.ChangeInfo(_msg);
			GameStateMachine.Instance.ChangeState(GameStateEnum.Game_Play);
			
			if (AppConst.IsOpenSDKLogin)
			{
				if (CreateRole)
				{
					CreateRole = false;
					QuickSDKManager.EnterGame();
				}
				else
				{
					QuickSDKManager.EnterGame();
				}
			}
		}

		/// <summary>
		/// Keys carry the Application.dataPath suffix, so installs in different locations keep
		/// separate saved values.
		/// </summary>
		public string GetLoginAccount()
		{
			return PlayerPrefs.GetString("LoginAccount" + Application.dataPath);
		}


		public string GetRegAccount()
		{
			return PlayerPrefs.GetString("RegAccount" + Application.dataPath);
		}

		public string GetRegPwd()
		{
			return PlayerPrefs.GetString("RegPwd" + Application.dataPath, string.Empty);
		}

		public bool CheckHaveCreatedPlayer()
		{
			return m_player_info_Dic.Count > 0;
		}

		public void SaveLoginAccount(string _account)
		{
			PlayerPrefs.SetString("LoginAccount" + Application.dataPath, _account);
		}

		public void SaveLoginToken(string _token)
		{
			ChannelUserToken = _token;
			PlayerPrefs.SetString("LoginToken" + Application.dataPath, _token);
		}

		public string GetLoginToken()
		{
			return PlayerPrefs.GetString("LoginToken" + Application.dataPath, string.Empty);
		}

		public void SaveRegAccount(string _regAcc)
		{
			PlayerPrefs.SetString("RegAccount" + Application.dataPath, _regAcc);
		}

		public void SaveRegPwd(string _regPwd)
		{
			PlayerPrefs.SetString("RegPwd" + Application.dataPath, _regPwd);
		}

		/// <summary>
		/// Unlike the account keys, the server keys have no dataPath suffix. A missing key reads as
		/// 0 or as an empty string.
		/// </summary>
		public uint GetLoginServerId()
		{
			return (uint)PlayerPrefs.GetInt("LoginServerId");
		}

		public string GetLoginServerName()
		{
			return PlayerPrefs.GetString("LoginServerName");
		}

		/// <summary>
		/// Uses UserId from the login reply, so it is meaningful only after ReceiveLoginSuccessMsg.
		/// </summary>
		public void ReqServerList()
		{
			var _msg = new Login_ReqGameListMessage();
			_msg.userID = LoginSystem.instance.UserId;
			_msg.channel = AppConst.Chanel;
			TCPConnection.Instance.Send((int)_msg.msgID, _msg);
		}

		/// <summary>
		/// Records the chosen server both here and in GameGlobalData before sending. ReqBackPerson
		/// later reads the id back from GameGlobalData. WaitForResponse is then held for the reply.
		/// </summary>
		public void SelectLoginServer(ServerInfo _info)
		{
			CurServerInfo = _info;
			GameGlobalData.instance.m_loginServerID = _info.id;
			GameGlobalData.instance.m_loginServerName = _info.name;
			var _msg = new ReqSelectServerMessage();
			_msg.serverID = (int)_info.id;
			TCPConnection.Instance.Send((int)_msg.msgID, _msg);
			WaitForResponse.Retain();
		}

		/// <summary>
		/// ReturnLoginOut and ReturnServerSelect pass 1 and ReturnCharacterSelect passes 2. The
		/// player id is read from MainCharacterBase, so the main character must still exist.
		/// </summary>
		public void ReqLoginOutGame(int type)
		{
			var _msg = new Login_ReqLoginOutGameMessage();
			_msg.playerID = MainCharacterBase.instance.mInfo.ID;
			_msg.type = type;
			TCPConnection.Instance.Send((int)_msg.msgID, _msg);
		}

		/// <summary>
		/// On success it logs in with the account that ReqRegist saved. ReqLogin then reads the
		/// password that SaveRegPwd stored.
		/// </summary>
		public void ResponseRegister(ResRegisterUserMessage msg)
		{
			if (msg.status)
			{
				var _cacheAcc = GetRegAccount();
				if (_cacheAcc != string.Empty)
				{
					ReqLogin(_cacheAcc);
				}
			}
		}

		/// <summary>
		/// ReqRetrievePassword saved the phone as the registration account, so a success logs
		/// straight in with the new password.
		/// </summary>
		public void ResponseForget(ResRetrievePasswordMessage msg)
		{
			Debug.Log("ResRetrievePasswordMessage33333333333336666666666");
			if (msg.status)
			{
				var _cacheAcc = GetRegAccount();
				if (_cacheAcc != string.Empty)
				{
					ReqLogin(_cacheAcc);
				}
			}
		}

		/// <summary>
		/// Type 1 sets the registration flag and type 2 the password-retrieval flag. Any other type
		/// changes nothing.
		/// </summary>
		public void ResponseVfCode(ResSendVerificationCodeMessage msg)
		{
			if (msg.type==1)
			{
				isReceiRegVfCode = msg.status;
			}
			if (msg.type==2)
			{
				isReceiFindPwdVfCode = msg.status;
			}
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, each raising its own tip: network,
		/// empty phone, phone format, empty code, empty password, then a password shorter than six
		/// characters. Phone and password are saved only after sending, so ResponseForget can log
		/// in with them.
		/// </summary>
		public void ReqRetrievePassword(string phoneNum,string vfCode,string pwd)
		{
			if (TCPConnection.Instance.CheckNetwork() == false)
			{
				return;
			}
			if (string.IsNullOrEmpty(phoneNum))
			{
				GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001268));
				return;
			}
			if (CheckPhone(phoneNum) == false)
			{
				GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001269));
				return;
			}
			if (string.IsNullOrEmpty(vfCode))
			{
				GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001270));
				return;
			}
			if (string.IsNullOrEmpty(pwd))
			{
				GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001271));
				return;
			}
			if (pwd.Length < 6)
			{
				GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001272));
				return;
			}
			ReqRetrievePasswordMessage _msg = new ReqRetrievePasswordMessage();
			_msg.phone = phoneNum;
			_msg.verificationCode = vfCode;
			_msg.password = pwd;
			TCPConnection.Instance.Send(301013, _msg);
			SaveRegAccount(phoneNum);
			SaveRegPwd(pwd);
			WaitForResponse.Retain();
		}

		/// <summary>
		/// Field checks apply only to PhoneReg. Other types send whatever account and password were
		/// given, and the account fills both username and phone.
		/// </summary>
		public void ReqRegist(string account, string securityCode, string pwd, RegUserType type)
		{
			if (TCPConnection.Instance.CheckNetwork() == false)
			{
				return;
			}
			if (type == RegUserType.PhoneReg)
			{
				if (string.IsNullOrEmpty(account))
				{
					GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001268));
					return;
				}
				if (CheckPhone(account) == false)
				{
					GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001269));
					return;
				}
				if (string.IsNullOrEmpty(securityCode))
				{
					GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001270));
					return;
				}
				if (string.IsNullOrEmpty(pwd))
				{
					GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001271));
					return;
				}
				if (pwd.Length < 6)
				{
					GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001272));
					return;
				}
			}
			
			ReqRegisterUserMessage _msg = new ReqRegisterUserMessage();
			_msg.imei = SystemInfo.deviceUniqueIdentifier;
			_msg.username = account;
			_msg.phone = account;
			_msg.os = SystemInfo.operatingSystem;
			_msg.screen = Screen.width + "x" + Screen.height;
			_msg.version = Application.version;
			_msg.channel = AppConst.Chanel;
			_msg.osVersion =Environment.OSVersion.Version.ToString();
			_msg.deviceInfo = SystemInfo.deviceName;
			_msg.password = pwd;
			_msg.verificationCode = securityCode;
			_msg.type = (int)type;
			TCPConnection.Instance.Send(301007, _msg);
			WaitForResponse.Retain();	
			// Saved after the send, so ResponseRegister can log in with these values when the
			// reply reports success.
			SaveRegAccount(account);
			SaveRegPwd(pwd);
		}

		/// <summary>
		/// Sends only the random-name request, without holding WaitForResponse.
		/// </summary>
		public void ReqRegistFast()
		{
			if (TCPConnection.Instance.CheckNetwork() == false)
			{
				return;
			}
			ReqRandomUserNameMessage msg = new ReqRandomUserNameMessage();
			TCPConnection.Instance.Send(301011, msg);
		}

		/// <summary>
		/// Returns true only when the phone passes CheckPhone and the request was sent. Otherwise
		/// it shows a tip and returns false.
		/// </summary>
		public bool ReqSendVerificationCode(string phoneNum, SendVerificationCodeType type)
		{
			if (CheckPhone(phoneNum))
			{
				var _msg = new ReqSendVerificationCodeMessage();
				_msg.phone = phoneNum;
				_msg.type = (int)type;
				TCPConnection.Instance.Send(301009, _msg);
				return true;
			}
			else
			{
				Debug.Log("手机号码不合法");
				GameEventManager.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(60001264));
				return false;
			}
		}

		/// <summary>
		/// The length must be exactly 11 before the pattern is tried. For example, 13812345678
		/// passes: 138 matches the 13[0-9] branch and eight digits follow. 12012345678 fails
		/// because no branch starts with 12.
		/// </summary>
		private bool CheckPhone(string phoneNum)
		{
			if (phoneNum.Length != 11)
			{
				return false;
			}
			string pattern = @"^((13[0-9])|(14[5|7])|(15([0-3]|[5-9]))|(17[013678])|(18[0,5-9]))\d{8}$";
			bool _match = Regex.IsMatch(phoneNum, pattern);
			return _match;
		}
		

		/// <summary>
		/// The password is saved first because ReqLogin reads it from PlayerPrefs rather than
		/// taking it as a parameter.
		/// </summary>
		public void BtnLoginClick(string account, string pwd)
		{
			SaveRegPwd(pwd);
			ReqLogin(account);
		}

		/// <summary>
		/// Name caches that GetRandomNameBySex fills once, the first time it is called.
		/// </summary>
		private bool bInitNameData = false;
		List<string> xingNameList = new List<string>();
		List<string> nanShuangList = new List<string>();
		List<string> nvShuangList = new List<string>();
		List<string> nanDanList = new List<string>();
		List<string> nvDanList = new List<string>();
		/// <summary>
		/// The password always comes from PlayerPrefs, so callers save it beforehand. If the
		/// network check fails, nothing is sent and DisconnectHelper starts a reconnect.
		/// WaitForResponse is reset before retaining, so the login holds exactly one wait, which
		/// ReceiveLoginSuccessMsg releases.
		/// </summary>
		public void ReqLogin(string account, int loginType = 0)
		{
			Hashtable ha = new Hashtable();
			var pwd = GetRegPwd();
			ha["deviceUniqueIdentifier"] = SystemInfo.deviceUniqueIdentifier;
			ha["deviceType"] = SystemInfo.deviceType;
			ha["operatingSystem"] = SystemInfo.operatingSystem;
			ha["processorType"] = SystemInfo.processorType;
			ha["systemMemorySize"] = SystemInfo.systemMemorySize;
			ha["graphicsDeviceName"] = SystemInfo.graphicsDeviceName;
			ha["graphicsDeviceVersion"] = SystemInfo.graphicsDeviceVersion;
			ha["isRobot"] = GameDefine.IsRobot;
			if (TCPConnection.Instance.CheckNetwork())
			{
				var _msg = new Login_ReqTokenLoginMessage();
				_msg.username = account;
				_msg.version = Application.version;
				_msg.imei = SystemInfo.deviceUniqueIdentifier;
				_msg.os = SystemInfo.operatingSystem;
				_msg.screen = Screen.width + "x" + Screen.height;
				_msg.channel = AppConst.Chanel;
				_msg.loginType = loginType;
				_msg.deviceInfo = SystemInfo.deviceName;
				_msg.osVersion = Environment.OSVersion.Version.ToString();
				// For channel "101" the channel string itself is sent as the token. Every other
				// channel sends the token stored by SaveLoginToken or set directly on
				// ChannelUserToken.
				if (AppConst.Chanel == "101")
				{
					_msg.token = AppConst.Chanel;
				}
				else
				{
					_msg.token = LoginSystem.instance.ChannelUserToken;
				}
				_msg.password = pwd;
				_msg.info = ChannelUserUid + "_" + QuickSDKManager.ChannelType();
				_msg.sonChannelId = QuickSDKManager.ChannelType();
				TCPConnection.Instance.Send(301001, _msg);
				WaitForResponse.Reset();
				WaitForResponse.Retain();
				// CurAccount is set only when a request was actually sent. ReturnServerSelect
				// reuses it to log in again.
				LoginSystem.instance.CurAccount = account;
			}
			else
			{
				DisconnectHelper.Instance.Reset();
				DisconnectHelper.Instance.OnReconnect();
			}
		}

		public void ReqBackPerson()
		{
			var _msg = new ReqBackPersonMessage();
			_msg.userID = LoginSystem.instance.UserId;
			_msg.serverID = (int)GameGlobalData.instance.m_loginServerID;
			TCPConnection.Instance.Send((int)_msg.msgID, _msg);
		}

		/// <summary>
		/// Holds the wait while the login scene loads. The callback hides the panels, sets
		/// isReturnLogin and enters the Login state before releasing. The logout request goes out
		/// at once, before the load finishes.
		/// </summary>
		public void ReturnLoginOut()
		{
			UIFrameWork.WaitForResponse.Retain();
			SceneLoader.LoadScene("denglujiemian", (b) =>
			{
				UIManager.Instance.HideAllOpenPanel();
				isReturnLogin = true;
				GameStateMachine.Instance.ChangeState(GameStateEnum.Login);
				UIFrameWork.WaitForResponse.Release();
			}, null);
			ReqLoginOutGame(1);
		}

		/// <summary>
		/// Same scene return as ReturnLoginOut, but the callback logs in again with CurAccount, so
		/// a fresh login reply refills the server list.
		/// </summary>
		public void ReturnServerSelect()
		{
			UIFrameWork.WaitForResponse.Retain();
			SceneLoader.LoadScene("denglujiemian", (b) =>
			{
				UIManager.Instance.HideAllOpenPanel();
				UIFrameWork.WaitForResponse.Release();
				GameStateMachine.Instance.ChangeState(GameStateEnum.Login);
				ReqLogin(LoginSystem.instance.CurAccount);
			}, null);
			ReqLoginOutGame(1);
		}

		public void ReturnCharacterSelect()
		{
			ReqLoginOutGame(2);
		}

		/// <summary>
		/// Disposes pools and resets managers, tweens, triggers, coroutines and the main character,
		/// so a later session starts without leftover game objects. The login state held in this
		/// class is left as it is.
		/// </summary>
		public void ReturnClear()
		{
			GameObjectPoolManager.instance.Dispose();
			ProtoNetWorkMessage.ProcesserMapObjectEnterMapResponse.Reset();
			bShowServerPanel = false;
			MainCharacterAIHelper.isAutoRunning = false;
			BaseManager<MainCharacterAIHelper>.Instance.AIRecoverNone();
			BaseManager<CharacterManager>.instance.ReleaseAllCharacter();
			GameEventManager.instance.Clear();
			BaseManager<AudioManager>.instance.ClearAudio();
			ManagerCollect.instance.ResetAllData();
			DOTween.Clear();
			MainCharacterBase.DestroyThis();
			GameGlobalData.instance.m_reconnection = false;
			UIManager.Instance.DisposeGameUI();
			TriggerManager.instance.Clear();
			BaseManager<PetAPI>.Instance.Dispose();
			SceneManager.instance.CurScene = null;
			BaseManager<BattleManager>.instance.Clear();
			CoroutineProvider.I.StopAllCoroutines();
			UIManager.Instance.HideUI("ui_dead_panel");
		}

		/// <summary>
		/// TryParse leaves channelId at 0 when AppConst.Chanel is not numeric, and that 0 is what
		/// gets sent.
		/// </summary>
		public void ReqNotice()
		{
			var message = new ReqNoticeMessage();
			int channelId;
			int.TryParse(AppConst.Chanel, out channelId);
			message.channelId = channelId;
			TCPConnection.instance.Send(MID.ReqNotice, message);
		}

		/// <summary>
		/// Career value n maps to slot n-1, for example value 1 returns m_characterList[0].
		/// </summary>
		public LoginCharacterInfo GetLoginCharacterInfo(Career_Type type)
		{
			return m_characterList[(int)type - 1];
		}

		public MainCharacterInfo GetPlayerInfo(long ID)
		{
			if (m_player_info_Dic.ContainsKey(ID))
			{
				return m_player_info_Dic[ID];
			}
			else
			{
				return null;
			}
		}

		public void DeletePlayer(long ID)
		{
			if (m_player_info_Dic.ContainsKey(ID))
			{
				m_player_info_Dic.Remove(ID);
			}
		}

		public List<ServerInfo> GetLastServer()
		{
			m_last_server_list.Clear();
			foreach (var _info in m_server_list)
			{
				if (_info.level > 0)
				{
					m_last_server_list.Add(_info);
				}
			}
			return m_last_server_list;
		}

		public List<ServerInfo> GetRecommendServer()
		{
			return m_recommend_server_list;
		}

		public List<ServerInfo> GetAllServer()
		{
			return m_server_list;
		}

		/// <summary>
		/// Returns pages of ten servers. Index 2 covers positions 20 to 29, trimmed to the list
		/// count, and an index past the end yields an empty list.
		/// </summary>
		public List<ServerInfo> GetServerByIndex(int index)
		{
			List<ServerInfo> sListTemp = new List<ServerInfo>();
			for (int i = 10 * index; i < (10 * index) + 10; i++)
			{
				if (i < m_server_list.Count)
				{
					sListTemp.Add(m_server_list[i]);
				}
			}
			return sListTemp;
		}
		public int GetAllServerCount()
		{
			return m_server_list.Count;
		}
		
		/// <summary>
		/// Linear search that returns the first server with a matching id, or null when no server
		/// has that id.
		/// </summary>
		public ServerInfo GetServerInfo(uint _id)
		{
			for (var i = 0; i < m_server_list.Count; i++)
			{
				if (m_server_list[i].id == _id)
				{
					return m_server_list[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Only the man mesh of slot index 1 is destroyed. The other slots keep their references.
		/// </summary>
		public void Clear()
		{
			var _scenelen = m_characterList.Length;
			for (var i = 0; i < _scenelen; i++)
			{
				if (i == 1 && m_characterList[i].m_manMesh != null)
				{
					UnityEngine.Object.DestroyImmediate(m_characterList[i].m_manMesh);
				}
			}
		}


		/// <summary>
		/// Maps numerically named roots to career slots and the root named xuanren to
		/// m_xuanren_scene. It then caches each slot's stand models and hides them.
		/// </summary>
		public void InitScene()
		{
			var _roots = UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
			for (var i = 0; i < _roots.Length; ++i)
			{
				var _index = 0;
				if (int.TryParse(_roots[i].name, out _index))
				{
					m_scene[_index - 1] = _roots[i];
				}
				else if (_roots[i].transform.name == "xuanren")
				{
					m_xuanren_scene = _roots[i];
				}
			}
			if (m_scene[0] == null)
			{
				DebugHelper.Log("never find 1 scene", DebugTypeEnum.Base);
			}
			if (m_scene[1] == null)
			{
				DebugHelper.Log("never find 2 scene", DebugTypeEnum.Base);
			}
			for (var i = 0; i < m_scene.Length; ++i)
			{
				if (m_scene[i] != null)
				{
					// Adding one to _type maps index i back to slot i. For example, root "3" sits
					// at m_scene[2] and fills m_characterList[2].
					var _type = (Career_Type)i;
					var _info = LoginSystem.instance.GetLoginCharacterInfo(_type + 1);
					var _tran = m_scene[i].transform.Find("standPos");
					if (_tran != null)
					{
						var _childs = _tran.transform.childCount;
						for (var j = 0; j < _childs; ++j)
						{
							var _child = _tran.transform.GetChild(j);
							// Child names are parsed as Sex_Type numbers, and int.Parse throws on
							// a non-numeric child name. Any value other than Man becomes the woman
							// mesh. All models start hidden.
							var _sex = (Sex_Type)int.Parse(_child.name);
							if (_sex == Sex_Type.Man)
							{
								_info.m_manMesh = _child.gameObject;
							}
							else
							{
								_info.m_womanMesh = _child.gameObject;
							}
							_child.gameObject.SetActive(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Activates the xuanren root as a side effect. Relies on InitScene having found it.
		/// </summary>
		public Transform GetStandModelTran()
		{
			m_xuanren_scene.SetActive(true);
			var _tran = m_xuanren_scene.transform.Find("standPos");
			return _tran;
		}

		public void ChangeSceneEnable()
		{
			foreach (var _root in m_scene)
			{
				if (_root != null)
				{
					_root.SetActive(false);
				}
			}
			m_xuanren_scene.SetActive(false);
		}

		/// <summary>
		/// Shows only the root for the given career, with career value n showing m_scene[n-1]. All
		/// other roots and xuanren are hidden.
		/// </summary>
		public void ChangeScene(Career_Type type)
		{
			for (var i = 0; i < m_scene.Length; ++i)
			{
				if (m_scene[i] != null)
				{
					if ((int)type == i + 1)
					{
						m_scene[i].SetActive(true);
					}
					else
					{
						m_scene[i].SetActive(false);
					}
				}
			}
			m_xuanren_scene.SetActive(false);
		}

		/// <summary>
		/// Hides every career root and shows xuanren instead.
		/// </summary>
		public void ChangeCreatedScene(Career_Type type)
		{
			for (var i = 0; i < m_scene.Length; ++i)
			{
				if (m_scene[i] != null)
				{
					m_scene[i].SetActive(false);
				}
			}
			m_xuanren_scene.SetActive(true);
		}

		/// <summary>
		/// On the first call the name table is split into five lists by m_type 0 to 4. A name is a
		/// random entry from the type 0 list plus a suffix from one of two sex-specific lists.
		/// Random.Range(0, 2) returns 0 or 1, so each suffix list is picked half the time.
		/// </summary>
		public string GetRandomNameBySex(Sex_Type type)
		{
			var _name = string.Empty;
			if (!bInitNameData)
			{
				var _dict = Random_nameDefManager.instance.data;
				foreach (var item in _dict)
				{
					if (item.Value.m_type == 0)
					{
						xingNameList.Add(item.Value.m_name);
					}
				}
				foreach (var item in _dict)
				{
					if (item.Value.m_type == 1)
					{
						nanShuangList.Add(item.Value.m_name);
					}
				}
				foreach (var item in _dict)
				{
					if (item.Value.m_type == 2)
					{
						nvShuangList.Add(item.Value.m_name);
					}
				}
				foreach (var item in _dict)
				{
					if (item.Value.m_type == 3)
					{
						nanDanList.Add(item.Value.m_name);
					}
				}
				foreach (var item in _dict)
				{
					if (item.Value.m_type == 4)
					{
						nvDanList.Add(item.Value.m_name);
					}
				}
				bInitNameData = true;
			}
			if (type == Sex_Type.Man)
			{
				int sexSrand = UnityEngine.Random.Range(0, 2);
				string heFix=string.Empty;
				if(sexSrand==0)
				{
					heFix = nanShuangList[UnityEngine.Random.Range(0, nanShuangList.Count)];
				}
				else
				{
					heFix = nanDanList[UnityEngine.Random.Range(0, nanDanList.Count)];
				}
				_name = xingNameList[UnityEngine.Random.Range(0, xingNameList.Count)] + heFix;
			}
			else
			{
				int sexSrand = UnityEngine.Random.Range(0, 2);
				string heFix = string.Empty;
				if (sexSrand == 0)
				{
					heFix = nvShuangList[UnityEngine.Random.Range(0, nvShuangList.Count)];
				}
				else
				{
					heFix = nvDanList[UnityEngine.Random.Range(0, nvDanList.Count)];
				}
				_name = xingNameList[UnityEngine.Random.Range(0, xingNameList.Count)] + heFix;
			}
			return _name;
		}

		/// <summary>
		/// Static, so it needs no LoginSystem instance. CollectionManager is disposed only if its
		/// instance exists.
		/// </summary>
		public static void OnLeaveGame()
		{
			GameObjectPoolManager.instance.Dispose();
			if (CollectionManager.instance != null)
			{
				CollectionManager.instance.Dispose();
			}
		}
	}
}
