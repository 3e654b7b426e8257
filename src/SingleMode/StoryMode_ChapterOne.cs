/*
 * Runs the first story chapter as a step machine. `levelStep` holds the current step, and Update
 * calls DetectStep about once per second. Each step block either advances at once or parks at 999
 * while a delayed action, NPC talk callback or trigger event sets the next step. Awake subscribes
 * to hurt, death and trigger events, and OnInit saves the main character's stats, applies chapter
 * stats, shows the career model and starts at step 10. Monsters spawn locally through
 * SingleModeDispatcher, player skill damage is computed here, and Passed finishes the chapter
 * once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using ProtoNetWorkMessage;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Util;
using Util.Network;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

using Game;

namespace SingleMode
{
	/// <summary>
	/// 故事模式第一章
	/// </summary>
	public class StoryMode_ChapterOne : SingleModeChapterBase
	{
		/// <summary>
		/// Time accumulated since the last DetectStep call; reset to 0 each time `intervaleDetect`
		/// (1 second) is reached.
		/// </summary>
		private float deltaTimeDetect;
		private float intervaleDetect = 1f;

		/// <summary>
		/// Static counter for local monster ids, shared by every instance; each SpawnMonster takes
		/// the current value and increments it, so the first spawn gets 90000.
		/// </summary>
		private static int monsterIDAlloc = 90000;

		private bool hasPassed;
		private bool bossAppear;

		/// <summary>
		/// Ids of monsters given SingleModeNormalMonster AI in steps 24 and 33; OnPersonDead
		/// removes them, and steps 25 and 34 wait for the list to empty.
		/// </summary>
		private List<long> monstersWave = new List<long>();

		/// <summary>
		/// Current step: 10–15 intro cutscenes, 20 handover to play, 21–26 first wave, 30–34 second
		/// wave, 40–44 boss entry, 50–52 boss fight, 60 and 100 ending. The value 999 means waiting
		/// on a callback.
		/// </summary>
		public int levelStep = 0;

		public GameObject effectEnd;

		public Animator bossAnimator;

		/// <summary>
		/// 结束特效用的暗角相机屏
		/// </summary>
		public VignetteAndChromaticAberration endCameraVig;

		/// <summary>
		///  结束特效用的暗角Quad 和endCameraVig同时使用
		/// </summary>
		public GameObject endQuad;

		[HideInInspector]
		public VignetteAndChromaticAberration cameraVig;

		#region public property

		[Header("角色预制")]
		public CareerGameObjectList[] careerList;

		[Header("场景物件")]

		public Transform[] wave01Points;

		public Transform[] wave02Points;

		public Transform bossPoint;

		//初始过场
		public GameObject motionA1;

		public GameObject motionA2;

		public GameObject motionA3;

		public GameObject motionA4;

		//出现boss
		public GameObject motionB;

		//boss死亡
		public GameObject motionC;

		//过关
		public GameObject motionD;

		//trigger
		public GameObject moveTrigger;

		//wall
		public GameObject wallA;

		public GameObject wallB;

		public GameObject wallC;

		public GameObject effectArrow01;

		public GameObject effectArrow02;

		public GameObject bossEffectDecade01;

		public GameObject npcAnchor;

		public DOTweenAnimation animStartCut;

		#endregion

		#region 单人模式用到的配置

		[Header("单人模式用到的配置")]
		public int Guide_Id_01 = 9901;
		public int Guide_Id_02 = 9902;
		public int Guide_Id_03 = 9903;
		public int Monster_Wave01 = 500001;
		public int Monster_Wave02 = 500002;

		public int Npc_Talk_Id_A = 5000001;
		public int Npc_Talk_Id_B = 5000002;
		public int Npc_Talk_Id_C = 5000006;
		public int Npc_Talk_Id_D = 5000003;
		public int Npc_Talk_Id_E = 5000004;

		public int Npc_Id_A = 500001;
		public int Npc_Id_B = 500002;
		public int Npc_Id_C = 500003;

		public int Boss_Id;

		public GameObject flyingPlay;

		#endregion

		/// <summary>
		/// Main character values captured in OnInit and written back in OnDestroy, so the chapter's
		/// temporary stats do not persist.
		/// </summary>
		private int originHp;
		private int originHpMax;
		private int originLevel;

		/// <summary>
		/// Id of the monster given ChapterOneBossAI in step 50; steps 51 and 52 and Passed look the
		/// boss up by it.
		/// </summary>
		private long bossId;

		/// <summary>
		/// Subscribes the handlers here and unsubscribes them in OnDestroy; SINGLE_MODE stays true
		/// for this component's lifetime.
		/// </summary>
		private void Awake()
		{
			GameGlobalData.SINGLE_MODE = true;

			SingleInstance<GameEventManager>.Instance.AddEvent<ReqCountHurtResultMessage>(GameEventEnum.SM_MainCharacter_Hurt_Request, SkillHurtRequestHandler);

			SingleInstance<GameEventManager>.Instance.AddEvent<long>(GameEventEnum.SM_Person_Dead, OnPersonDead);

			SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.SM_Event_Trigger, OnSingleModeEventTrigger);
		}

		/// <summary>
		/// Releases any pending wait-for-response state and hides the main camera's background for
		/// the opening cutscenes.
		/// </summary>
		public override void OnInit()
		{
			UIFrameWork.WaitForResponse.Release();
			SetMainCameraEnable(false);

			// Saved before the overwrite below; reversing these steps would store the chapter
			// values as the originals.
			originHp = MainCharacterBase.instance.mInfo.HP;
			originHpMax = MainCharacterBase.instance.mInfo.MaxHP;
			originLevel = MainCharacterBase.instance.mInfo.Level;

			MainCharacterBase.instance.mInfo.HP = 58000;
			MainCharacterBase.instance.mInfo.MaxHP = 58000;
			MainCharacterBase.instance.mInfo.Level = 1;

			Camera.main.transform.eulerAngles = new Vector3(35f, -270f, 0f);

			MainCharacterBase.instance.meshControl.ChangeWings("zhujue_wing_02_skin", UnityEngine.Rendering.ShadowCastingMode.On, 8);

			MainCharacterBase.instance.gameObject.SetActive(false);
			MainCharacterBase.instance.mInfo.dir = Vector3.right;
			AudioHelper.PlayMusic("bgm_battlefield");

			// Step 10 starts the intro on the next DetectStep pass.
			levelStep = 10;

			foreach (CareerGameObjectList careerGameObjectList in careerList)
			{
				careerGameObjectList.SetVisible(false);
			}

			// `careerList` indexes are 0 warrior, 1/2 assassin male/female, 3 controler, 4/5
			// assist male/female. The array needs at least six entries, and any other career
			// leaves every model hidden.
			switch (MainCharacterBase.instance.mInfo.m_career)
			{
				case ProtoMessage.Career_Type.Warrior://战士
					careerList[0].SetVisible(true);
					break;
				case ProtoMessage.Career_Type.Assassin://刺客
					if (MainCharacterBase.instance.mInfo.m_sex == ProtoMessage.Sex_Type.Man)
					{
						careerList[1].SetVisible(true);
					}
					else
					{
						careerList[2].SetVisible(true);
					}
					break;
				case ProtoMessage.Career_Type.Controler://术士
					careerList[3].SetVisible(true);
					break;
				case ProtoMessage.Career_Type.Assist://辅助
					if (MainCharacterBase.instance.mInfo.m_sex == ProtoMessage.Sex_Type.Man)
					{
						careerList[4].SetVisible(true);
					}
					else
					{
						careerList[5].SetVisible(true);
					}
					break;
			}
		}

		/// <summary>
		/// DetectStep runs at most once per `intervaleDetect`, so a step's waits are only noticed
		/// on the next whole-second pass. Pressing Q jumps straight to step 52.
		/// </summary>
		private void Update()
		{
			deltaTimeDetect += Time.deltaTime;
			if (deltaTimeDetect >= intervaleDetect)
			{
				deltaTimeDetect = 0f;
				DetectStep();
			}

			if (Input.GetKeyDown(KeyCode.Q))
			{
				levelStep = 52;
			}
		}

		private void OnDestroy()
		{
			GameGlobalData.SINGLE_MODE = false;

			SingleInstance<GameEventManager>.Instance.RemoveEvent<ReqCountHurtResultMessage>(GameEventEnum.SM_MainCharacter_Hurt_Request, SkillHurtRequestHandler);
			SingleInstance<GameEventManager>.Instance.RemoveEvent<long>(GameEventEnum.SM_Person_Dead, OnPersonDead);
			SingleInstance<GameEventManager>.Instance.RemoveEvent<int>(GameEventEnum.SM_Event_Trigger, OnSingleModeEventTrigger);

			MainCharacterBase.instance.mInfo.HP = originHp;
			MainCharacterBase.instance.mInfo.MaxHP = originHpMax;
			MainCharacterBase.instance.mInfo.Level = originLevel;
		}

		/// <summary>
		/// Builds a single MapObject for a monster at `target` and hands it to
		/// SingleModeDispatcher.SpawnUnit. HP and speed come from the MonsterDef for `monsterId`.
		/// </summary>
		private void SpawnMonster(Transform target, int monsterId)
		{
			var list = new List<MapObject>();
			MonsterDef mInfo = SingleInstance<MonsterDefManager>.instance.GetDataByID(monsterId);

			MapObject obj = new MapObject();
			// The person shares the map object's id, so later CharacterManager lookups by this id
			// find the spawned monster.
			obj.id = monsterIDAlloc++;
			obj.modelID = monsterId;
			obj.type = (int)ProtoMessage.MapObject_Type.person;

			obj.person = new PersonSyncAttribute();
			obj.person.id = obj.id;
			obj.person.modelId = obj.modelID;
			obj.person.maxHp = mInfo.m_hp;
			obj.person.hp = mInfo.m_hp;
			obj.person.speed = (int)mInfo.m_speed;

			obj.absInfo = new AbsInfo();
			obj.absInfo.position = new ProtoMessage.Vector3();
			obj.absInfo.position.x = target.position.x;
			obj.absInfo.position.y = target.position.y;
			obj.absInfo.position.z = target.position.z;
			obj.absInfo.direction = new ProtoMessage.Vector3();
			// Only the y angle is set, so every spawned unit gets the same -90 facing whatever the
			// spawn point's rotation.
			obj.absInfo.direction.y = -90f;

			list.Add(obj);
			SingleInstance<SingleModeDispatcher>.instance.SpawnUnit(list);
		}

		/// <summary>
		/// Delay for cutscene steps: the length of the first clip playing on Animator layer 0, or 3
		/// seconds when the object has no Animator. Layer 0 must be playing a clip when this is
		/// called.
		/// </summary>
		private float GetDelayTimeByAnimator(GameObject motion)
		{
			if (motion.GetComponent<Animator>() == null)
			{
				return 3f;
			}
			return motion.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.length;
		}

		/// <summary>
		/// The step blocks are plain sequential ifs. A block that sets a later step without parking
		/// at 999 lets that step run in the same pass, for example 21 → 22 → 999, or 23 → 24 →
		/// maybe 25.
		/// </summary>
		private void DetectStep()
		{
			///////////////////// step1:第一场单机剧情动画

			if (levelStep == 10) //过场动画
			{
				SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 1f, string.Empty);

				animStartCut.DOPlay();
				GameDefine.GAME_PAUSE = true;
				motionA1.SetActive(true);
				// Parking at 999 before scheduling keeps the next once-per-second pass from
				// repeating this block while the clip plays.
				levelStep = 999;
				Helper.AddDelayAction(GetDelayTimeByAnimator(motionA1), () =>
				{
					levelStep = 11;
				});
			}
			if (levelStep == 11)
			{
				levelStep = 999;
				SingleInstance<GameGlobalData>.instance.ShowNpcTalk(Npc_Talk_Id_A, Npc_Id_A, () =>
				{
					levelStep = 12;
				});
			}
			if (levelStep == 12)
			{
				levelStep = 999;
				motionA1.SetActive(false);
				motionA2.SetActive(true);
				Helper.AddDelayAction(GetDelayTimeByAnimator(motionA2), () =>
				{
					levelStep = 13;
				});
			}
			if (levelStep == 13)
			{
				levelStep = 999;

				SingleInstance<GameGlobalData>.instance.ShowNpcTalk(Npc_Talk_Id_B, Npc_Id_B, () =>
				{
					levelStep = 14;
				});

			}
			if (levelStep == 14)
			{
				levelStep = 999;
				motionA2.SetActive(false);
				motionA3.SetActive(true);
				Helper.AddDelayAction(GetDelayTimeByAnimator(motionA3), () =>
				{
					levelStep = 15;
				});
			}
			if (levelStep == 15)
			{
				levelStep = 999;
				motionA3.SetActive(false);
				motionA4.SetActive(true);

				// Sets the "state" parameter of every Animator under `flyingPlay` to 12, then to
				// 11 after 4 seconds, alongside motionA4.
				var animators = flyingPlay.GetComponentsInChildren<Animator>();
				foreach (var animator in animators)
				{
					animator.SetInteger("state", 12);
				}

				Helper.AddDelayAction(4f, () =>
				{
					foreach (var animator in animators)
					{
						animator.SetInteger("state", 11);
					}
				});

				Helper.AddDelayAction(GetDelayTimeByAnimator(motionA4), () =>
				{
					levelStep = 20;
				});
			}
			if (levelStep == 20)
			{

				// Shows the mask first, then after 0.2 seconds swaps in the gameplay UI, enables
				// the move trigger and walls A and B, unpauses and shows the character. The step
				// parks at 999 until trigger event 1 arrives.
				UIFrameWork.UIManager.Instance.ShowUI("ui_mask_panel", 0, 0.2f);

				Util.Helper.AddDelayAction(0.2f, () =>
				{
					UIFrameWork.UIManager.Instance.ShowUI("ui_wizard_panel");
					// Skill slot 1 is shown locked until step 31 unlocks it.
					UIFrameWork.UIManager.Instance.ShowUIWithAction(() =>
					{
						UIMainPanel panel = UIFrameWork.UIManager.Instance.GetComponentInChildren<UIMainPanel>();
						panel.m_skill_roller[1].ImageLevelLock.SetActive(true);
						panel.m_skill_roller[1].ImageMask.gameObject.SetActive(false);
					}, "ui_main_panel", "single_mode");
					moveTrigger.SetActive(true);
					wallA.SetActive(true);
					wallB.SetActive(true);
					motionA4.SetActive(false);
					GameDefine.GAME_PAUSE = false;
					SetMainCameraEnable(true);
					MainCharacterBase.instance.gameObject.SetActive(true);

					PushGuideItem(Guide_Id_01);
				});

				levelStep = 999;
			}
			///////////////////// step2:第一波小怪
			if (levelStep == 21)
			{
				// One monster per wave-one spawn point; the step then falls straight into step 22
				// in the same pass.
				foreach (Transform _spwan in wave01Points)
				{
					SpawnMonster(_spwan, Monster_Wave01);
				}
				levelStep = 22;
			}

			if (levelStep == 22)
			{
				Util.Helper.AddDelayAction(1f, () =>
				{
					PushGuideItem(Guide_Id_02);
					levelStep = 23;
				});
				levelStep = 999;
			}

			// Waits until the guide started by PushGuideItem clears `isPlaying`.
			if (levelStep == 23 && !BaseManager<WizardInfoManager>.instance.isPlaying)
			{
				levelStep = 24;
			}

			// Attaches SingleModeNormalMonster AI to every live monster without it and records its
			// id. `requireCount` is the point count minus dead monsters plus monsters newly
			// attached on this pass.
			if (levelStep == 24)
			{
				int requireCount = wave01Points.Length;
				Dictionary<long, Monster> monsterList = BaseManager<CharacterManager>.Instance.GetMonsters();
				foreach (Monster target in monsterList.Values)
				{
					if (target.GetState() == CharacterStateType.DEAD_STATE)
					{
						requireCount--;
					}

					if (target.GetComponent<SingleModeNormalMonster>() == null && target.GetState() != CharacterStateType.DEAD_STATE)
					{
						SingleModeNormalMonster ai = target.gameObject.AddComponent<SingleModeNormalMonster>();
						ai.singleModeInfo.damage = 200;
						monstersWave.Add(target.m_info.id);
						requireCount++;
					}
				}
				// Since new attachments raise both sides equally, this passes only when ids
				// tracked earlier are at least the points minus dead. Example with 3 points: first
				// pass attaches 3, so 3 < 6; next pass gives 3 ≥ 3 and moves on.
				if (monstersWave.Count >= requireCount)
				{
					levelStep = 25;
				}
			}
			if (levelStep == 25)
			{
				// Waits until OnPersonDead has removed every tracked id.
				if (monstersWave.Count <= 0)
				{
					levelStep = 26;
				}
			}

			if (levelStep == 26)
			{
				//Trig Wall
				wallA.SetActive(false);
				// Opens wall A and shows the arrow; the step parks until trigger event 2 sets 30.
				effectArrow01.SetActive(true);

				levelStep = 999;
			}

			///////////////////// step3:第二波小怪
			if (levelStep == 30)
			{
				levelStep = 999;
				SingleInstance<GameGlobalData>.instance.ShowNpcTalk(Npc_Talk_Id_C, Npc_Id_A, () =>
				{
					levelStep = 31;
				});
			}
			if (levelStep == 31)
			{
				// Spawns wave two, unlocks skill slot 1 with a scaled unlock effect removed after
				// 2 seconds, starts the third guide and arms `fixedTime`.
				foreach (Transform _spawn in wave02Points)
				{
					SpawnMonster(_spawn, Monster_Wave02);
				}

				UIMainPanel panel = UIFrameWork.UIManager.Instance.GetComponentInChildren<UIMainPanel>();
				panel.m_skill_roller[1].ImageLevelLock.SetActive(false);
				panel.m_skill_roller[1].ImageMask.gameObject.SetActive(true);
				GameObject fxUnlock = UnityEngine.Object.Instantiate(panel.prefabFXSkillUnlock);
				fxUnlock.transform.SetParent(panel.m_skill_roller[1].ImageMask.transform);
				fxUnlock.transform.localPosition = Vector3.zero;
				fxUnlock.transform.localScale = Vector3.one * 100f;
				fxUnlock.SetActive(true);
				Helper.AddDelayAction(2f, () =>
				{
					UnityEngine.Object.Destroy(fxUnlock);
				});

				fixedTime = 5f;

				PushGuideItem(Guide_Id_03);

				levelStep = 32;
			}

			if (levelStep == 32 && !BaseManager<WizardInfoManager>.instance.isPlaying)
			{
				levelStep = 33;
			}

			if (levelStep == 33)
			{
				// `fixedTime` is reduced by the frame delta on each pass through this step; once
				// it drops below 0, step 34 starts even if fewer monsters than wave points were
				// tracked.
				fixedTime -= Time.deltaTime;

				int requireCount = wave02Points.Length;
				Dictionary<long, Monster> monsterList = BaseManager<CharacterManager>.Instance.GetMonsters();
				foreach (Monster target in monsterList.Values)
				{
					if (target.GetComponent<SingleModeNormalMonster>() == null && target.GetState() != CharacterStateType.DEAD_STATE)
					{
						SingleModeNormalMonster ai = target.gameObject.AddComponent<SingleModeNormalMonster>();
						ai.singleModeInfo.damage = 200;
						monstersWave.Add(target.m_info.id);
					}
				}

				if (monstersWave.Count >= requireCount || fixedTime < 0)
				{
					levelStep = 34;
				}
			}

			if (levelStep == 34)
			{
				// Finishes the wave when the tracked list is empty or no live monster remains in
				// CharacterManager, whichever comes first.
				bool monsterNotFind = true;
				Dictionary<long, Monster> monsterList = BaseManager<CharacterManager>.Instance.GetMonsters();
				foreach (Monster target in monsterList.Values)
				{
					if (target != null)//找到怪物
					{
						if (target.GetState() != CharacterStateType.DEAD_STATE)
						{
							monsterNotFind = false;
							break;
						}
					}
				}

				if (monstersWave.Count <= 0 || monsterNotFind)
				{
					levelStep = 40;

					//Trig Wall
					wallB.SetActive(false);
					effectArrow02.SetActive(true);
				}
			}

			///////////////////// step4: boss登场
			if (levelStep == 40)
			{
				// Parks at once, then raises the mask at 1 second and at 1.2 seconds pauses and
				// plays motionB. Step 41 follows after the clip's length.
				levelStep = 999;

				Helper.AddDelayAction(1f, () =>
				{
					UIFrameWork.UIManager.Instance.ShowUI("ui_mask_panel", 0, 0.2f);
				});

				Helper.AddDelayAction(1.2f, () =>
				{
					GameDefine.GAME_PAUSE = true;

					SetMainCameraEnable(false);
					motionB.SetActive(true);
					npcAnchor.SetActive(false);
					Helper.AddDelayAction(GetDelayTimeByAnimator(motionB), () =>
					{
						levelStep = 41;
					});
				});
			}
			if (levelStep == 41)
			{
				levelStep = 999;
				SingleInstance<GameGlobalData>.instance.ShowNpcTalk(Npc_Talk_Id_D, Npc_Id_C, () =>
				{
					levelStep = 42;
				});
			}
			if (levelStep == 42)
			{
				// Schedules the boss spawn 0.5 seconds later and moves on at once; `bossAppear`
				// turns on only when the spawn actually runs.
				Helper.AddDelayAction(0.5f, () =>
				{
					SpawnMonster(bossPoint, Boss_Id);
					bossAppear = true;
				});

				bossEffectDecade01.SetActive(true);
				levelStep = 43;
			}
			if (levelStep == 43)
			{
				// Fades the mask, then 0.5 seconds later unpauses and restores the main camera.
				// The step parks until trigger event 3 sets 44.
				UIFrameWork.UIManager.Instance.ShowUI("ui_mask_panel", 0, 0.5f);

				Helper.AddDelayAction(0.5f, () =>
				{
					GameDefine.GAME_PAUSE = false;
					SetMainCameraEnable(true);
					motionB.SetActive(false);
				});

				levelStep = 999;
			}

			///////////////////// step5: boss演讲
			if (levelStep == 44)
			{
				// Pauses the game during the boss speech; the talk callback unpauses and moves to
				// 50.
				levelStep = 999;
				GameDefine.GAME_PAUSE = true;
				SingleInstance<GameGlobalData>.instance.ShowNpcTalk(Npc_Talk_Id_E, Npc_Id_C, () =>
				{
					GameDefine.GAME_PAUSE = false;
					levelStep = 50;
				});
			}

			///////////////////// step6: 想明boss触发器
			if (levelStep == 50)
			{
				// Every live monster without ChapterOneBossAI gets it and faces left.
				levelStep = 51;
				wallC.SetActive(true);
				GameDefine.GAME_PAUSE = false;
				Dictionary<long, Monster> monsterList = BaseManager<CharacterManager>.instance.GetMonsters();
				if (monsterList != null)
				{
					foreach (Monster target in monsterList.Values)
					{
						if (target.GetComponent<ChapterOneBossAI>() == null && target.GetState() != CharacterStateType.DEAD_STATE)
						{
							target.m_info.dir = Vector3.left;
							// If several monsters qualify, the last one visited becomes `bossId`.
							bossId = target.m_info.id;
							target.gameObject.AddComponent<ChapterOneBossAI>();
						}
					}
				}
			}
			///////////////////// step7: boss渲染区
			if (levelStep == 51)
			{
				// Moves to 52 when the tracked boss is below half HP or dead. Example: 2400/5000 =
				// 0.48 < 0.5 advances; 2600/5000 = 0.52 waits.
				Dictionary<long, Monster> monsterList = BaseManager<CharacterManager>.instance.GetMonsters();
				Monster boss;

				if (monsterList != null)
				{
					if (monsterList.Count > 0)
					{
						if (monsterList.TryGetValue(bossId, out boss))
						{
							if (boss.m_info.HP / (float)boss.m_info.MaxHP < 0.5f || boss.GetState() == CharacterStateType.DEAD_STATE)
							{
								levelStep = 52;
							}
						}
					}
				}
			}

			///////////////////// step8: 消除boss
			if (levelStep == 52)
			{
				// Turning `bossAppear` off first stops the per-pass boss check from re-forcing
				// this step. The boss is removed after the 0.5-second mask, then motionC plays
				// with the game paused.
				levelStep = 999;
				bossAppear = false;
				UIFrameWork.UIManager.Instance.ShowUI("ui_mask_panel", 0, 0.5f);

				Helper.AddDelayAction(0.5f, () =>
				{
					//Destroy Monster
					BaseManager<CharacterManager>.instance.DelMonster(bossId);

					MainCharacterBase.instance.Wait();

					GameDefine.GAME_PAUSE = true;
					SetMainCameraEnable(false);
					motionC.SetActive(true);
					Helper.AddDelayAction(GetDelayTimeByAnimator(motionC), () =>
					{
						levelStep = 60;
					});
				});
			}
			if (levelStep == 60)
			{
				// Shows motionD, hides motionC after 1 second, and moves to 100 after motionD's
				// clip length.
				Helper.AddDelayAction(1f, () =>
				{
					motionC.SetActive(false);
				});
				motionD.SetActive(true);
				Helper.AddDelayAction(GetDelayTimeByAnimator(motionD), () =>
				{
					levelStep = 100;
				});
			}

			///////////////////// step9: passed
			if (levelStep == 100)
			{
				// Unpauses and finishes through Passed, whose `hasPassed` guard keeps a second
				// call from the boss check from repeating it.
				levelStep = 999;
				GameDefine.GAME_PAUSE = false;
				Passed();
			}

			// Runs every tick once the boss spawns, regardless of step: the nearest monster within
			// 100 units below 30% HP forces step 52, and step 52 then turns this check off.
			if (bossAppear)
			{
				MessageCharacter _monster = BaseManager<CharacterManager>.instance.GetMonsterByDis(MainCharacterBase.instance.transform.position, 100f);

				Monster monster = _monster as Monster;
				if (monster != null)
				{
					if (monster.m_info.HP / (float)monster.m_info.MaxHP < 0.3f || monster.GetState() == CharacterStateType.DEAD_STATE)
					{
						levelStep = 52;
					}

					else if (monster.m_info.HP / (float)monster.m_info.MaxHP < 0.1f || monster.GetState() == CharacterStateType.DEAD_STATE)
					{
						Passed();
					}
				}
			}
		}

		/// <summary>
		/// Maps trigger types 1, 2 and 3 to steps 21, 30 and 44; any other value is ignored.
		/// TimeScaleControl.SingleModeTrig raises this event.
		/// </summary>
		private void OnSingleModeEventTrigger(int type)
		{
			if (type == 1)
			{
				levelStep = 21;
			}
			if (type == 2)
			{
				levelStep = 30;
			}
			if (type == 3)
			{
				levelStep = 44;
			}
		}

		/// <summary>
		/// Sets `isPlaying` before raising BeginnerGuideBegin, so steps 23 and 32 wait for this
		/// guide item to finish.
		/// </summary>
		private void PushGuideItem(int config)
		{
			BaseManager<WizardInfoManager>.instance.isPlaying = true;

			List<GuideItem> list = new List<GuideItem>();
			GuideItem item = new GuideItem(SingleInstance<Beginner_guideDefManager>.instance.GetDataByID(config));
			list.Add(item);
			SingleInstance<GameEventManager>.Instance.OnEvent<List<GuideItem>>(GameEventEnum.BeginnerGuideBegin, list);
		}

		/// <summary>
		/// Toggles the main camera between full scene rendering with the UI background and
		/// depth-only rendering at depth -1 for cutscenes and talks.
		/// </summary>
		private void SetMainCameraEnable(bool state)
		{
			if (state)
			{
				//主相机需要显示背景
				Camera.main.clearFlags = CameraClearFlags.Skybox;
				Camera.main.depth = 0;
				UIManager.Instance.EnableBackGround();
			}
			else
			{
				//主相机不需要显示背景，关闭主相机，避免演讲界面会有部分场景显示
				Camera.main.clearFlags = CameraClearFlags.Depth;
				Camera.main.depth = -1;
				UIManager.Instance.DisableBackGround();
			}
		}

		/// <summary>
		/// Fallback countdown for step 33, armed at 5 in step 31.
		/// </summary>
		private float fixedTime;
		/// <summary>
		/// Runs once: hides motionD, shows the loading panel, destroys the boss object if it is
		/// still listed, refreshes player data and sends the new-player guide step to the server.
		/// </summary>
		private void Passed()//通关
		{
			if (hasPassed)
			{
				return;
			}
			hasPassed = true;
			motionD.SetActive(false);
			UIManager.Instance.ShowUI("ui_loading_panel");
			Debug.Log("<color=#7f0000>SingleMode Passed</color>");

			Dictionary<long, Monster> monsterList = BaseManager<CharacterManager>.instance.GetMonsters();
			Monster boss;

			if (monsterList != null)
			{
				if (monsterList.Count > 0)
				{
					if (monsterList.TryGetValue(bossId, out boss))
					{
						UnityEngine.Object.Destroy(boss.gameObject);
					}
				}
			}

			ProcesserResPlayerInfoMessage.RequestPlayerData();

			NoviceGuideStepRequest _myVar = new NoviceGuideStepRequest();
			_myVar.guideId = GameDefine.NEW_PLAYER_GAME_GUIDE;
			SingleInstance<TCPConnection>.instance.Send(_myVar.msgID, _myVar);
		}

		/// <summary>
		/// Lets other code jump the step machine to any step; the new value is acted on at the next
		/// DetectStep pass.
		/// </summary>
		public void SetLevelStep(int step)
		{
			levelStep = step;
		}

		/// <summary>
		/// Strips SingleModeNormalMonster AI from the dead character. Tracked wave monsters are
		/// removed from `monstersWave` at once and deleted from CharacterManager 5 seconds later.
		/// </summary>
		private void OnPersonDead(long id)
		{
			MessageCharacter target = BaseManager<CharacterManager>.instance.GetCharacter(id);
			if(target != null && target.GetComponentInChildren<SingleModeNormalMonster>() != null)
			{
				UnityEngine.Object.Destroy(target.GetComponentInChildren<SingleModeNormalMonster>());
			}

			if (monstersWave.Contains(id))
			{
				// Copies the id into a local that the delayed closure captures.
				long removeId = id;
				Helper.AddDelayAction(5f, () =>
				{
					BaseManager<CharacterManager>.instance.DelPerson(removeId);
				});
				monstersWave.Remove(id);
			}
		}

		#region 技能伤害计算



		/// <summary>
		/// 玩家主动攻击，需要获取本地的伤害计算数据
		/// </summary>
		private void SkillHurtRequestHandler(ReqCountHurtResultMessage req)
		{
			// Requests for skill 31041 get no local damage result.
			if (req.skillID == 31041)
			{
				return;
			}

			ResCountHurtResultMessage hurtResultMsg = new ResCountHurtResultMessage();
			hurtResultMsg.CasterID = MainCharacterBase.instance.mInfo.id;
			hurtResultMsg.skillID = req.skillID;

			// Skill data is read at level 1 whatever level the caster has.
			SkillDef skillInfo = SingleInstance<SkillDefManager>.instance.GetDataByID(hurtResultMsg.skillID, 1);

			foreach (CountTarget targetBy in req.count)
			{
				HurtResultInfo info = new HurtResultInfo();
				info.repel = targetBy.repel;
				info.TargetID = targetBy.targetID;
				// The loop breaks after its first pass, so only the first comma-separated value of
				// `m_attackCount` is used; a value that fails to parse gives 0 damage.
				string[] attackCountList = skillInfo.m_attackCount.Split(',');
				foreach (var attackCount in attackCountList)
				{
					int attackValue = 0;
					int.TryParse(attackCount, out attackValue);

					attackValue = Mathf.Min(7000, attackValue);
					HurtResult result = new HurtResult();
					// A roll in [0,10) of 8.5 or more is a crit, roughly 15%, and a crit doubles
					// the roll.
					float casRst = UnityEngine.Random.Range(0f, 10f);
					result.hurtType = (casRst >= 8.5f) ? (int)Damage_Type.crit : (int)Damage_Type.normal;
					if (result.hurtType == (int)Damage_Type.crit)
					{
						casRst = casRst * 2f;
					}
					// Damage is min(attack, 7000) × max(5, roll) × 0.12. Example: attack 1000 with
					// roll 3 gives 1000×5×0.12 = 600, and a crit roll of 9 becomes 18, giving
					// 2160.
					result.hurtValue = (int)(attackValue * Mathf.Max(5f, casRst) * 0.12f);
					info.hurtResult.Add(result);
					break;
				}
				hurtResultMsg.hurtResult.Add(info);
			}

			// The assembled result goes to SingleModeDispatcher.CalcDamage instead of a server
			// response.
			SingleInstance<SingleModeDispatcher>.instance.CalcDamage(hurtResultMsg);
		}

		#endregion
	}
}
