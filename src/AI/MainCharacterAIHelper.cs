using System;
using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace AI
{
    /// <summary>
    /// Front of the main character's AI. Each Auto*/Move* call sets what the AI states read and
    /// switches MainCharacterAIStateMachine; the walks are handed to the move control as
    /// AutoMoveActionData. A trip to another map asks for the transfer and starts the walk once
    /// that map is entered. The AI machine ticks Update every frame.
    /// </summary>
    public class MainCharacterAIHelper : BaseManager<MainCharacterAIHelper>
    {
        public delegate Vector3 FindPositionDelegate();

        /// <summary>
        /// The player's auto-fight switch (HUD auto button).
        /// </summary>
        public static bool isAutoRunning;
        /// <summary>
        /// Seconds since the player last steered or pressed a skill; the controls set it to 0.
        /// </summary>
        public static float lastControlDeltaTime;
        /// <summary>
        /// 1 while a follow transfer waits for the team refresh, 2 once the map load has finished.
        /// </summary>
        public int waitTeamUpdate;

        private class Travel
        {
            public int mapId;
            public FindPositionDelegate getPos;
            public float dist;
            public Action onCompleted;
            public Action onCancel;
            public bool transmit;
            public Action<int> onResult;
        }
        private Travel pending;
        private bool pendingPuzzle;

        private static MainCharacterBase Character
        {
            get { return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance; }
        }

        public override void Init()
        {
            FreeType = ManagerFreeType.NeedFreeOnResetGame;
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
            pending = null;
            pendingPuzzle = false;
            waitTeamUpdate = 0;
        }

        public void Update()
        {
            lastControlDeltaTime += Time.deltaTime;
            var mc = Character;
            if (pendingPuzzle)
            {
                pendingPuzzle = false;
                if (mc.mInfo.FlagState[ProtoMessage.Person_State.PUZZLE])
                    EnterPuzzleState();
            }
            // Switching auto-fight off ends the fight states it started.
            var s = mc.aiControl.GetState();
            if (!isAutoRunning && s != null && !BaseManager<TeamInfoManager>.instance.GetFollowingState()
                && (s.KindOf(MainCharacterAIStateType.AutoFight) || s.KindOf(MainCharacterAIStateType.AutoMapInstance) || s.KindOf(MainCharacterAIStateType.AutoTraining)))
            {
                AIRecoverNone();
            }
            if (pending == null)
                return;
            var scene = SingleInstance<SceneManager>.instance;
            if (scene.CurScene == null || scene.CurSceneMapId != pending.mapId || scene.IsLoading || scene.isChangeScene)
                return;
            var p = pending;
            if (p.transmit)
            {
                if (Vector3.Distance(mc.transform.position, p.getPos()) > 5f)
                    return;
                pending = null;
                if (p.onResult != null)
                    p.onResult(1);
                if (p.onCompleted != null)
                    p.onCompleted();
                return;
            }
            pending = null;
            MoveToTargetPos(p.getPos(), p.dist, p.onCompleted, p.onCancel);
        }

        /// <summary>
        /// Back to the idle AI. Type 1 also stops the auto-walk and drops a trip in progress.
        /// </summary>
        public void AIRecoverNone(int type = 0)
        {
            var mc = Character;
            if (type == 1)
            {
                CancelPending();
                var move = mc.moveControl.GetState();
                if (move != null && (move.KindOf(MoveStateEnum.AutoMove) || move.KindOf(MoveStateEnum.AutoFly)))
                    mc.moveControl.ChangeState(MoveStateEnum.None);
            }
            mc.aiControl.ChangeState(MainCharacterAIStateType.None);
        }

        public void AutoTaskOn(int taskId)
        {
            Task task = BaseManager<TasksManager>.instance.GetTask(taskId);
            if (task == null)
                return;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterAutoTaskStart);
            Character.aiControl.ChangeState(MainCharacterAIStateType.AutoTask, task);
        }

        public void SetAutoFight(bool state)
        {
            isAutoRunning = state;
            SingleInstance<GameEventManager>.instance.OnEvent<bool>(GameEventEnum.MainCharacterAutoFightChanged, state);
            if (state)
            {
                if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
                    AutoMapInstanceFight();
                else
                    AutoFightCommonScene();
            }
        }

        /// <summary>
        /// Fights on the spot of the given monster: walks to its hunting point, if one is known,
        /// and trains there. The monster is kept so training resumes after a revive.
        /// </summary>
        public void AutoTraining(int monsterId, float distance = 15f)
        {
            GameGlobalData.trainingMonsterId = monsterId;
            isAutoRunning = true;
            SingleInstance<GameEventManager>.instance.OnEvent<bool>(GameEventEnum.MainCharacterAutoFightChanged, true);
            Character.aiControl.ChangeState(MainCharacterAIStateType.AutoTraining, distance, monsterId);
            MoveToMonsterPoint(monsterId);
        }

        public void AutoHunt(int monsterId)
        {
            AutoHuntData data = new AutoHuntData();
            data.targetMonsterId = monsterId;
            Character.aiControl.ChangeState(MainCharacterAIStateType.AutoHunt, data);
            MoveToMonsterPoint(monsterId);
        }

        /// <summary>
        /// Called while following: starts following unless already doing so, and leaves the
        /// follow fight when the captain has gone out of follow range.
        /// </summary>
        public void AutoFollowCaptain()
        {
            var mc = Character;
            var s = mc.aiControl.GetState();
            if (s == null || s.KindOf(MainCharacterAIStateType.AutoFollowTarget) || s.KindOf(MainCharacterAIStateType.PuzzleState))
                return;
            if (s.KindOf(MainCharacterAIStateType.AutoFollowFight))
            {
                if (!BaseManager<TeamInfoManager>.instance.FindCaptain(out var captain)
                    || Vector3.Distance(mc.transform.position, Helper.NetV3ToV3(captain.position)) <= GameDefine.FOLLOW_RANGE)
                    return;
            }
            mc.aiControl.ChangeState(MainCharacterAIStateType.AutoFollowTarget);
        }

        /// <summary>
        /// Auto-fight on a normal map; the search distance comes from the fight setting slider
        /// (0..1 between the closest and the farthest select distance).
        /// </summary>
        public void AutoFightCommonScene()
        {
            float range = BaseManager<MainCharacterSkillManager>.instance.GetFightSetting().fightRange;
            float distance = Mathf.Lerp(GameDefine.CLOSE_TO_MONSTER_DIST_MIN, GameDefine.SELECT_UNIT_DISTANCE_MAX, range);
            Character.aiControl.ChangeState(MainCharacterAIStateType.AutoFight, distance, 0);
        }

        public void AutoMapInstanceFight(float distance = 15f, int monsterId = 0)
        {
            Character.aiControl.ChangeState(MainCharacterAIStateType.AutoMapInstance, distance, monsterId);
        }

        /// <summary>
        /// Enters the puzzle state. Called while a state is being left (the puzzle state asking to
        /// be entered again), it waits for the next tick.
        /// </summary>
        public void EnterPuzzleState()
        {
            var ai = Character.aiControl;
            if (ai.GetNextState() != null)
            {
                pendingPuzzle = true;
                return;
            }
            if (ai.GetState() != null && ai.GetState().KindOf(MainCharacterAIStateType.PuzzleState))
                return;
            ai.ChangeState(MainCharacterAIStateType.PuzzleState);
        }

        /// <summary>
        /// Wandering while puzzled: on foot, and moved even though the character cannot be steered.
        /// </summary>
        public void PuzzleToTargetPos(Vector3 pos)
        {
            StartMove(pos, GameDefine.CLOSE_TO_TARGET_DIST, null, null, true, true);
        }

        public void AutoMapRunning(Vector3 pos)
        {
            Character.aiControl.ChangeState(MainCharacterAIStateType.AutoMapMoving, pos);
        }

        /// <summary>
        /// Walks on the current map to within dist of pos. Already there, onCompleted runs at once.
        /// </summary>
        public void MoveToTargetPos(Vector3 pos, float dist, Action onCompleted = null, Action onCancel = null, bool withoutMount = false)
        {
            CancelPending();
            if (Vector3.Distance(Character.transform.position, pos) <= dist)
            {
                if (onCompleted != null)
                    onCompleted();
                return;
            }
            StartMove(pos, dist, onCompleted, onCancel, withoutMount, false);
        }

        public void MoveToTargetPos(int mapId, Vector3 pos, float dist, Action onCompleted = null, Action onCancel = null, bool isFollow = true)
        {
            MoveToTargetPos(mapId, () => pos, dist, onCompleted, onCancel, isFollow);
        }

        /// <summary>
        /// Walks to a position on the given map (0 = this map). On another map the transfer is
        /// requested first and the position is asked from findPos once that map is entered.
        /// </summary>
        public void MoveToTargetPos(int mapId, FindPositionDelegate findPos, float dist, Action onCompleted = null, Action onCancel = null, bool isFollow = true)
        {
            if (mapId == 0 || mapId == SingleInstance<SceneManager>.instance.CurSceneMapId)
            {
                MoveToTargetPos(findPos(), dist, onCompleted, onCancel);
                return;
            }
            CancelPending();
            pending = new Travel { mapId = mapId, getPos = findPos, dist = dist, onCompleted = onCompleted, onCancel = onCancel };
            SingleInstance<SceneManager>.instance.RequestTransfertoMap(mapId);
        }

        /// <summary>
        /// Walks there and then switches auto-fight on.
        /// </summary>
        public void MoveToTargetPosAndFight(Vector3 pos, float dist)
        {
            MoveToTargetPos(pos, dist, () => SetAutoFight(true));
        }

        /// <summary>
        /// Teleports to a map position: with the fly boot at once, else through the transmit
        /// panel. onResult gets 1 and onCompleted runs once the character stands there.
        /// </summary>
        public void TransmitToTargetPos(int mapId, ProtoMessage.Vector3 pos, Action onCompleted, Action onCancel, bool isFollow = false, bool isUsedFlyBoot = false, Action<int> onResult = null)
        {
            CancelPending();
            Vector3 target = Helper.NetV3ToV3NoSample(pos);
            pending = new Travel { mapId = mapId, getPos = () => target, onCompleted = onCompleted, onCancel = onCancel, transmit = true, onResult = onResult };
            if (isUsedFlyBoot)
                SingleInstance<SceneManager>.instance.RequestTransfertoMapFast(mapId, pos, true);
            else
                UIFrameWork.UIManager.Instance.ShowUI("ui_transmit_panel", mapId, pos);
        }

        public void TransmitToNpcPos(int mapId, Vector3 pos, int npcId, Action onCompleted, Action onCancel)
        {
            TransmitToTargetPos(mapId, Helper.V3ToNet3(pos), onCompleted, onCancel);
        }

        /// <summary>
        /// Walks to an NPC, on whichever map its definition names.
        /// </summary>
        public void FindNpc(int npcId, float dist = 3f, Action callBack = null, Action onCancel = null, bool isFollow = true)
        {
            NpcDef def = SingleInstance<NpcDefManager>.instance.GetDataByID(npcId);
            if (def == null)
                return;
            MoveToTargetPos(def.m_mapId, () => SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(npcId), dist, callBack, onCancel, isFollow);
        }

        private void MoveToMonsterPoint(int monsterId)
        {
            var info = SingleInstance<MonsterDefManager>.instance.GetMonsterInfoByMonsterID(monsterId);
            if (info != null)
                MoveToTargetPos(info.mapId, info.position, 2f);
        }

        private void StartMove(Vector3 pos, float dist, Action onCompleted, Action onCancel, bool withoutMount, bool possive)
        {
            var mc = Character;
            AutoMoveActionData data = new AutoMoveActionData();
            data.startPos = mc.transform.position;
            data.targetPos = pos;
            data.targetDist = dist;
            data.onCompleted = onCompleted;
            data.onCancel = onCancel;
            data.withoutMount = withoutMount;
            data.isPossive = possive;
            // Flying characters travel by air.
            mc.moveControl.ChangeState(BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState != WingStatusEnum.None ? MoveStateEnum.AutoFly : MoveStateEnum.AutoMove, data);
        }

        private void CancelPending()
        {
            var p = pending;
            pending = null;
            if (p != null && p.onCancel != null)
                p.onCancel();
        }
    }
}
