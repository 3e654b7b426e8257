/*
 * Drives the visible model of a character in a Unity scene: its Animator state, the equipment hung
 * on named bones (weapons, wings, a fabao effect, a flag), mounts, buff and awakening effects, and
 * material swaps for special display states. Most attachments are loaded by name through
 * ResourceManager and instantiated inside the load callback, so several callbacks re-check that
 * their target still exists before parenting. Mounting hangs this model on the mount's riding bone
 * and moves the HUD to the mount; MountDown reverses that, and ChangeFashion replaces the whole
 * model and repeats the wiring. Shared materials and weapon prefabs arrive once, for all
 * instances, in a static field loaded by the first Awake, and the swap methods do nothing until it
 * is set. Wing visibility follows a game setting through an event subscribed in Awake and removed
 * in OnRelease.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Linq;
using Util.SingleInstance;
using Util.Resources;
using ProtoMessage;
using System.Collections.Generic;
using Util;

namespace Game
{
    /// <summary>
    /// Mount models carry this component too, with priorityUpNode set to Mount, which is how
    /// MountDown and ReleaseMount find the mount among the owner's children.
    /// </summary>
    public class CharacterMeshContrll : GameObjectUnit
    {
        /// <summary>
        /// Task-running effect attached to this transform; null means none is shown, and
        /// SetTaskRunning reads that to decide whether to load one.
        /// </summary>
        private GameObject effectTaskRunning = null;

        /// <summary>
        /// True from the start of a landing-effect load until its delayed destroy runs, so repeated
        /// FallOnLand states in that window spawn only one effect.
        /// </summary>
        private bool fallOnLandEffectTag = false;

        /// <summary>
        /// Set by ChangeFashion when the owner's ID matches the main character's; SetState uses it
        /// to send dismount requests for that character only.
        /// </summary>
        [HideInInspector]
        public bool isMaincharacter = false;
        /// <summary>
        /// Static and set before the load is requested, so only the first instance's Awake starts
        /// the RoleDefaultParam load, even while that load is still pending.
        /// </summary>
        private static bool rollDefaultParamHasInit = false;

        /// <summary>
        /// Shared by every instance; it stays null until the load callback runs, and the swap
        /// methods return early or skip while it is null.
        /// </summary>
        private static UnitConfig.RoleDefaultParam defaultParams = null;

        /// <summary>
        /// Found in Start or by SetState, or assigned directly by ChangeFashion; every animator
        /// helper below checks it for null first.
        /// </summary>
        [HideInInspector]
        public Animator animatorCharacter = null;

        /// <summary>
        /// Animator of the current mount instance, set in MountUp; SetState gives it state 0 for
        /// riding idle and 1 for riding move.
        /// </summary>
        private Animator animatorMount = null;
        /// <summary>
        /// Animator of the loaded wing model, set in ChangeWings; SetState mirrors wing states into
        /// it and toggles the wing's skinned renderer.
        /// </summary>
        private Animator animatorWings = null;

        /// <summary>
        /// True from a successful MountUp load until the next MountDown; SetState reads it to
        /// decide whether riding states drive the mount animator.
        /// </summary>
        [HideInInspector]
        public bool IsMountNow = false;

        /// <summary>
        /// Resource name of the mount in use; MountUp compares the requested name with it to skip
        /// reloading the same mount and just run its callback.
        /// </summary>
        [HideInInspector]
        public string curMountMeshName = string.Empty;
        /// <summary>
        /// Mount ID from the last MountUp; MountDown does not clear it and uses it to look up the
        /// unequip effect.
        /// </summary>
        private int curMountId = 0;
        /// <summary>
        /// Transform of the unit that owns this model; MountDown reparents the model back under it
        /// and searches its children for the mount to destroy.
        /// </summary>
        [HideInInspector]
        public Transform meshOwner = null;
        /// <summary>
        /// Body renderer, the first SkinnedMeshRenderer found under this object in Awake; colour,
        /// alpha, hit flash, material swaps and visibility all act on it.
        /// </summary>
        private SkinnedMeshRenderer m_render = null;
        /// <summary>
        /// Attachment bones resolved by name in GetBoneByName. Each weapon bone holds its weapon
        /// instance as first child, which SetWeaponEnable, SetCruelState and ChangeCharacterMat
        /// rely on.
        /// </summary>
        [SerializeField]
        public Transform m_hitBone;//角色上的顺序
        [SerializeField]
        public Transform m_mWeaponBone;
        [SerializeField]
        public Transform m_lWeaponBone;
        [SerializeField]
        public Transform m_wingBone;
        [SerializeField]
        public Transform m_upBone;
        [SerializeField]
        public Transform m_dowmBone;
        [SerializeField]
        public Transform m_ridingBone;

        /// <summary>
        /// Copy of the wing bone made by the first PickUpFlag and placed beside it; it holds the
        /// carried flag.
        /// </summary>
        private GameObject m_flagBone = null;

        /// <summary>
        /// Kind of model this component sits on; OnWingSightChange acts only for Human, and
        /// MountDown destroys components marked Mount.
        /// </summary>
        public CharacterMeshType priorityUpNode = CharacterMeshType.Human;

        /// <summary>
        /// Lazily filled from the renderer the first time it is read, filled when a material swap
        /// begins with nothing saved, and cleared on restore, so it holds the materials in place
        /// just before the first swap since the last restore.
        /// </summary>
        private Material[] m_originBodyMats;
        private Material[] originBodyMats
        {
            get
            {
                if (m_originBodyMats == null)
                {
                    originBodyMats = new Material[m_render.materials.Length];
                    for (int i = 0; i < m_render.materials.Length; i++)
                    {
                        originBodyMats[i] = m_render.materials[i];
                    }
                }
                return m_originBodyMats;
            }

            set { m_originBodyMats = value; }
        }
        /// <summary>
        /// Weapon materials saved by the first swap in ChangeCharacterMat; they are not cleared on
        /// restore, and the restore applies each one whenever it is non-null.
        /// </summary>
        private Material originWeaponMatM;
        private Material originWeaponMatL;

        /// <summary>
        /// Wing material saved by the first swap and put back on restore when non-null.
        /// </summary>
        private Material originWingMat;

        /// <summary>
        /// When true, the wing bone's visibility follows the wing-sight setting; when false, it is
        /// left as set, and the setter forces it active.
        /// </summary>
        [SerializeField]
        private bool isControlShowWing = false;

        /// <summary>
        /// Write-only switch: setting false re-activates the wing bone, so a wing hidden by the
        /// setting shows again; setting true takes effect on the next WingSight event or
        /// ChangeWings load.
        /// </summary>
        public bool IsControlShowWing
        {
            set
            {
                if (!value && m_wingBone != null)
                {
                    m_wingBone.gameObject.SetActive(true);
                }

                isControlShowWing = value;
            }
        }

        /// <summary>
        /// Controller of the character animator, or null while no animator has been found.
        /// </summary>
        public RuntimeAnimatorController RunningAnimatorController
        {
            get
            {
                if (animatorCharacter != null)
                {
                    return animatorCharacter.runtimeAnimatorController;
                }

                return null;
            }
        }

        /// <summary>
        /// Caches the body renderer, starts the one-time shared load of RoleDefaultParam, and
        /// subscribes to wing-sight changes.
        /// </summary>
        protected void Awake()
        {
            base.Awake();

            m_render = this.GetComponentInChildren<SkinnedMeshRenderer>();
            if (!rollDefaultParamHasInit)
            {
                rollDefaultParamHasInit = true;
                // The loaded prefab is instantiated and marked to survive scene loads, so
                // defaultParams keeps pointing at a live component in later scenes.
                SingleInstance<ResourceManager>.Instance.LoadGameObject("RoleDefaultParam", delegate (GameObject obj)
                {
                    GameObject go = GameObject.Instantiate(obj);
                    GameObject.DontDestroyOnLoad(go);
                    defaultParams = go.GetComponent<UnitConfig.RoleDefaultParam>();
                }, true);
            }


            // Paired with RemoveEvent in OnRelease, which unsubscribes this handler when the unit
            // is released.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.WingSight, OnWingSightChange);//切换翅膀显示
        }

        //对特殊位置的翅膀
        private void OnWingSightChange()
        {
            // Acts only on human models whose wing display is under setting control and that have
            // a wing bone, and flips the bone only when its active state differs from the setting.
            if (!isControlShowWing)
                return;
            if (priorityUpNode != CharacterMeshType.Human)
                return;
            if (m_wingBone == null)
                return;

            bool isOpen = BaseManager<SettingManager>.instance.IsWingSight;
            bool isActive = m_wingBone.gameObject.activeInHierarchy;

            if (isActive != isOpen)
            {
                m_wingBone.gameObject.SetActive(isOpen);
            }
        }
        /// <summary>
        /// Removes the wing-sight handler added in Awake after the base release runs.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.WingSight, OnWingSightChange);
        }


        /// <summary>
        /// Falls back to a direct child named hit when no hit bone was assigned in the inspector.
        /// </summary>
        void Start()
        {

            animatorCharacter = GetComponent<Animator>();

            if (m_hitBone == null)
            {
                m_hitBone = transform.Find("hit");
            }


        }

        /// <summary>
        /// Keeps the animator's enabled state in step with the base unit.
        /// </summary>
        public override void SetEnable(bool b)
        {
            base.SetEnable(b);
            if (animatorCharacter != null)
            {
                animatorCharacter.enabled = b;
            }
        }

        /// <summary>
        /// Sets skilltype only while the animator's object is active in the hierarchy; the state
        /// parameter is left unchanged.
        /// </summary>
        public void SetSkill(int index)
        {
            if (animatorCharacter != null && animatorCharacter.gameObject.activeInHierarchy)
            {
                animatorCharacter.SetInteger("skilltype", index);
            }
        }

        /// <summary>
        /// Returns both parameters to 0, the values SetState and this class treat as idle.
        /// </summary>
        public void SkillOver()
        {
            if (animatorCharacter != null)
            {
                animatorCharacter.SetInteger("state", 0);
                animatorCharacter.SetInteger("skilltype", 0);
            }
        }

        /// <summary>
        /// Main state entry point: the character animator gets the state as an int with skilltype
        /// reset to 0, and while mounted the riding states also drive the mount animator. With
        /// isOnlySet it stops there; otherwise it may dismount the main character, swaps weapons
        /// and wings for wing states, hides wings on death and spawns the landing effect on
        /// FallOnLand.
        /// </summary>
        public void SetState(AnimatorStateEnum e, bool isOnlySet = false)
        {
            if (this.gameObject == null)
            {
                Debug.Log("CharacterMeshControl 异常调用");
                return;
            }

            // Finds the animator here too, in case SetState runs before Start.
            if (animatorCharacter == null)
            {
                animatorCharacter = GetComponent<Animator>();
            }

            // Uses activeSelf, so a model whose own object is active still gets its parameters
            // while a parent is hidden.
            if (animatorCharacter != null && animatorCharacter.gameObject.activeSelf)
            {
                try
                {
                    // The parameter check only logs a missing state or skilltype parameter; the
                    // SetInteger calls below still run.
                    List<string> animatorControllerParameter = animatorCharacter.parameters.Select(p => p.name).ToList();
                    if (!animatorControllerParameter.Contains("state") || !animatorControllerParameter.Contains("skilltype"))
                    {
                        Debug.Log("状态机未定义参数 " + animatorCharacter.name);
                    }

                    animatorCharacter.SetInteger("state", (int)e);
                    animatorCharacter.SetInteger("skilltype", 0);
                }
                catch (System.Exception)
                {
                    // Logs which model failed and rethrows, so the caller still sees the
                    // exception.
                    Debug.Log(transform.name);
                    throw;
                }


            }

            // Set when the state is one of the two riding states while mounted; any other state on
            // a mounted main character leads to a dismount request below.
            bool mountTag = false;
            if (IsMountNow)
            {
                if (e == AnimatorStateEnum.Animator_RidingIdle)
                {
                    mountTag = true;
                    if (animatorMount && animatorMount.gameObject.activeInHierarchy)
                    {
                        animatorMount.SetInteger("state", 0);
                    }
                }
                else if (e == AnimatorStateEnum.Animator_RidingMove)
                {
                    mountTag = true;
                    if (animatorMount && animatorMount.gameObject.activeInHierarchy)
                    {
                        animatorMount.SetInteger("state", 1);
                    }
                }
            }

            // isOnlySet updates the animators only and skips dismount, wing, weapon and effect
            // handling.
            if (isOnlySet)
                return;

            //骑乘下状态变化
            if (isMaincharacter && IsMountNow && !mountTag)
            {
                // For example, a move or attack state arriving while the main character rides asks
                // the mount helper to dismount; only Animator_RidingIdle and Animator_RidingMove
                // avoid it.
                BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(false);
            }

            // Wing states hide the weapons and pass the same enum value to the wing animator;
            // death only hides the wing renderer; every other state resets the wing animator to 0
            // and shows the renderer again.
            if (e == AnimatorStateEnum.Animator_WingIdle || e == AnimatorStateEnum.Animator_WingMove || e == AnimatorStateEnum.Animator_WingCharge)
            {
                SetWeaponEnable(false);

                if (animatorWings)
                {
                    if (animatorWings.gameObject.activeInHierarchy)
                    {
                        animatorWings.SetInteger("state", (int)e);
                    }

                    // The true argument includes inactive children, so a renderer on a hidden wing
                    // object is still found and toggled.
                    SkinnedMeshRenderer render = animatorWings.GetComponentInChildren<SkinnedMeshRenderer>(true);
                    if (render)
                    {
                        render.enabled = true;
                    }
                }
            }
            else if (e == AnimatorStateEnum.Animator_Dead)
            {
                if (animatorWings)
                {
                    SkinnedMeshRenderer render = animatorWings.GetComponentInChildren<SkinnedMeshRenderer>(true);
                    if (render)
                    {
                        render.enabled = false;
                    }
                }
            }
            else
            {
                if (animatorWings)
                {
                    if (animatorWings.gameObject.activeInHierarchy)
                    {
                        animatorWings.SetInteger("state", 0);
                    }

                    SkinnedMeshRenderer render = animatorWings.GetComponentInChildren<SkinnedMeshRenderer>(true);
                    if (render)
                    {
                        render.enabled = true;
                    }
                }
            }

            // Landing re-shows weapons hidden by wing states. The effect is placed at this model's
            // position without a parent and destroyed after a delay of 1, which also clears
            // fallOnLandEffectTag.
            if (e == AnimatorStateEnum.Animator_FallOnLand)
            {
                if (!fallOnLandEffectTag)
                {
                    fallOnLandEffectTag = true;
                    SingleInstance<ResourceManager>.GetInstance().LoadGameObject("FX_tongyong_feixingxialuo", delegate (GameObject effectPrefab)
                    {
                        GameObject effect = GameObject.Instantiate(effectPrefab);

                        effect.SetActive(true);
                        effect.transform.position = this.transform.position;
                        Util.Helper.AddDelayAction(1, () => 
                        {
                            GameObject.Destroy(effect);
                            fallOnLandEffectTag = false;
                        });
                    }, true);
                }
                SetWeaponEnable(true);
            }
        }

        public void Reset()
        {
            if (animatorCharacter != null)
            {
                animatorCharacter.enabled = false;
                animatorCharacter.enabled = true;
            }
        }

        public void SetBool(string param, bool b)
        {
            if (animatorCharacter != null)
            {
                animatorCharacter.SetBool(param, b);
            }
        }
        public void SetInt(string param, int i)
        {
            if (animatorCharacter != null)
            {
                animatorCharacter.SetInteger(param, i);
            }
        }
        public void SetSpeed(float s)
        {
            if (animatorCharacter != null)
            {
                animatorCharacter.speed = s;
            }
        }
        /// <summary>
        /// Plays the state only when the layer contains it, checked by the name's hash, so an
        /// unknown name does nothing.
        /// </summary>
        public void Play(string name, int layer = 0, float time = float.NegativeInfinity)
        {
            if (animatorCharacter != null && animatorCharacter.HasState(layer, Animator.StringToHash(name)))
            {
                animatorCharacter.Play(name, layer, time);
            }

        }

        /// <summary>
        /// Reads layer 0; without an animator it returns a default-constructed state info.
        /// </summary>
        public AnimatorStateInfo GetState()
        {
            if (animatorCharacter != null)
            {
                return animatorCharacter.GetCurrentAnimatorStateInfo(0);
            }
            return new AnimatorStateInfo();
        }

        /// <summary>
        /// Returns 0, the idle value, when no animator exists.
        /// </summary>
        public int GetAnimatorState()
        {
            if (animatorCharacter != null)
            {
                return animatorCharacter.GetInteger("state");
            }
            return 0;
        }

        /// <summary>
        /// true loads and attaches the effect only when none is held; false destroys the held
        /// effect and clears the reference so a later true loads it again.
        /// </summary>
        public void SetTaskRunning(bool state)
        {
            if (state == true)
            {
                if (effectTaskRunning == null)
                {
                    SingleInstance<ResourceManager>.instance.LoadGameObject(GameDefine.TASK_RUNNING_EFFECT_NAME, delegate (GameObject go)
                    {
                        effectTaskRunning = GameObject.Instantiate(go);
                        if (m_transform == null)
                        {
                            return;
                        }

                        // Parented under this model so the effect moves with it.
                        transform.AddChild(effectTaskRunning.transform);
                    }, true);
                }
            }
            else
            {
                if (effectTaskRunning != null)
                {
                    GameObject.Destroy(effectTaskRunning);
                    effectTaskRunning = null;
                }
            }

        }

        /// <summary>
        /// Buff effects keyed by the buff's modelId; an entry is added before its effect loads, so
        /// target stays null until the load callback sets it.
        /// </summary>
        private Dictionary<int, BuffEffect> buffEffects = new Dictionary<int, BuffEffect>();
        /// <summary>
        /// Scratch list of keys to drop, reused across calls, so the dictionary is not changed
        /// while it is being enumerated.
        /// </summary>
        private List<int> buffRemoves = new List<int>();

        /// <summary>
        /// Mark-and-sweep sync of effects with the buff list: every entry is marked for removal,
        /// each listed buff clears its mark or adds an entry and starts its load, and entries still
        /// marked are destroyed and removed. Example: entries {3, 7} and list [7, 9] keep 7, add 9
        /// and destroy 3. A null list removes every effect.
        /// </summary>
        public void PlayBuffEffect(List<BuffAttribute> buffList)
        {
            buffRemoves.Clear();

            foreach (var buffEffect in buffEffects.Values)
                buffEffect.isRemove = true;

            if (buffList != null)
                foreach (BuffAttribute buff in buffList)
                {
                    if (buffEffects.ContainsKey(buff.modelId))
                    {
                        buffEffects[buff.modelId].isRemove = false;
                        continue;
                    }
                    int configId = buff.modelId;
                    buffEffects.Add(configId, new BuffEffect());
                    var def = SingleInstance<BuffDefManager>.instance.GetDataByID(buff.modelId);

                    // Without a definition the entry stays with no target, so while the buff
                    // remains listed it is found in the dictionary and not looked up again.
                    if (def == null)
                    {
                        Debug.Log(string.Format("未找到id = {0}的buff", buff.modelId));
                        continue;
                    }

                    SingleInstance<ResourceManager>.instance.LoadGameObject(def.m_effect, g =>
                    {
                        // Skips the effect if the entry has been removed by the time the callback
                        // runs, so a buff dropped before its load completes gets no effect.
                        if (!buffEffects.ContainsKey(configId))
                            return;
                        if (g == null)
                        {
                            Debug.LogWarning(string.Format("id = {0}的buff, 没有找到对应的特效资源", configId));
                            return;
                        }
                        var effect = GameObject.Instantiate(g);
                        buffEffects[buff.modelId].target = effect;

                        // GetBoneByName falls back to this transform for an unknown bone name, so
                        // bone is null only for a known name whose bone is unassigned, and then
                        // the effect stays unparented.
                        Transform bone = GetBoneByName(def.m_effect_bone);
                        if (bone != null)
                            Helper.AddChild(bone, effect.transform);
                    }, true);
                }


            foreach (var kv in buffEffects)
                if (kv.Value.isRemove)
                    buffRemoves.Add(kv.Key);

            // Destroys the effect object, if loaded, before dropping the entry, so no effect
            // outlives its buff entry.
            foreach (int id in buffRemoves)
            {
                if (buffEffects[id].target != null)
                    GameObject.Destroy(buffEffects[id].target);
                buffEffects.Remove(id);
            }
        }

        /// <summary>
        /// Returns false when the name is unknown or its bone is unassigned; tf is null in both
        /// cases.
        /// </summary>
        public bool GetBoneByName(string _bone_name, out Transform tf)
        {
            tf = null;
            switch (_bone_name)
            {
                case "hit":
                    {
                        tf = m_hitBone;
                    }
                    break;
                case "mweapon":
                    {
                        tf = m_mWeaponBone;
                    }
                    break;
                case "lweapon":
                    {
                        tf = this.m_lWeaponBone;
                    }
                    break;
                case "wing":
                    {
                        tf = this.m_wingBone;
                    }
                    break;
                case "up":
                    {
                        tf = this.m_upBone;
                    }
                    break;
                case "down":
                    {
                        tf = this.m_dowmBone;
                    }
                    break;
                case "riding":
                    {
                        tf = this.m_ridingBone;
                    }
                    break;
                default:
                    break;
            }

            return tf != null;
        }

        /// <summary>
        /// Unlike the out overload, an unknown name yields this transform, while a known name with
        /// an unassigned bone still yields null.
        /// </summary>
        public Transform GetBoneByName(string _bone_name)
        {
            Transform tf = null;
            switch (_bone_name)
            {
                case "hit":
                    {
                        tf = m_hitBone;
                    }
                    break;
                case "mweapon":
                    {
                        tf = m_mWeaponBone;
                    }
                    break;
                case "lweapon":
                    {
                        tf = this.m_lWeaponBone;
                    }
                    break;
                case "wing":
                    {
                        tf = this.m_wingBone;
                    }
                    break;
                case "up":
                    {
                        tf = this.m_upBone;
                    }
                    break;
                case "down":
                    {
                        tf = this.m_dowmBone;
                    }
                    break;
                case "riding":
                    {
                        tf = this.m_ridingBone;
                    }
                    break;
                default:
                    tf = this.transform;
                    break;
            }

            return tf;
        }

        /// <summary>
        /// Empties both weapon bones, loads the weapon once and instantiates it on the main bone,
        /// and on the left bone too when doubleWeapon is set. An effectLevel of 20 or more picks a
        /// glow effect named after the mesh, added under each weapon instance on the weapon-effect
        /// render layer.
        /// </summary>
        public void ChangeWeapon(string meshName, int effectLevel, UnityEngine.Rendering.ShadowCastingMode shadowMode, int layer, bool doubleWeapon = false)
        {
            Helper.RemoveAllChildren(m_lWeaponBone);
            Helper.RemoveAllChildren(m_mWeaponBone);
            SingleInstance<ResourceManager>.GetInstance().LoadGameObject(meshName, delegate (GameObject go)
            {
                if (go == null)
                {
                    UnityEngine.Debug.Log(string.Format("meshName = {0}创建失败", meshName));
                    return;
                }

                GameObject gMWeapon = GameObject.Instantiate(go);
                m_mWeaponBone.AddChild(gMWeapon.transform);
                UITools.AddModelShaderAdapter(gMWeapon);

                GameObject gLWeapon = null;
                if (doubleWeapon)
                {
                    gLWeapon = GameObject.Instantiate(go);
                    m_lWeaponBone.AddChild(gLWeapon.transform);
                    UITools.AddModelShaderAdapter(gLWeapon);
                }

                // Runs after the weapons are parented under the bones, so the layer change reaches
                // them.
                SetRenderMode(shadowMode, layer);

                // effectLevel picks a suffix in steps of 20: 20 to 39 gives 5, 40 to 59 gives 10,
                // 60 to 79 gives 15, 80 and up gives 20. Formatted with two digits, so a mesh W at
                // level 45 loads W_10 and at level 25 loads W_05.
                if (effectLevel >= 20)
                {
                    int intensifyNum = 0;
                    if (effectLevel >= 20 && effectLevel < 40)
                        intensifyNum = 5;
                    else if (effectLevel >= 40 && effectLevel < 60)
                        intensifyNum = 10;
                    else if (effectLevel >= 60 && effectLevel < 80)
                        intensifyNum = 15;
                    else if (effectLevel >= 80)
                        intensifyNum = 20;

                    string meshEffectName = meshName + '_' + intensifyNum.ToString("00");
                    SingleInstance<ResourceManager>.GetInstance().LoadGameObject(meshEffectName, delegate (GameObject effect)
                    {
                        if (effect != null)
                        {
                            GameObject effectInstance = GameObject.Instantiate(effect);
                            // The weapon instance is checked again inside this later callback; a
                            // Unity object destroyed meanwhile compares equal to null.
                            if (gMWeapon == null || effectInstance == null)
                            {
                                UnityEngine.Debug.Log("异步没加载完");
                                return;
                            }
                            gMWeapon.transform.AddChild(effectInstance.transform);
                            effectInstance.SetActive(true);
                            effectInstance.AddComponent<ParticleLayerNoShadow>();
                            Helper.ChangeRenderLayer(effectInstance.transform, (int)UIRenderLayerDefine.WeaponEffect);

                            // The left weapon gets its own instance of the same effect prefab.
                            if (gLWeapon != null && doubleWeapon)
                            {
                                effectInstance = GameObject.Instantiate(effect);
                                gLWeapon.transform.AddChild(effectInstance.transform);
                                effectInstance.SetActive(true);
                                effectInstance.AddComponent<ParticleLayerNoShadow>();
                                Helper.ChangeRenderLayer(effectInstance.transform, (int)UIRenderLayerDefine.WeaponEffect);
                            }
                        }
                    }, true);
                }
            }, true);
        }

        /// <summary>
        /// Removes the first child of this transform whose name starts with the awakening prefix,
        /// ignoring case, then loads a new effect once intensifyAwaken reaches
        /// GameDefine.WeaponAwakenShowLimitLV. The four GameDefine limits pick a suffix of 10, 15,
        /// 20 or 100; below the first limit it stays 0, formatted 00, and 100 keeps all three
        /// digits.
        /// </summary>
        public void ChangeWeaponAwaken(string meshName, int intensifyAwaken)
        {
            int childCount = this.transform.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                // Both sides are lowered, so a child named in any letter case matches; only the
                // first match is destroyed.
                if (this.transform.GetChild(i).name.ToLower().StartsWith("FX_juexing_".ToLower()))
                {
                    GameObject.Destroy(this.transform.GetChild(i).gameObject);
                    break;
                }
            }

            if (intensifyAwaken >= GameDefine.WeaponAwakenShowLimitLV)
            {
                int intensifyNum = 0;
                if (intensifyAwaken >= GameDefine.WeaponAwakenShow_01Limit && intensifyAwaken < GameDefine.WeaponAwakenShow_02Limit)
                    intensifyNum = 10;
                else if (intensifyAwaken >= GameDefine.WeaponAwakenShow_02Limit && intensifyAwaken < GameDefine.WeaponAwakenShow_03Limit)
                    intensifyNum = 15;
                else if (intensifyAwaken >= GameDefine.WeaponAwakenShow_03Limit && intensifyAwaken < GameDefine.WeaponAwakenShow_04Limit)
                    intensifyNum = 20;
                else if (intensifyAwaken >= GameDefine.WeaponAwakenShow_04Limit)
                    intensifyNum = 100;

                string meshEffectName = meshName + '_' + intensifyNum.ToString("00");
                SingleInstance<ResourceManager>.GetInstance().LoadGameObject(meshEffectName, delegate (GameObject effect)
                {
                    if (effect != null)
                    {
                        if (m_transform == null)
                        {
                            UnityEngine.Debug.Log("异步没有加载完");
                            return;
                        }
                        GameObject effectInstance = GameObject.Instantiate(effect);
                        transform.AddChild(effectInstance.transform);
                        effectInstance.SetActive(true);
                        effectInstance.AddComponent<ParticleLayerNoShadow>();
                        Helper.ChangeRenderLayer(effectInstance.transform, (int)UIRenderLayerDefine.WeaponEffect);

                        // The effect sits 0.5 lower while the main character's mount uses
                        // animation index 0, matching the offset MountUp applies through
                        // ChangeAwakenPosition.
                        if (BaseManager<MainCharacterMountHelper>.instance.IsMountNow && BaseManager<MainCharacterMountHelper>.instance.GetMountAnimationIndex() == 0)
                        {
                            effectInstance.transform.localPosition = new Vector3(0f, -0.5f, 0f);
                        }
                        else
                        {
                            effectInstance.transform.localPosition = Vector3.zero;
                        }
                    }
                }, true);
            }
        }

        /// <summary>
        /// Moves the first awakening effect found under this transform to the given local position;
        /// MountUp passes a 0.5 downward offset for mounts with animation index 0.
        /// </summary>
        public void ChangeAwakenPosition(Vector3 offset)
        {
            if(m_transform == null)
            {
                return;
            }

            int childCount = this.transform.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                if (this.transform.GetChild(i).name.ToLower().StartsWith("FX_juexing_".ToLower()))
                {
                    this.transform.GetChild(i).localPosition = offset;
                    break;
                }
            }
        }

        /// <summary>
        /// Replaces a unit's model: destroys other mesh components under the owner, empties the
        /// wing and weapon bones, destroys the old model at once and clears the reference, then
        /// loads the fashion prefab and wires its component to the owner. After actionCompleted
        /// runs, render mode is applied and buff effects are rebuilt from the main character's info
        /// or the owner's.
        /// </summary>
        public static void ChangeFashion(CharacterUnitBase owner, string fashion, UnityEngine.Rendering.ShadowCastingMode shadowMode, int layer, System.Action actionCompleted)
        {
            if (owner == null)
            {
                return;
            }

            if (owner.meshControl != null)
            {
                owner.meshControl.ReleaseMount(owner.transform);
                Helper.RemoveAllChildren(owner.meshControl.m_wingBone);
                Helper.RemoveAllChildren(owner.meshControl.m_mWeaponBone);
                Helper.RemoveAllChildren(owner.meshControl.m_lWeaponBone);
                GameObject.DestroyImmediate(owner.meshControl.gameObject);

                owner.meshControl = null;
            }

            SingleInstance<ResourceManager>.instance.LoadGameObject(fashion, delegate (GameObject go)
            {
                if (go == null)
                {
                    return;
                }
                GameObject gModel = GameObject.Instantiate(go);
                owner.meshControl = gModel.GetComponent<CharacterMeshContrll>();
                owner.meshControl.meshOwner = owner.transform;
                owner.meshControl.animatorCharacter = gModel.GetComponent<Animator>();

                // Marking the main character lets SetState send dismount requests for it.
                if (owner.mInfoBase.ID == MainCharacterBase.instance.mInfoBase.ID)
                {
                    owner.meshControl.isMaincharacter = true;
                }


                owner.transform.AddChild(gModel.transform);

                // actionCompleted runs before SetRenderMode, so anything it attaches under the
                // model also gets the layer change.
                if (actionCompleted != null)
                {
                    actionCompleted();
                }

                owner.meshControl.SetRenderMode(shadowMode, layer);


                // The main character's buffs come from its full info object; other units use the
                // buffs on their base info.
                if (owner.mInfoBase.ID == MainCharacterBase.instance.mInfoBase.ID)
                {
                    var buffs = MainCharacterBase.instance.mInfo.Buffs.Values.ToList();
                    owner.meshControl?.PlayBuffEffect(buffs);
                }
                else
                {
                    var buffs = owner.mInfoBase.Buffs.Values.ToList();
                    owner.meshControl?.PlayBuffEffect(buffs);
                }

            }, true);
        }

        /// <summary>
        /// Stage variant of ChangeFashion with the same teardown and load, but it turns off
        /// setting-driven wing display, which forces the wing bone visible, and sets no
        /// main-character flag and no buffs.
        /// </summary>
        public static void ChangeFashion(FashionStagePlayer owner, string fashion, UnityEngine.Rendering.ShadowCastingMode shadowMode, int layer, System.Action actionCompleted)
        {
            if (owner == null)
            {
                return;
            }

            if (owner.meshControl != null)
            {
                owner.meshControl.ReleaseMount(owner.transform);
                Helper.RemoveAllChildren(owner.meshControl.m_wingBone);
                Helper.RemoveAllChildren(owner.meshControl.m_mWeaponBone);
                Helper.RemoveAllChildren(owner.meshControl.m_lWeaponBone);
                UnityEngine.Object.DestroyImmediate(owner.meshControl.gameObject);

                owner.meshControl = null;
            }

            SingleInstance<ResourceManager>.instance.LoadGameObject(fashion, delegate (GameObject go)
            {
                if (go == null)
                {
                    return;
                }
                GameObject gModel = GameObject.Instantiate(go);
                owner.meshControl = gModel.GetComponent<CharacterMeshContrll>();
                owner.meshControl.IsControlShowWing = false;
                owner.meshControl.meshOwner = owner.transform;
                owner.meshControl.animatorCharacter = gModel.GetComponent<Animator>();

                owner.transform.AddChild(gModel.transform);

                if (actionCompleted != null)
                {
                    actionCompleted();
                }

                owner.meshControl.SetRenderMode(shadowMode, layer);
            }, true);
        }

        /// <summary>
        /// Empties the wing bone and, for a non-empty name, loads and attaches the new wing and
        /// keeps its animator for SetState; an empty name leaves the bone empty. Particle systems
        /// and trails under the bone whose names contain charge, inactive ones included, are then
        /// deactivated.
        /// </summary>
        public void ChangeWings(string wings, UnityEngine.Rendering.ShadowCastingMode shadowMode, int layer)
        {
            Helper.RemoveAllChildren(m_wingBone);

            if (!string.IsNullOrEmpty(wings))
            {
                SingleInstance<ResourceManager>.GetInstance().LoadGameObject(wings, delegate (GameObject go)
                {
                    GameObject gModel = GameObject.Instantiate(go);
                    animatorWings = gModel.GetComponent<Animator>();
                    m_wingBone.AddChild(gModel.transform);

                    // With setting control on, the wing bone's visibility follows the wing-sight
                    // setting as soon as the wing is attached.
                    if (m_wingBone != null)
                    {
                        if (!isControlShowWing)
                            return;
                        m_wingBone.gameObject.SetActive(BaseManager<SettingManager>.instance.IsWingSight);
                    }

                }, true);

                SetRenderMode(shadowMode, layer);
            }

            if (m_wingBone == null)
            {
                return;
            }

            ParticleSystem[] pss = m_wingBone.GetComponentsInChildren<ParticleSystem>(true);
            TrailRenderer[] trs = m_wingBone.GetComponentsInChildren<TrailRenderer>(true);

            foreach (ParticleSystem p in pss)
            {
                if (p.name.Contains("charge"))
                {
                    p.gameObject.SetActive(false);
                }
            }

            foreach (TrailRenderer t in trs)
            {
                if (t.name.Contains("charge"))
                {
                    t.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Container for the fabao effect, created once under this model; MountUp moves it onto the
        /// mount and MountDown moves it back under the character's animator object.
        /// </summary>
        private GameObject m_fabaoRoot = null;
        /// <summary>
        /// Resets the container's local transform, then for a non-empty name replaces its content
        /// with a new effect at pos. Visibility is applied at once, before the load callback runs.
        /// </summary>
        public void ChangeFabao(string name, Vector3 pos, bool bshow)
        {
            if (m_fabaoRoot == null)
            {
                m_fabaoRoot = new GameObject();
                m_fabaoRoot.transform.SetParent(this.transform);
                m_fabaoRoot.name = "FaBaoRoot";
            }

            m_fabaoRoot.transform.localPosition = Vector3.zero;
            m_fabaoRoot.transform.localScale = Vector3.one;
            m_fabaoRoot.transform.localEulerAngles = Vector3.zero;

            if (!string.IsNullOrEmpty(name))
            {
                SingleInstance<ResourceManager>.GetInstance().LoadGameObject(name, delegate (GameObject go)
                {
                    // The container is emptied inside the callback, so the old effect stays until
                    // the new one arrives.
                    Helper.RemoveAllChildren(m_fabaoRoot.transform);
                    GameObject effect = GameObject.Instantiate(go);
                    m_fabaoRoot.transform.AddChild(effect.transform);
                    effect.transform.localPosition = pos;
                }, true);
            }

            ShowFaBao(bshow);
        }

        public void ShowFaBao(bool bShow)
        {
            if (m_fabaoRoot != null)
            {
                m_fabaoRoot.SetActive(bShow);
            }
        }


        /// <summary>
        /// Resolves the mount's resource name from its ID; an empty name does nothing, and the
        /// mount already in use only runs onLoadOver. Otherwise the callback dismounts any current
        /// mount, places the new mount beside this model, hangs this model on its riding bone,
        /// moves the HUD, sets riding animations, plays the equip effect and calls onLoadOver.
        /// </summary>
        public void MountUp(int mountId, UnityEngine.Rendering.ShadowCastingMode shadowMode, int layer, System.Action onLoadOver = null)
        {
            string mount = GameDefine.GetMountMeshName(mountId);

            if (string.IsNullOrEmpty(mount))
            {
                return;
            }

            if (curMountMeshName == mount)
            {
                if (onLoadOver != null)
                {
                    onLoadOver();
                }
                return;
            }

            if (!string.IsNullOrEmpty(mount))
            {
                SingleInstance<ResourceManager>.GetInstance().LoadGameObject(mount, delegate (GameObject go)
                 {
                     if (go == null)
                     {
                         UnityEngine.Debug.Log("该坐骑不存在:" + mount);
                         return;
                     }
                     // MountDown first, so a previous mount is destroyed and this model is back
                     // under meshOwner before the new reparenting.
                     MountDown();
                     IsMountNow = true;
                     curMountMeshName = mount;
                     curMountId = mountId;
                     GameObject gMount = GameObject.Instantiate(go);
                     animatorMount = gMount.GetComponent<Animator>();
                     CharacterMeshContrll meshControllerMount = gMount.GetComponent<CharacterMeshContrll>();

                     if (m_transform != null)
                     {
                         // The mount becomes a sibling of this model under the same parent, then
                         // this model is moved onto the mount's riding bone.
                         this.transform.parent.AddChild(gMount.transform);
                         meshControllerMount.m_ridingBone.AddChild(transform);
                     }


                     if (m_upBone != null)
                     {
                         // The HUD moves to the mount's up bone, raised by
                         // GameDefine.HUD_OFFSET_Y.
                         HUDBase hud = m_upBone.GetComponentInChildren<HUDBase>();
                         if (hud)
                         {
                             meshControllerMount.m_upBone.AddChild(hud.transform);
                             hud.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
                         }
                     }
                     else
                     {
                         UnityEngine.Debug.Log("异步没有加载完");
                     }


                     meshControllerMount.SetRenderMode(shadowMode, layer);
                     SetRenderMode(shadowMode, layer);
                     // Weapons stay hidden while riding until MountDown or a landing state shows
                     // them again.
                     SetWeaponEnable(false);

                     if (animatorCharacter)
                     {
                         int state = (int)AnimatorStateEnum.Animator_RidingIdle;
                         // skilltype is set to the mount helper's animation index for this mount,
                         // alongside the riding idle state.
                         int skilltype = BaseManager<MainCharacterMountHelper>.instance.GetMountAnimationIndex(mountId);
                         animatorCharacter.SetInteger("state", state);
                         animatorCharacter.SetInteger("skilltype", skilltype);
                     }

                     //进骑乘坐的时候判断是否已经是跑立状态
                     CharacterUnitBase unitBase = meshOwner.GetComponent<CharacterUnitBase>();
                     // If the owner is already in the mount-move state, the mount animator starts
                     // in its move state 1 rather than waiting for the next SetState.
                     if (unitBase)
                     {
                         if (unitBase.GetState() == CharacterStateType.MOUNT_MOVE_STATE)
                         {
                             animatorMount.SetInteger("state", 1);
                         }
                     }

                     FashionDefManager DataManager = SingleInstance<FashionDefManager>.instance;
                     FashionDef def = DataManager.GetDataByID(mountId);

                     // Animation index 0 gets the same 0.5 downward awakening offset that
                     // ChangeWeaponAwaken uses.
                     if (def.m_animation_index == 0)
                     {
                         ChangeAwakenPosition(new Vector3(0, -0.5f, 0));
                     }
                     else
                     {
                         ChangeAwakenPosition(Vector3.zero);
                     }

                     // The equip effect is placed at the owner's position without a parent and
                     // destroyed after a delay of 2.
                     if (!string.IsNullOrEmpty(def.m_effect_equip))
                     {
                         SingleInstance<ResourceManager>.GetInstance().LoadGameObject(def.m_effect_equip, delegate (GameObject effectPrefab)
                         {
                             GameObject effect = GameObject.Instantiate(effectPrefab);

                             effect.SetActive(true);
                             effect.transform.position = meshOwner.transform.position;
                             Util.Helper.AddDelayAction(2f, () =>
                             {
                                 GameObject.Destroy(effect);
                             });
                         }, true);
                     }


                     // When the animator sits on this model's object, as ChangeFashion sets up,
                     // this lookup returns this component, so its fabao container follows onto the
                     // mount.
                     CharacterMeshContrll meshController = null;
                     if (animatorCharacter != null)
                     {
                         meshController = animatorCharacter.GetComponent<CharacterMeshContrll>();
                     }

                     if (meshController != null && meshController.m_fabaoRoot != null)
                     {
                         meshController.m_fabaoRoot.transform.SetParent(meshControllerMount.transform);
                         meshController.m_fabaoRoot.transform.localEulerAngles = Vector3.zero;
                     }

                     if (onLoadOver != null)
                     {
                         onLoadOver();
                     }
                 }, true);
            }
        }

        /// <summary>
        /// Clears the mount flag and name first, even when the owner or this model is already gone.
        /// Then it shows weapons, moves this model back under meshOwner, returns the HUD from each
        /// Mount-marked component below the owner and destroys that component's object, plays the
        /// unequip effect for curMountId and puts the fabao container back under the character's
        /// animator object.
        /// </summary>
        public void MountDown()
        {
            IsMountNow = false;
            curMountMeshName = string.Empty;
            //可能会出现meshOwner被摧毁的情况
            if (meshOwner != null && this != null && transform != null)
            {
                SetWeaponEnable(true);
                meshOwner.AddChild(transform);

                // Searched after reparenting; only components marked Mount are destroyed, so this
                // model stays as long as it is not marked Mount.
                CharacterMeshContrll[] meshControls = meshOwner.GetComponentsInChildren<CharacterMeshContrll>();
                foreach (var item in meshControls)
                {
                    if (item.priorityUpNode == CharacterMeshType.Mount)
                    {
                        HUDBase hud = item.m_upBone.GetComponentInChildren<HUDBase>();
                        if (hud)
                        {
                            // The HUD returns to this model's up bone at the same height offset
                            // MountUp used.
                            m_upBone.AddChild(hud.transform);
                            hud.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y;
                        }

                        GameObject.Destroy(item.gameObject);
                    }
                }

                // curMountId still names the mount just left, since only the flag and name were
                // cleared above.
                FashionDef def = SingleInstance<FashionDefManager>.instance.GetDataByID(curMountId);
                if (def != null && !string.IsNullOrEmpty(def.m_effect_unequip))
                {
                    SingleInstance<ResourceManager>.GetInstance().LoadGameObject(def.m_effect_unequip, delegate (GameObject effectPrefab)
                    {
                        GameObject effect = GameObject.Instantiate(effectPrefab);

                        effect.SetActive(true);
                        effect.transform.position = meshOwner.transform.position;
                        Util.Helper.AddDelayAction(2f, () =>
                        {
                            GameObject.Destroy(effect);
                        });
                    }, true);
                }

                CharacterMeshContrll meshController = animatorCharacter.GetComponent<CharacterMeshContrll>();
                if (meshController != null && meshController.m_fabaoRoot != null)
                {
                    meshController.m_fabaoRoot.transform.SetParent(animatorCharacter.transform);
                    meshController.m_fabaoRoot.transform.localPosition = Vector3.zero;
                    meshController.m_fabaoRoot.transform.localEulerAngles = Vector3.zero;
                }
            }
        }

        public void SetMountState(int state)
        {
        }

        /// <summary>
        /// Sets _Color on the renderer's material property, which is its first material.
        /// </summary>
        public void SetMeshColor(Color color)
        {
            m_render.material.SetColor("_Color", color);
        }

        /// <summary>
        /// Sets _Alpha on every material of the body renderer.
        /// </summary>
        public void SetMeshAlpha(float alpha)
        {
            foreach (var item in m_render.materials)
            {
                item.SetFloat("_Alpha", alpha);
            }
        }


        /// <summary>
        /// Both swap into a shared material from defaultParams and do nothing until it has loaded.
        /// </summary>
        public void SetSpiritState(bool state)
        {
            if (defaultParams == null) return;
            ChangeCharacterMat(state, defaultParams.mat_Spirit);
        }

        /// <summary>
        /// The isMaincharacter parameter, not the field of the same name, gates this; it defaults
        /// to true.
        /// </summary>
        public void SetHidingState(bool state, bool isMaincharacter = true)
        {
            if (!isMaincharacter || defaultParams == null) return;
            ChangeCharacterMat(state, defaultParams.mat_Hiding);
        }

        /// <summary>
        /// Replaces the first child of each weapon bone with a new instance of the poison prefab
        /// when state is true, or the normal prefab when false, copying the old child's local
        /// scale, rotation and position. Nothing happens until defaultParams has loaded.
        /// </summary>
        public void SetCruelState(bool state, int type = 0)
        {
            if (state)
            {
                if (defaultParams != null)
                {
                    Transform mWeapon = null;
                    Transform lWeapon = null;
                    if (m_mWeaponBone.childCount > 0)
                        mWeapon = m_mWeaponBone.GetChild(0);
                    if (m_lWeaponBone.childCount > 0)
                        lWeapon = m_lWeaponBone.GetChild(0);

                    if (mWeapon != null)
                    {
                        // The new weapon is parented to the old one's bone and then takes its
                        // local transform, so it appears in the same spot.
                        GameObject go = GameObject.Instantiate(defaultParams.weaponCikePoison);
                        go.transform.SetParent(mWeapon.parent);
                        go.transform.localScale = mWeapon.localScale;
                        go.transform.localRotation = mWeapon.localRotation;
                        go.transform.localPosition = mWeapon.localPosition;

                        GameObject.Destroy(mWeapon.gameObject);
                    }

                    if (lWeapon != null)
                    {
                        GameObject go = GameObject.Instantiate(defaultParams.weaponCikePoison);
                        go.transform.SetParent(lWeapon.parent);
                        go.transform.localScale = lWeapon.localScale;
                        go.transform.localRotation = lWeapon.localRotation;
                        go.transform.localPosition = lWeapon.localPosition;

                        GameObject.Destroy(lWeapon.gameObject);
                    }
                }
            }
            else
            {
                if (defaultParams != null)
                {
                    Transform mWeapon = null;
                    Transform lWeapon = null;
                    if (m_mWeaponBone.childCount > 0)
                        mWeapon = m_mWeaponBone.GetChild(0);
                    if (m_lWeaponBone.childCount > 0)
                        lWeapon = m_lWeaponBone.GetChild(0);

                    if (mWeapon != null)
                    {
                        GameObject go = GameObject.Instantiate(defaultParams.weaponCikeNormal);
                        go.transform.SetParent(mWeapon.parent);
                        go.transform.localScale = mWeapon.localScale;
                        go.transform.localRotation = mWeapon.localRotation;
                        go.transform.localPosition = mWeapon.localPosition;

                        GameObject.Destroy(mWeapon.gameObject);
                    }

                    if (lWeapon != null)
                    {
                        GameObject go = GameObject.Instantiate(defaultParams.weaponCikeNormal);
                        go.transform.SetParent(lWeapon.parent);
                        go.transform.localScale = lWeapon.localScale;
                        go.transform.localRotation = lWeapon.localRotation;
                        go.transform.localPosition = lWeapon.localPosition;

                        GameObject.Destroy(lWeapon.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// Touches only the first child of each weapon bone, where ChangeWeapon places the weapon
        /// instance.
        /// </summary>
        public void SetWeaponEnable(bool state)
        {
            if (m_mWeaponBone && m_mWeaponBone.childCount > 0)
            {
                m_mWeaponBone.GetChild(0).gameObject.SetActive(state);
            }

            if (m_lWeaponBone && m_lWeaponBone.childCount > 0)
            {
                m_lWeaponBone.GetChild(0).gameObject.SetActive(state);
            }
        }

        /// <summary>
        /// Hides only the body renderer; weapons, wings and effects keep their own visibility.
        /// </summary>
        public void SetMeshShow(bool bshow)
        {
            this.m_render.enabled = bshow;
        }

        /// <summary>
        /// Deactivates, without destroying, every child of the up bone, including any HUD placed
        /// there.
        /// </summary>
        public void ClearUpBone()
        {
            if (m_upBone == null)
            {
                return;
            }
            if (m_upBone.childCount > 0)
            {
                for (int i = 0; i < m_upBone.childCount; i++)
                {
                    Transform t = m_upBone.GetChild(i);

                    t.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Destroys every CharacterMeshContrll object under owner except this one, such as a mount,
        /// before ChangeFashion tears the model down.
        /// </summary>
        public void ReleaseMount(Transform owner)
        {
            CharacterMeshContrll[] meshControls = owner.GetComponentsInChildren<CharacterMeshContrll>();
            foreach (var item in meshControls)
            {
                if (item == this)
                {
                    continue;
                }
                GameObject.Destroy(item.gameObject);
            }
        }

        /// <summary>
        /// Shadow mode affects only the body renderer. The layer goes to this whole hierarchy
        /// first, and the up and down bones are then set to the HUD layer; doing them after keeps
        /// the HUD layer from being overwritten.
        /// </summary>
        public void SetRenderMode(UnityEngine.Rendering.ShadowCastingMode shadowMode, int layer)
        {
            if (m_render)
            {
                m_render.shadowCastingMode = shadowMode;
            }

            if (m_transform == null)
            {
                UnityEngine.Debug.Log("异步还没加载完");
                return;
            }

            Helper.ChangeRenderLayer(this.transform, layer);

            if (m_upBone)
            {
                Helper.ChangeRenderLayer(m_upBone, (int)UIRenderLayerDefine.MainCharHUD);
            }

            if (m_dowmBone)
            {
                Helper.ChangeRenderLayer(m_dowmBone, (int)UIRenderLayerDefine.MainCharHUD);
            }
        }

        /// <summary>
        /// Turns on the HIT_COLOR shader keyword and turns it off after a delay of 0.2; the delayed
        /// action checks the renderer still exists.
        /// </summary>
        public void AttackHit()
        {
            if (m_render != null)
            {
                m_render.material.EnableKeyword("HIT_COLOR");
                Helper.AddDelayAction(0.2f, delegate ()
                {
                    if (m_render)
                    {
                        m_render.material.DisableKeyword("HIT_COLOR");
                    }
                }
                );
            }
        }

        /// <summary>
        /// On first use, copies the wing bone, strips the copy's children and places it beside the
        /// wing bone with the same local transform, so the flag sits where a wing would while the
        /// real wing stays untouched. Each call then parents the flag there with scale 0.45, a -45
        /// degree tilt and a fixed offset.
        /// </summary>
        public void PickUpFlag(GameObject flag)
        {
            if (m_flagBone == null)
            {
                m_flagBone = GameObject.Instantiate(m_wingBone.gameObject);
                Helper.RemoveAllChildren(m_flagBone.transform);
                m_flagBone.transform.SetParent(m_wingBone.parent);
                m_flagBone.transform.localPosition = m_wingBone.transform.localPosition;
                m_flagBone.transform.localEulerAngles = m_wingBone.transform.localEulerAngles;
                m_flagBone.transform.localScale = m_wingBone.transform.localScale;
                m_flagBone.name = "flagBone";

                m_flagBone.SetActive(true);

            }

            flag.SetActive(true);
            flag.transform.SetParent(m_flagBone.transform);
            flag.transform.localScale = (Vector3.one * 0.45f);
            flag.transform.localEulerAngles = new Vector3(0, 0, -45);
            flag.transform.localPosition = new Vector3(-1.2f, -1.06f, -0.15f);

        }

        public void AddEventListener(System.Action<int> a)
        {
        }
        public virtual void OnEventString(string e)
        {
        }
        public virtual void OnEventFloat(float e)
        {
        }
        public virtual void OnEventInt(int e)
        {
        }

        /// <summary>
        /// State true swaps every body slot to targetMat, each weapon to targetMat with its first
        /// child hidden, and the wing to the hiding material; state false restores the saved
        /// materials and re-shows the weapon children. swapped tells whether a swap is already in
        /// effect. Example: Spirit, then Hiding, then restore brings back the pre-Spirit look.
        /// </summary>
        private void ChangeCharacterMat(bool state, Material targetMat)
        {
            if (m_render == null || m_render.materials == null)
                return;
            bool swapped = m_originBodyMats != null;

            if (state)
            {
                if (defaultParams != null)
                {
                    // The materials, and below the weapons' and the wing's, are saved only on the
                    // first swap since the last restore, so a second swap keeps the real look for
                    // the later restore.
                    if (!swapped)
                    {
                        originBodyMats = new Material[m_render.materials.Length];
                        for (int i = 0; i < m_render.materials.Length; i++)
                        {
                            originBodyMats[i] = m_render.materials[i];
                        }
                    }
                    // One entry per slot, so a body with three slots gets three references to
                    // targetMat.
                    Material[] mats = new Material[m_render.materials.Length];
                    for (int i = 0; i < m_render.materials.Length; i++)
                    {
                        mats[i] = targetMat;
                    }
                    m_render.materials = mats;

                }
            }
            else
            {
                // With nothing saved, the getter fills originBodyMats from the current materials,
                // so restoring without a prior swap reassigns what is already there before the
                // saved array is cleared.
                m_render.materials = originBodyMats;
                m_originBodyMats = null;
            }

            if (state)
            {
                if (defaultParams != null)
                {
                    MeshRenderer mru = null;
                    MeshRenderer mrd = null;

                    if (m_mWeaponBone != null && m_mWeaponBone.childCount > 0 && m_mWeaponBone.GetChild(0) != null)
                    {
                        mru = m_mWeaponBone.GetChild(0).GetComponent<MeshRenderer>();
                    }
                    if (m_lWeaponBone != null && m_lWeaponBone.childCount > 0 && m_lWeaponBone.GetChild(0) != null)
                    {
                        mrd = m_lWeaponBone.GetChild(0).GetComponent<MeshRenderer>();
                    }

                    if (mru != null)
                    {
                        if (!swapped)
                            originWeaponMatM = mru.material;
                        mru.material = targetMat;
                        // The weapon's first child, such as a glow effect added by ChangeWeapon,
                        // is hidden during the swap and re-shown on restore.
                        if (mru.transform.childCount > 0 && mru.transform.GetChild(0) != null)
                        {
                            mru.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                    if (mrd != null)
                    {
                        if (!swapped)
                            originWeaponMatL = mrd.material;
                        mrd.material = targetMat;
                        if (mrd.transform.childCount > 0 && mrd.transform.GetChild(0) != null)
                        {
                            mrd.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                MeshRenderer mru = null;
                MeshRenderer mrd = null;

                if (m_mWeaponBone != null && m_mWeaponBone.childCount > 0 && m_mWeaponBone.GetChild(0) != null)
                {
                    mru = m_mWeaponBone.GetChild(0).GetComponent<MeshRenderer>();
                }
                if (m_lWeaponBone != null && m_lWeaponBone.childCount > 0 && m_lWeaponBone.GetChild(0) != null)
                {
                    mrd = m_lWeaponBone.GetChild(0).GetComponent<MeshRenderer>();
                }

                if (mru != null)
                {
                    // Weapon materials are restored only when one was saved; the first child is
                    // re-shown in any case.
                    if (originWeaponMatM != null)
                    {
                        mru.material = originWeaponMatM;
                    }
                    if (mru.transform.childCount > 0 && mru.transform.GetChild(0) != null)
                    {
                        mru.transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
                if (mrd != null)
                {
                    if (originWeaponMatL != null)
                    {
                        mrd.material = originWeaponMatL;
                    }
                    if (mrd.transform.childCount > 0 && mrd.transform.GetChild(0) != null)
                    {
                        mrd.transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
            }

            if (state)
            {
                if (m_wingBone != null)
                {
                    SkinnedMeshRenderer skw = m_wingBone.GetComponentInChildren<SkinnedMeshRenderer>();
                    if (skw != null)
                    {
                        if (!swapped)
                            originWingMat = skw.material;
                        // The wing always receives mat_Hiding, whatever targetMat is.
                        skw.material = defaultParams.mat_Hiding;
                    }
                }
            }
            else
            {
                if (m_wingBone != null)
                {
                    SkinnedMeshRenderer skw = m_wingBone.GetComponentInChildren<SkinnedMeshRenderer>();
                    // The wing keeps its current material when none was saved.
                    if (skw != null && originWingMat != null)
                    {
                        skw.material = originWingMat;
                    }
                }
            }
        }
    }
}
