/*
 * Team UI list rows that fill Unity UI widgets from server relation or team records and pass
 * button presses on to the team manager or the interaction panel. Each UpdateItem stores the id or
 * record it was given, so the button handlers act on the last entry shown and must only run after
 * UpdateItem. Sprites and the 3D character model load through callbacks, so images appear after
 * UpdateItem returns. The team-target rows return false for definitions above the player's level,
 * and on selection they only raise an event carrying the definition id.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;


namespace UI
{
	/// <summary>
	/// One slot of the player's own team. Clear shows it as an empty "add" slot. UpdateItem shows a
	/// member with a painting and a 3D model parented under modelPos.
	/// </summary>
	public class UIMyTeamItem : MonoBehaviour
	{
		public UnityEngine.UI.Image imageAdd;
		public UnityEngine.UI.Image imagePainting;
		public UnityEngine.UI.Image imageButton;
		public UnityEngine.UI.Text textLevel;
		public UnityEngine.UI.Text textName;
		public UnityEngine.UI.Text textCareer;
		/// <summary>
		/// Model instance attached by the last completed load. It is destroyed before a new one is
		/// requested and in Clear.
		/// </summary>
		private GameObject meshRole;
		public Transform modelPos;

		private ProtoMessage.RelationObject relationObj;
		
		/// <summary>
		/// Shows only the add image and destroys both meshRole and every child of modelPos, so no
		/// model is left under the slot.
		/// </summary>
		public void Clear()
		{
			textLevel.enabled = false;
			textName.enabled = false;
			textCareer.enabled = false;
			imageAdd.enabled = true;
			imagePainting.enabled = false;
			imageButton.enabled = false;
			
			if(meshRole != null)
			{
				GameObject.Destroy(meshRole);
			}

			// Enumerating a Transform yields its direct children. Unity defers Destroy to the end
			// of the frame, so removing children inside this loop does not disturb the
			// enumeration.
			foreach (var item in modelPos)
			{
				if(item != null)
				{
					GameObject.Destroy(((Transform)item).gameObject);
				}
			}

		}
		
		/// <summary>
		/// The painting and the button stay disabled until the painting sprite arrives, since both
		/// are enabled inside its callback.
		/// </summary>
		public void UpdateItem(ProtoMessage.RelationObject obj)
		{
			relationObj = obj;

			textLevel.enabled = true;
			textName.enabled = true;
			textCareer.enabled = true;
			imageAdd.enabled = false;

			textLevel.text = obj.level.ToString();
			textName.text = obj.name; 
			textCareer.text = Util.SingleInstance.SingleInstance<Game.StringMananger>.instance.GetCareerName((ProtoMessage.Career_Type)obj.job);
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerPainting((ProtoMessage.Career_Type)obj.job,(ProtoMessage.Sex_Type)obj.sex),(sprite) => 
			{
				imagePainting.enabled = true;
				imagePainting.sprite = sprite;

				imageButton.enabled = true;
				
    		}, true);

			// Drops the previous model so that only the model of the new member stays attached.
			if(meshRole != null)
			{
				GameObject.Destroy(meshRole);
			}

			// The callback can run after a later UpdateItem has replaced relationObj.
			// CheckOtherModel compares against relationObj at callback time, so a model for an
			// older member is destroyed instead of attached.
			GameDefine.GetCharacterMesh((ProtoMessage.Career_Type)relationObj.job ,(ProtoMessage.Sex_Type)relationObj.sex ,relationObj.weaponUpLevel, relationObj.IntensifyAwaken, LayerMask.NameToLayer("UIModelLayer") ,relationObj.fashionID ,relationObj.equipID, 0,(go)=>
			{
                UITools.AddModelShaderAdapter(go);

				go = CheckOtherModel(go);

				if (go != null)
				{
					this.meshRole = go;
					Util.Helper.AddChild(modelPos, meshRole.transform);
				}
				
            });

		}

		/// <summary>
		/// Builds the expected mesh name from the current member's job, sex and fashionID. Returns
		/// go if its name contains that text; otherwise destroys go and returns null.
		/// </summary>
		private GameObject CheckOtherModel(GameObject go)
		{
			string modelStr = GameDefine.GetCharacterMeshName((ProtoMessage.Career_Type)relationObj.job, (ProtoMessage.Sex_Type)relationObj.sex, relationObj.fashionID);
			if (!go.name.Contains(modelStr))
			{
				GameObject.Destroy(go);
				return null;
			}
			return go;
		}

		/// <summary>
		/// Switches between showing the 3D model and the painting. The null checks let either
		/// widget be unassigned.
		/// </summary>
		public void SetShowMode(bool showMesh)
		{
			if(modelPos != null)
			{
				modelPos.gameObject.SetActive(showMesh);
			}
			if(imagePainting != null)
			{
				imagePainting.gameObject.SetActive(!showMesh);
			}
		}

		/// <summary>
		/// Reads relationObj.id, so UpdateItem must have run first.
		/// </summary>
		public void KickPlayer()
		{
			Util.BaseManager<Game.TeamInfoManager>.Instance.RequestKickOutTeam(this.relationObj.id);
		}

		/// <summary>
		/// Members for which the mercenary manager reports true open no interaction panel.
		/// </summary>
		public void FriendInteractive()
		{
			if(Util.BaseManager<MercenaryManager>.Instance.IsMercenary(relationObj.id))
			{
				return;
			}
			UIFrameWork.UIManager.Instance.ShowUI("ui_interactive_panel", new object[] { this.relationObj.id, GameDefine.INTERACTIVE_FILTER.Team });
		}
	}
}
namespace UI
{
	/// <summary>
	/// Row for a player who can be invited to the team. Its three UpdateItem overloads map a
	/// relation, friend or guild-member record onto the same head, career, level and name widgets.
	/// </summary>
	public class UIPlayerNearByItem : MonoBehaviour
	{
		public UnityEngine.UI.Image imageCareer;
		public UnityEngine.UI.Image imageHead;
		public UnityEngine.UI.Text textLevel;
		public UnityEngine.UI.Text textName;
		public UnityEngine.UI.Button buttonRequest;
		public UnityEngine.UI.Image imageHasRequested;

		/// <summary>
		/// Both values come from the last UpdateItem and are read by InvitePlayer and
		/// FriendInteractive. They stay 0 until UpdateItem is called.
		/// </summary>
		private long targetPlayerId = 0;
		private int targetLevel = 0;

		public void UpdateItem(ProtoMessage.RelationObject info)
		{
			targetPlayerId = info.id;
			targetLevel = info.level;
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)info.job,(ProtoMessage.Sex_Type)info.sex),(sprite) => 
			{
                imageHead.sprite = sprite;
    		},
			true);
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)info.job),(sprite) => 
			{
                imageCareer.sprite = sprite;
    		},
			true);


			textLevel.text = info.level.ToString();
			textName.text = info.name;
		}

		/// <summary>
		/// Same display as the relation overload, but the fields come from info.targetItem and the
		/// name comes from userNickName.
		/// </summary>
		public void UpdateItem(Game.FriendItem info)
		{
			targetPlayerId = info.targetItem.playerId;
			targetLevel = info.targetItem.level;

			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)info.targetItem.job,(ProtoMessage.Sex_Type)info.targetItem.sex),(sprite) => 
			{
                imageHead.sprite = sprite;
    		},
			true);
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)info.targetItem.job),(sprite) => 
			{
                imageCareer.sprite = sprite;
    		},
			true);

			textLevel.text = info.targetItem.level.ToString();
			textName.text = info.targetItem.userNickName;
		}

		/// <summary>
		/// Same display again, with the fields coming from info.targetMember.
		/// </summary>
		public void UpdateItem(Game.GuildMemberItem info)
		{
			targetPlayerId = info.targetMember.member_id;
			targetLevel = info.targetMember.member_level;

			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)info.targetMember.member_job,(ProtoMessage.Sex_Type)info.targetMember.sex),(sprite) => 
			{
                imageHead.sprite = sprite;
    		},
			true);
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)info.targetMember.member_job),(sprite) => 
			{
                imageCareer.sprite = sprite;
    		},
			true);

			textLevel.text = info.targetMember.member_level.ToString();
			textName.text = info.targetMember.member_name;
		}

		/// <summary>
		/// Whether the button is shown depends on the manager's result. On true the button hides
		/// and the requested marker shows; on false the button stays visible and the marker is
		/// disabled.
		/// </summary>
		public void InvitePlayer()
		{
			List<long> playerList = new List<long>();
			playerList.Add(targetPlayerId);
			bool success = Util.BaseManager<Game.TeamInfoManager>.Instance.RequestInviteTeam(targetPlayerId, targetLevel, 1);
			buttonRequest.gameObject.SetActive(!success);
			imageHasRequested.enabled = success;
		}

		public void FriendInteractive()
		{
			UIFrameWork.UIManager.Instance.ShowUI("ui_interactive_panel", new object[] { this.targetPlayerId, GameDefine.INTERACTIVE_FILTER.Team });
		}
	}
}
namespace UI
{
	/// <summary>
	/// Row for a team listed for joining. It shows the team's target and level range, the leader,
	/// and career and level for up to five members.
	/// </summary>
	public class UISquareTeamItem : MonoBehaviour
	{
		public UnityEngine.UI.Text textTargetName;
		public UnityEngine.UI.Image imageLeaderCareer;
		public UnityEngine.UI.Image imageLeaderHead;
		public UnityEngine.UI.Text textLeaderLevel;
		public UnityEngine.UI.Text textLeaderName;
		public UnityEngine.UI.Image[] imageMembersCareer;
		public UnityEngine.UI.Text[] textMembersLevel;
		public UnityEngine.UI.Button buttonRequest;
		public UnityEngine.UI.Image imageHasRequested;

		private ProtoMessage.TeamInfo infoData;

		/// <summary>
		/// Finds the leader by matching captainId against relationObjects. If no entry matches, it
		/// returns false before any member slot is touched, so the caller can drop the row.
		/// infoData is stored in either case.
		/// </summary>
		public bool UpdateItem(ProtoMessage.TeamInfo info)
		{
			this.infoData = info;
			long leaderID = info.captainId;
			ProtoMessage.RelationObject leaderObj = null;
			foreach (var item in info.relationObjects)
			{
				if (item.id == leaderID)
				{
					leaderObj = item;
					break;
				}
			}

			if (leaderObj != null)
			{
                TeamTargetDef def = Util.SingleInstance.SingleInstance<TeamTargetDefManager>.Instance.GetDataByID(info.target);
				if (def != null)
				{
				    // Caps the upper level at GameDefine.LEVEL_MAX. Example: name "X", m_levelMin
				    // 30, m_levelMax 120 and LEVEL_MAX 100 give "X(30-100)".
				    this.textTargetName.text = string.Format("{0}({1}-{2})", def.m_name, def.m_levelMin, Mathf.Min(def.m_levelMax, GameDefine.LEVEL_MAX));
				}
				else
				{
					// Text used when no target definition exists for info.target.
					this.textTargetName.text = Util.Helper.GetLanguage(50010467);
				}

                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName2((ProtoMessage.Career_Type)leaderObj.job),(sprite) => 
			    {
                    imageLeaderCareer.sprite = sprite;
    		    },
			    true);
			    Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)leaderObj.job,(ProtoMessage.Sex_Type)leaderObj.sex),(sprite) => 
			    {
                    imageLeaderHead.sprite = sprite;
    		    },
			    true);

			    textLeaderLevel.text = leaderObj.level.ToString();
			    textLeaderName.text = leaderObj.name;

				// 有队伍的情况,不可以申请
				if (Util.BaseManager<Game.TeamInfoManager>.Instance.GetSelfTeamInfo().teamId != 0)
				{
				    // This method never turns the button back on, so otherwise its visibility is
				    // whatever it was before.
				    this.buttonRequest.gameObject.SetActive(false);
				    this.imageHasRequested.enabled = false;
				}
			}
			else
			{
				return false;
			}

			// 重置
			for (int i = 0; i < 5; i++)
			{
				// Hides all five slots first so that slots beyond the current member count stay
				// hidden. Both arrays need at least five entries.
				imageMembersCareer[i].enabled = false;
				textMembersLevel[i].enabled = false;
			}
			for (int i = 0; i < info.relationObjects.Count; i++)
			{
				// Members past the fifth are logged and not shown.
				if (i >= 5)
				{
					Debug.Log(string.Format("组队平台的队伍id = {0}的队伍长度大于5", info.teamId));
					break;
				}

				// Each callback needs its own copy of i, because a C# for-loop variable is shared
				// across iterations and all callbacks would otherwise see its final value.
				int index = i;
				this.imageMembersCareer[i].enabled = true;
				this.textMembersLevel[i].enabled = true;
				Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName2((ProtoMessage.Career_Type)info.relationObjects[i].job),(sprite) => 
			    {
                    imageMembersCareer[index].sprite = sprite;
    		    },
			    true);
				this.textMembersLevel[i].text = info.relationObjects[i].level.ToString();
			}

			return true;
		}

		/// <summary>
		/// The row switches to "requested" at once, without waiting for any reply to the join
		/// request.
		/// </summary>
		public void RequestJoinTeam()
		{
			this.buttonRequest.gameObject.SetActive(false);
			this.imageHasRequested.enabled = true;
			Util.BaseManager<Game.TeamInfoManager>.instance.RequestJoinTeam(infoData.teamId);
		}

		public void FriendInteractive()
		{
			UIFrameWork.UIManager.Instance.ShowUI("ui_interactive_panel", new object[] { this.infoData.captainId, GameDefine.INTERACTIVE_FILTER.Team });
		}
	}
}
namespace UI
{
	/// <summary>
	/// Row for a player applying to join the team. It shows head, level, name and career name, and
	/// can accept the application.
	/// </summary>
	public class UITeamApplyItem : MonoBehaviour
	{
		public UnityEngine.UI.Image imageHead;
		public UnityEngine.UI.Text textLevel;
		public UnityEngine.UI.Text textName;
		public UnityEngine.UI.Text textCareer;

		ProtoMessage.RelationObject relationObj;
		
		public void UpdateItem(ProtoMessage.RelationObject obj)
		{
			this.relationObj = obj;
			// The sex value is read from relationObj, which was just set to obj, so it matches
			// obj.sex.
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)obj.job,(ProtoMessage.Sex_Type)relationObj.sex),(sprite) => 
			{
                imageHead.sprite = sprite;
    		},
			true);
			textLevel.text = obj.level.ToString();
			textName.text = obj.name; 
			textCareer.text = Util.SingleInstance.SingleInstance<Game.StringMananger>.instance.GetCareerName((ProtoMessage.Career_Type)obj.job);

		}

		/// <summary>
		/// Uses the id stored by UpdateItem.
		/// </summary>
		public void AcceptApply()
		{
			Util.BaseManager<Game.TeamInfoManager>.Instance.RequestAcceptTeamApply(relationObj.id, 1);
		}

		public void FriendInteractive()
		{
			UIFrameWork.UIManager.Instance.ShowUI("ui_interactive_panel", new object[] { this.relationObj.id, GameDefine.INTERACTIVE_FILTER.Team });
		}
	}
}
namespace UI
{
	/// <summary>
	/// Nearby-team row. It differs from the listed-team row in using GetCareerIconName, showing no
	/// target text and not capping the member loop at five.
	/// </summary>
	public class UITeamNearByItem : MonoBehaviour
	{
		public UnityEngine.UI.Image imageLeaderCareer;
		public UnityEngine.UI.Image imageLeaderHead;
		public UnityEngine.UI.Text textLeaderLevel;
		public UnityEngine.UI.Text textLeaderName;
		public UnityEngine.UI.Image[] imageMembersCareer;
		public UnityEngine.UI.Text[] textMembersLevel;
		public UnityEngine.UI.Button buttonRequest;
		public UnityEngine.UI.Image imageHasRequested;

		private ProtoMessage.TeamInfo infoData;

		public bool UpdateItem(ProtoMessage.TeamInfo info)
		{
			this.infoData = info;
			long leaderID = info.captainId;
			ProtoMessage.RelationObject leaderObj = null;
			foreach (var item in info.relationObjects)
			{
				if (item.id == leaderID)
				{
					leaderObj = item;
					break;
				}
			}
			if (leaderObj != null)
			{
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)leaderObj.job),(sprite) => 
			{
                imageLeaderCareer.sprite = sprite;
    		},
			true);
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((ProtoMessage.Career_Type)leaderObj.job,(ProtoMessage.Sex_Type)leaderObj.sex),(sprite) => 
			{
                imageLeaderHead.sprite = sprite;
    		},
			true);

			textLeaderLevel.text = leaderObj.level.ToString();
			textLeaderName.text = leaderObj.name;
			}
			else
			{
				return false;
			}

			// 重置
			for (int i = 0; i < 5; i++)
			{
				imageMembersCareer[i].enabled = false;
				textMembersLevel[i].enabled = false;
			}
			// There is no cap here, so every member index needs a slot in both arrays.
			for (int i = 0; i < info.relationObjects.Count; i++)
			{
				int index = i;
				this.imageMembersCareer[i].enabled = true;
				this.textMembersLevel[i].enabled = true;
				Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName((ProtoMessage.Career_Type)info.relationObjects[i].job),(sprite) => 
			{
                imageMembersCareer[index].sprite = sprite;
    		},
			true);
				this.textMembersLevel[i].text = info.relationObjects[i].level.ToString();
			}

			// The request button is hidden only when this row is the player's own team.
			if (Util.BaseManager<Game.TeamInfoManager>.Instance.GetSelfTeamInfo().teamId == info.teamId)
			{
				this.buttonRequest.gameObject.SetActive(false);
				this.imageHasRequested.enabled = false;
			}

			return true;
		}

		public void RequestJoinTeam()
		{
			this.buttonRequest.gameObject.SetActive(false);
			this.imageHasRequested.enabled = true;
			Util.BaseManager<Game.TeamInfoManager>.instance.RequestJoinTeam(infoData.teamId);
		}

		public void FriendInteractive()
		{
			UIFrameWork.UIManager.Instance.ShowUI("ui_interactive_panel", new object[] { this.infoData.captainId, GameDefine.INTERACTIVE_FILTER.Team });
		}
	}
}
namespace UI
{
	/// <summary>
	/// Selectable sub-target entry in the team-target list. Its toggle raises
	/// TeamTarget_Child_Select with the definition id.
	/// </summary>
	public class UITeamTargetChildItem : MonoBehaviour
	{
		public UnityEngine.UI.Image imageTargetChild;
		public UnityEngine.UI.Text textTitle;
		public UnityEngine.UI.Toggle toggle;

		private int id;

		private void Start()
		{
			
		}

		private void Update()
		{

		}

		/// <summary>
		/// Returns false for a null definition, or when m_levelMin is above the main character's
		/// level. Example: m_levelMin 40 at level 35 gives false. Listeners are replaced, so a
		/// reused toggle raises only the latest id.
		/// </summary>
		public bool UpdateItem(TeamTargetDef def)
		{
			if (def == null)
			{
				return false;
			}

			if (def.m_levelMin > Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level)
			{
				return false;
			}

			this.textTitle.text = def.m_name;
			this.id = def.m_id;
			this.toggle.onValueChanged.RemoveAllListeners();
			this.toggle.onValueChanged.AddListener((state) => 
			{
				if (state)
				{
					// Only switching the toggle on raises the event; switching it off raises
					// nothing.
					Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent<int>(Game.GameEventEnum.TeamTarget_Child_Select, id);
				}
				
			});

			return true;
		}
	}
}
namespace UI
{
	/// <summary>
	/// Top-level entry in the team-target list. It follows the same rules as the child entry but
	/// raises TeamTarget_Parent_Select.
	/// </summary>
	public class UITeamTargetParentItem : MonoBehaviour
	{
		public UnityEngine.UI.Text textTitle;
		public UnityEngine.UI.Toggle toggle;
		public int id;

		private void Start()
		{
			
		}

		/// <summary>
		/// Returns false for null or level-locked definitions, as the child entry does. id is set
		/// before the listener is added and is read when the toggle fires.
		/// </summary>
		public bool UpdateItem(TeamTargetDef def)
		{
			if (def == null)
			{
				return false;
			}

			if (def.m_levelMin > Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level)
			{
				return false;
			}

			this.textTitle.text = def.m_name;
			this.id = def.m_id;
			this.toggle.onValueChanged.RemoveAllListeners();
			this.toggle.onValueChanged.AddListener((state) => 
			{
				if (state)
				{
					Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent<int>(Game.GameEventEnum.TeamTarget_Parent_Select, id);
				}
			});
			return true;
		}

		private void Update()
		{

		}
	}
}
