/*
 * Drives a gatherable object on the map from the moment the server describes it until it returns
 * to the pool. CreateByMessage fills CollectInfo from a MapObject and starts the mesh load, and
 * LoadOver then reads the CollectDef config to set collectType, switch on the gather effect for
 * some types and add a name HUD for type 9. A click runs OnRayClick: it may refuse the click, walk
 * the main character closer and retry, or select this object. Selection is shared state on
 * CollectGatherManager, both curCollectTarget and the CurrentSelectEff effect, which
 * SetGatherEnable and the CheckDistance coroutine close again.
 */
using System.Collections;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.SingleInstance;
using Util.Pool;
using Util.Resources;

namespace Game
{
    public class Collect : MessageCharacter
    {
        private const float VALID_DISTANCE = 1f;
        /// <summary>
        /// Serves two purposes: the search radius when LoadOver snaps the object onto the
        /// navigation mesh, and the player distance at which CheckDistance closes the selection
        /// effect.
        /// </summary>
        private const float Hide_DISTANCE = 10f;
        public int collectType;
        /// <summary>
        /// Only SetGatherEnable writes this, so the visual effect and the flag stay paired.
        /// </summary>
        public bool gatherEnable { get; private set; }
        private HUDCollect m_hud;
        private CollectInfo m_info = new CollectInfo();
        private GameObject targetEffect;
        protected override void Awake()
        {
            base.Awake();
        }

        public override CharacterBaseInfo mInfoBase
        {
            get
            {
                return m_info;
            }        
        }

        public override void CreateByMessage(MapObject message)
        {
            // Base setup runs first, then the same message fills m_info, whose MeshName picks the
            // model to load.
            base.CreateByMessage(message);
            m_info.SetInfoByMessage(message);
            LoadResource(m_info.MeshName);
            gameObject.layer = 9;
            // The collider size never drops below 1: a Size of 0.4 gives 1, while a Size of 2.5
            // stays 2.5.
            InitCollider(Mathf.Max(1f, m_info.Size));
            
        }

        public override CharacterType GetCharacterType()
        {
            return CharacterType.Collect;
        }

        /// <summary>
        /// Returns early in two cases, a refused type 7 object or a player who is too far away.
        /// Otherwise it selects this object, opens the tip panel and puts the main character into
        /// COLLECT_STATE.
        /// </summary>
        public override void OnRayClick()
        {
            var data = SingleInstance<CollectDefManager>.instance.GetDataByID(m_info.ConfigID);
            // The click is refused with language entry 41 as a move tip when the config type is 7,
            // BattleManager matches the config's mesh name to the current team's flag, and the
            // player's side fits (IsSelfA with TeamSide 1, or IsSelfB with TeamSide 2).
            if (data != null && data.m_type == 7 && BaseManager<BattleManager>.instance.CheckFlagIsCurTeamByName(data.m_meshName) && ((BaseManager<BattleManager>.instance.IsSelfA && MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide == 1) 
                || (BaseManager<BattleManager>.instance.IsSelfB && MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide == 2))) {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(41));
                return;
            }
            var mainPos = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position;
            // The player's height is replaced by the object's, so the 3.5 check measures flat
            // distance only.
            mainPos.y = transform.position.y;
            if(Vector3.Distance(mainPos, transform.position) >= 3.5f)
            {
                // On arrival the callback calls OnRayClick again, so the refusal check and the
                // distance check both run a second time before anything is selected.
                BaseManager<AI.MainCharacterAIHelper>.instance.MoveToTargetPos(transform.position, 2, () => { OnRayClick(); });
                return;
            }
            ShowSelectEffect();
            BaseManager<CollectGatherManager>.Instance.curCollectTarget = this;
            // The panel is opened only when it is not already showing, so repeated clicks do not
            // reopen it.
            if (!UIManager.Instance.IsShowPanel("ui_collect_tip_panel"))
            {
                UIManager.Instance.ShowUI("ui_collect_tip_panel");
            }
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.COLLECT_STATE);
        }

        /// <summary>
        /// Runs once the model has loaded. It reads the config by ConfigID, snaps the object onto
        /// the navigation mesh and rebuilds the collider there. When no config exists, collectType
        /// keeps its last value and gathering stays off.
        /// </summary>
        protected override void LoadOver()
        {
            base.LoadOver();
            CollectDef collectDef = SingleInstance<CollectDefManager>.instance.GetDataByID(mInfoBase.ConfigID);
            if (collectDef != null)
            {
                collectType = collectDef.m_type;
                // Only types 5, 8 and 9 become gatherable here. Other types need an outside
                // SetGatherEnable call.
                if(collectDef.m_type == 5 || collectDef.m_type == 8 || collectDef.m_type == 9)
                {
                    SetGatherEnable(true);
                }
            }
            transform.position = NavPathControl.GetSamplePosition(transform.position, Hide_DISTANCE);
            InitCollider(Mathf.Max(1f, m_info.Size));
            // Type 9 is the only type that gets a floating name HUD.
            if(collectType == 9) {
                LoadHud();
            }
        }

        /// <summary>
        /// Returns at once when the state is unchanged, so enabling twice does not load a second
        /// effect.
        /// </summary>
        public void SetGatherEnable(bool state)
        {
            if(gatherEnable == state)
            {
                return;
            }
            gatherEnable = state;
            if (gatherEnable) {
                // The effect load is asynchronous, so targetEffect is set only inside the
                // callback. There it is parented to this object and scaled to 1.2.
                SingleInstance<ResourceManager>.Instance.LoadGameObject("FX_tongyong_caiji_01", (obj) => {
                    targetEffect = GameObject.Instantiate(obj);
                    Helper.AddChild(transform, targetEffect.transform);
                    targetEffect.transform.localScale = Vector3.one * 1.2f;
                });
            }
            // On disable, the shared selection effect is closed first, then this object's own
            // effect is destroyed.
            if (!gatherEnable && targetEffect) {
                if(BaseManager<CollectGatherManager>.Instance.CurrentSelectEff != null)
                {
                    BaseManager<CollectGatherManager>.Instance.CurrentSelectEff.Close();
                }
                GameObject.Destroy(targetEffect);
            }
        }

        private void ShowSelectEffect()
        {
            // A new SelectData for this object replaces whatever CurrentSelectEff held, and is
            // then shown.
            BaseManager<CollectGatherManager>.Instance.CurrentSelectEff = new CollectGatherManager.SelectData(this);
            BaseManager<CollectGatherManager>.Instance.CurrentSelectEff.ShowEffect();
        }

        /// <summary>
        /// Coroutine that polls the flat-plus-height distance to the main character. Once it
        /// reaches Hide_DISTANCE (10), it closes the current selection effect and ends. It never
        /// ends while the player stays closer.
        /// </summary>
        public IEnumerator CheckDistance()
        {
            while (true)
            {
                if (transform != null && Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, transform.position) >= Hide_DISTANCE)
                {
                    if (BaseManager<CollectGatherManager>.instance.CurrentSelectEff != null)
                    {
                        BaseManager<CollectGatherManager>.Instance.CurrentSelectEff.Close();
                    }
                    yield break;
                }
                // Waiting for the fixed update makes one check per physics step, not per frame.
                yield return new WaitForFixedUpdate();
            }
        }

        public override void OnClickRelease()
        {

        }

        private void LoadHud()
        {
            // The pool is tried first, and only on a miss is the prefab loaded and instantiated
            // asynchronously.
            GameObject go = BaseManager<ResourcePoolManager>.instance.GetGameObject("HUDCollect");
            if(go == null)
            {
                SingleInstance<ResourceManager>.Instance.LoadGameObject("HUDCollect", (g) =>
                {
                    if (g != null)
                    {
                        InitHud(GameObject.Instantiate(g));
                    }
                });
            }
            else
            {
                InitHud(go);
            }
        }

        /// <summary>
        /// A null object is ignored. Otherwise the HUD is parented to this object, given the info's
        /// Name, and placed 2 units above the object's origin.
        /// </summary>
        private void InitHud(GameObject go)
        {
            if(go != null)
            {
                m_hud = go.GetComponent<HUDCollect>();
                Helper.AddChild(transform, m_hud.transform);
                m_hud.Name = m_info.Name;
                m_hud.transform.localPosition = Vector3.up * 2F;
            }
        }

        public override void PoolUnInitObject()
        {
            base.PoolUnInitObject();
            // The HUD is destroyed, not pooled, and the reference cleared, so a reused Collect
            // builds a fresh one in LoadOver.
            if(m_hud != null)
            {
                GameObject.Destroy(m_hud.gameObject);
                m_hud = null;
            }
        }
    }
}
