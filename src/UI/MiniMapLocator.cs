/*
 * Draws the minimap for the current scene. On enable, it reads the scene's MapDef, parses
 * m_minimap_size into offsets and a scale, loads a background named after the active Unity scene,
 * and fills the NPC, monster and portal pins through WorldToMap. Each frame it re-centres the map
 * on the main player and refreshes the team, flag and special-map monster pins.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
	public class MiniMapLocator : MonoBehaviour
	{
		private Image imageBigMap;

		private NpcPinList npcPinList;

		private MonsterPinList monsterPinList;

		//传送门Pin表
		private PortalPinList portalPinList;

		private MainPlayerPin mainPlayerPin;

		private TeamPlayerPinList teamPlayerPinList;

		//旗子Pin
		private FlagPinList flagPinList;

		private RectTransform selfRectTransform;

		public float xOffset;

		public float yOffset;

		public float mapScale = 1f;

		private bool hasATeam;

		int mapId = 0;

		List<MonsterInfo> monsterList;

		private void Awake()
		{
			selfRectTransform = GetComponent<RectTransform>();
			imageBigMap = this.transform.Find("BigMap").GetComponent<Image>();
			npcPinList = this.transform.Find("Pins/Npc").GetComponent<NpcPinList>();
			monsterPinList = this.transform.Find("Pins/Monster").GetComponent<MonsterPinList>();
			portalPinList = this.transform.Find("Pins/Portal").GetComponent<PortalPinList>();
			mainPlayerPin = this.transform.Find("Pins/MainPlayer").GetComponent<MainPlayerPin>();
			teamPlayerPinList = this.transform.Find("Pins/TeamPlayer").GetComponent<TeamPlayerPinList>();
			flagPinList = this.transform.Find("Pins/Flag").GetComponent<FlagPinList>();
			monsterList = new List<MonsterInfo>();
		}

		private void OnEnable()
		{
			LoadWithCurScene();
		}

		public void LoadWithCurScene()
		{
			// mapId is reset first so that, when there is no current scene, IsShowCurMonster
			// returns false.
			mapId = 0;
			if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene == null)
				return;
			var mapData = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.MapID);
			mapId = mapData.m_id;
			var offsetAry = mapData.m_minimap_size.Split(',');
			// An entry without exactly three parts keeps the previous offsets and scale. A part
			// that fails to parse becomes 0, and a scale of 0 puts every pin at the origin.
			if (offsetAry.Length == 3)
			{
				float.TryParse(offsetAry[0], out xOffset);
				float.TryParse(offsetAry[1], out yOffset);
				float.TryParse(offsetAry[2], out mapScale);
			}
			else
			{
				Debug.Log(string.Format("检查MapDef配置, id = {0}", mapData.m_id));
			}

			Util.SingleInstance.SingleInstance<ResourceManager>.instance.LoadSpriteBySingleAsset(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, (Sprite sprite) => { imageBigMap.sprite = sprite; }, true);

			// Copy_Map scenes pass null, which NpcPinList turns into an empty list, clearing all
			// NPC pins.
			var srcList = Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType != Map_Type.Copy_Map ? Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcs() : null;
			npcPinList.UpdateWithList(srcList, WorldToMap);

			//怪物列表
			monsterList.Clear();
			monsterList.AddRange(Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetMonsters());

			//怪物
			var srcList2 = Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetPortals();
			// In the special maps, IsShowCurMonster has already pinned the nearby monster, so the
			// static monster list is drawn only elsewhere.
			if (!IsShowCurMonster())
			{
				monsterPinList.UpdateWithList(monsterList, WorldToMap);
			}

			//传送门
			portalPinList.UpdateWithList(srcList2, WorldToMap);

			if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map)
			{
				//阵营战旗子信息
				if (Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Flag)
				{
					flagPinList.gameObject.SetActive(true);
				}
				else
				{
					flagPinList.gameObject.SetActive(false);
				}
			}
			else
			{
				flagPinList.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Example: world (10, 0, 20) with offsets 5 and -5 and scale 2 maps to ((10+5)*2,
		/// (20-5)*2) = (30, 30). World height is ignored.
		/// </summary>
		private Vector2 WorldToMap(Vector3 position)
		{
			return new Vector2(position.x + xOffset, position.z + yOffset) * mapScale;
		}

		private Vector3 MapToWorld(Vector2 clickPoint)
		{
			// This reverses WorldToMap: with the values above, (30, 30) becomes (10, 0, 20) before
			// sampling. A scale of 0 is treated as 0.001 to avoid dividing by zero.
			clickPoint /= Mathf.Max(0.001f, mapScale);
			var vector = new Vector3(clickPoint.x - xOffset, 0, clickPoint.y - yOffset);
			return NavPathControl.GetSamplePosition(vector, 1000f);
		}

		private void Update()
		{
			this.mainPlayerPin.UpdateMainPlayer(WorldToMap, mapScale);
			// Moving this rect by the negated player pin keeps the player centred: a pin at (30,
			// 30) shifts the map to (-30, -30).
			this.selfRectTransform.anchoredPosition = -this.mainPlayerPin.pinMainCharacter.anchoredPosition;
			// hasATeam remembers the last frame's membership. On leaving a team, the teammate pins
			// are rebuilt once, bypassing the one-second throttle.
			if (Util.BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
			{
				var list = Util.BaseManager<TeamInfoManager>.instance.GetMainPanelTeamItems();
				this.teamPlayerPinList.UpdateWithList(list, WorldToMap);
				this.hasATeam = true;
			}
			else if (this.hasATeam)
			{
				this.hasATeam = false;
				var list = Util.BaseManager<TeamInfoManager>.instance.GetMainPanelTeamItems();
				this.teamPlayerPinList.UpdateWithList(list, WorldToMap, true);
			}

			//阵营战旗子动态显示
			if (Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Flag)
			{
				flagPinList.UpdateWithList(WorldToMap, true);
			}
			//旗子 end
			this.IsShowCurMonster();
		}

		/// <summary>
		/// For map ids 1202 and 120, the monster pins are rebuilt every frame. They hold only the
		/// monster GetMonsterByDis finds within 1000 of the main player, or none, and the method
		/// returns true. Other maps return false and leave the pins untouched.
		/// </summary>
		bool IsShowCurMonster()
		{
			//炎狱冰洞buss显示
			if (mapId == 1202 || mapId == 120)
			{
				var monsterList = new List<MonsterInfo>();
				var mainPlayer = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
				var monsterData = Util.BaseManager<CharacterManager>.instance.GetMonsterByDis(mainPlayer.transform.position, 1000f);
				if (monsterData != null)
				{
					Game.Monster monster = monsterData as Game.Monster;
					var mMonsterInfo = new MonsterInfo();
					mMonsterInfo.position = monster.transform.position;
					mMonsterInfo.id = monster.m_info.ConfigID;
					mMonsterInfo.mapId = mapId;
					monsterList.Add(mMonsterInfo);
				}

				monsterPinList.UpdateWithList(monsterList, WorldToMap);
				return true;
			}
			return false;
		}
	}
}
