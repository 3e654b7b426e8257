/*
 * Drives a worship figure placed on the map. It builds from a server message and dresses itself
 * with fashion, weapon, awaken, wings, fa bao and mount meshes taken from its WorshipInfo, then
 * adds a HUD name tag and a recurring speech bubble. FashionChanged loads the body asynchronously;
 * its callback loads the other parts, picks the Human mesh control, runs the finish action (HUD,
 * shadow, collection or dead state) and calls LoadOver. LoadOver subscribes to the background
 * event and shows the bubble, and Update re-shows the bubble while the main character moves.
 * PoolUnInitObject, OnRelease and OnDisable undo the subscription, the HUD and the child objects.
 */
using DG.Tweening;
using System;
using Game;
using UIFrameWork;
using UI;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.Rendering;
using Util;

namespace Game
{
public class Worship : MessageCharacter
{
    public override CharacterBaseInfo mInfoBase { get { return m_info; } }

    public WorshipInfo m_info = new WorshipInfo();

    HUDWorship hudControl;

    /// <summary>
    /// Set while the HUD prefab is loading, so repeated PlayHUD calls do not start a second load.
    /// </summary>
    bool hudCreateLock;
    HUDPopTalk hudPopTalk = null;
    /// <summary>
    /// Seconds until the bubble may be shown again; ShowPopTalk sets it to twice the show duration.
    /// </summary>
    float poptalkCheckTime = 0;
    bool isClickLock = false;

    public override CharacterType GetCharacterType()
    {
        return CharacterType.Worship;
    }

    //根据消息创建这个角色
    public override void CreateByMessage(ProtoMessage.MapObject message)
    {
        base.CreateByMessage(message);
        // Both load flags are reset on every creation and turn true only after the meshes and the
        // HUD finish, so a reused object does not carry old values.
        isLoadOver = false;
        isLoadOverHUD = false;

        // The info is filled before FashionChanged because the mesh name is built from its career,
        // sex and fashion.
        m_info.SetCharacter(this);
        m_info.SetInfoByMessage(message);
        FashionChanged();

        gameObject.layer = 9;
        m_transform.localScale = Vector3.one * GameDefine.WORSHIP_SIZE;
        m_transform.localEulerAngles = new Vector3(0, 180, 0);

        InitCollider(Mathf.Max(1, m_info.Size));

        UnityEngine.AI.NavMeshHit hit;
        // Moves the figure onto the nearest NavMesh point within 10 units; if none is found, it
        // keeps its position.
        if (UnityEngine.AI.NavMesh.SamplePosition(transform.position, out hit, 10, UnityEngine.AI.NavMesh.AllAreas))
        {
            transform.position = hit.position;
        }
    }

    //更换角色的衣服
    public void FashionChanged()
    {

        CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(m_info.Career, m_info.Sex, m_info.Fashion),
            ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"),
        () =>
        {
            if (meshControl != null)
            {
                meshControl.IsControlShowWing = true;
            }

            WeaponChanged();
            WeaponAwakeChanged();
            WingsChanged();
            FaBaoChanged();

            // meshControl is replaced by the child control whose priorityUpNode is Human, and the
            // last match wins. The part calls above still use the meshControl that was set before
            // this search.
            CharacterMeshContrll[] meshContrlls = gameObject.GetComponentsInChildren<CharacterMeshContrll>();
            for (int i = 0; i < meshContrlls.Length; i++)
            {
                if (meshContrlls[i].priorityUpNode == CharacterMeshType.Human)
                {
                    meshControl = meshContrlls[i];
                }
            }

            Action action = delegate
            {
                //发请求创建血条信息
                PlayHUD(HUDShowMode.OutBattle);
                // isLoadOver gates OnRayClick, so clicks are ignored until this action runs.
                isLoadOver = true;
                LoadShadow();
                if (m_info.ActionState == CharacterMountStateType.Collection)
                {
                    ChangeState(CharacterStateType.COLLECTION_STATE);
                }

                if (m_info.isDead)
                {
                    ChangeState(CharacterStateType.DEAD_STATE);
                }
            };

            // On land states where a mount will be loaded, the finish action is passed to MountUp to
            // run after the mount loads; otherwise it runs now. MountChanged is called either way.
            if ((m_info.ActionState != CharacterMountStateType.Land_Idle && m_info.ActionState != CharacterMountStateType.Land_Move)
                || meshControl == null || m_info.Mount == 0 || meshControl.IsMountNow)
            {
                action();
            }
            MountChanged(action);

            LoadOver();
        });

        // m_resName is set at once, before the asynchronous fashion load completes.
        m_resName = GameDefine.GetCharacterMeshName(m_info.Career, m_info.Sex, m_info.Fashion);
    }

    //mount属性的改变
    public void MountChanged(System.Action action = null, bool changeMount = false)
    {
        // Without a mesh control nothing happens, including the shadow update below.
        if (meshControl == null)
        {
            return;
        }

        if (m_info.ActionState == CharacterMountStateType.Land_Idle || m_info.ActionState == CharacterMountStateType.Land_Move)
        {
            // On land states it mounts when a mount id is set and none is shown, or when the
            // caller flags a swap. Other states dismount and go to IDLE_STATE if mounted.
            if ((m_info.Mount != 0 && !meshControl.IsMountNow) || changeMount)
            {
                meshControl.MountUp(m_info.Mount, ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"), action);
            }
        }
        else
        {
            if (meshControl.IsMountNow)
            {
                meshControl.MountDown();
                ChangeState(CharacterStateType.IDLE_STATE);
            }
        }

        if (m_info.ActionState == CharacterMountStateType.Fall_OnLand)
        {
            // Fall_OnLand plays the landing animation after MOVE_SENDMESSAGE_INTERVAL seconds and
            // returns to idle 0.5 seconds later.
            Util.Helper.AddDelayAction(GameDefine.MOVE_SENDMESSAGE_INTERVAL, () =>
            {
                meshControl.SetState(AnimatorStateEnum.Animator_FallOnLand);
            });
            Util.Helper.AddDelayAction(GameDefine.MOVE_SENDMESSAGE_INTERVAL + 0.5f, () =>
            {
                meshControl.SetState(AnimatorStateEnum.Animator_IDLE);
            });
        }

        //根据下飞状态优化下攻击僵直的时候也隐藏影子的问题
        bool isFalling = m_info.ActionState == CharacterMountStateType.Falling
            || m_info.ActionState == CharacterMountStateType.Wing_Idle
            || m_info.ActionState == CharacterMountStateType.Wing_Move
            || m_info.ActionState == CharacterMountStateType.Wing_Charge;
        // If a shadow exists, it is hidden in the falling and wing states and shown in all others.
        if (isFalling)
        {
            if (m_shadow)
            { m_shadow.SetActive(false); }
        }
        else
        {
            if (m_shadow)
            { m_shadow.SetActive(true); }
        }
    }

    //武器改变
    public void WeaponChanged()
    {
        if (meshControl != null)
        {
            meshControl.ChangeWeapon(GameDefine.GetWeaponMeshName(m_info.Career, m_info.Sex, m_info.WeaponID), m_info.WeaponUpLevel,
                ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"), m_info.DoubleWeapon);
        }
    }

    //武器觉醒改变
    public void WeaponAwakeChanged()
    {
        if (meshControl != null)
        {
            meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(m_info.Career, m_info.Sex, m_info.WeaponID), 100);
        }
    }

    //翅膀属性改变
    public void WingsChanged()
    {
        if (meshControl != null)
        {
            meshControl.ChangeWings(GameDefine.GetWingsMeshName(m_info.Wings),
                ShadowCastingMode.On, LayerMask.NameToLayer("otherplayer"));
        }
    }

    //法宝属性改变
    public void FaBaoChanged()
    {
        Fa_bao_transformDef fabao = Fa_bao_transformDefManager.instance.GetDataByID(m_info.TranformID);
        if (fabao != null && !string.IsNullOrEmpty(fabao.m_meshName)) {

            // Without a configured position the fa bao defaults to (0, 2.2, 0). Nothing is shown
            // if the definition or its mesh name is missing.
            Vector3 fabaoPos = new Vector3();
            if (!string.IsNullOrEmpty(fabao.m_pos))
            {
                fabaoPos = Helper.StringToV3(fabao.m_pos);
            }
            else {
                fabaoPos = new Vector3(0f, 2.2f, 0f);
            }

            
            if (meshControl)
            {
                meshControl.ChangeFabao(fabao.m_meshName, fabaoPos, !m_info.IsFaBaoHide);

            }

        }
    }



    //进入各种Idle状态
    public void ChangeStateIdle()
    {
        // Being mounted takes priority: MOUNT_IDLE_STATE, else FIGHTIDLE_STATE when in battle,
        // else IDLE_STATE.
        if (meshControl != null && meshControl.IsMountNow)
        {
            //角色进入骑坐骑的Idle状态
            ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
        }
        else
        {
            if (m_info.FightState)
            {
                //角色进入战斗状态的Idle状态
                ChangeState(CharacterStateType.FIGHTIDLE_STATE);
            }
            else
            {
                //角色进入不骑坐骑的状态
                ChangeState(CharacterStateType.IDLE_STATE);
            }
        }
    }

    //加载角色的HUD
    public override void PlayHUD(HUDShowMode mode = HUDShowMode.NoChange)
    {
        // The first call loads the prefab and parents it to the up bone of the child mesh control
        // with the highest priorityUpNode above 0. Later calls only move the existing HUD to the
        // current meshControl's up bone.
        if (hudControl == null && !hudCreateLock)
        {
            hudCreateLock = true;
            ResourceManager.instance.LoadGameObject("HUDWorship",
                (obj) =>
                {
                    GameObject hudObj = GameObject.Instantiate(obj);
                    if (hudObj == null)
                    {
                        return;
                    }

                    hudControl = hudObj.GetComponent<HUDWorship>();
                    hudControl.playerName = this.m_info.Name;
                    hudControl.worship = this;

                    //获取Up挂点
                    CharacterMeshContrll[] meshControls = base.GetComponentsInChildren<CharacterMeshContrll>();
                    Transform parent = null;
                    int priority = 0;
                    for (int i = 0; i < meshControls.Length; ++i)
                    {
                        if ((int)meshControls[i].priorityUpNode > priority)
                        {
                            parent = meshControls[i].GetBoneByName("up");
                            priority = (int)meshControls[i].priorityUpNode;
                        }
                    }

                    // With no up bone the HUD is discarded and the lock cleared, so a later call
                    // can try again.
                    if (parent == null)
                    {
                        Debug.Log(string.Format("配置的对象没有Up节点"));
                        GameObject.Destroy(hudObj);
                        hudCreateLock = false;
                        hudControl = null;
                        return;
                    }

                    hudObj.transform.SetParent(parent);
                    hudObj.transform.localPosition = Vector3.up * GameDefine.HUD_OFFSET_Y / 2;

                    hudControl.Init();

                    hudObj.SetActive(true);
                    hudCreateLock = false;
                    isLoadOverHUD = true;
                }, true);
        }
        else if (hudControl != null)
        {
            if (meshControl != null)
            {
                // 换装的时候根据主角挂接
                hudControl.transform.SetParent(meshControl.m_upBone);
            }
            isLoadOverHUD = true;
        }
    }

    void ShowPopTalk()
    {
        // The bubble stays for 10 seconds, and PopTalkCheck then waits 20 seconds before it may
        // show again.
        int poptalk_duration = 10;
		string popTalk = Util.Helper.GetLanguage(60001295);
		
        poptalkCheckTime = poptalk_duration * 2;
        if (hudPopTalk != null)
        {
            hudPopTalk.Show(popTalk, 0.6f);
        }
        else
        {
            // Empty text stops only the first load; an existing bubble is shown even with empty
            // text.
            if (string.IsNullOrWhiteSpace(popTalk))
                return;

            Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadGameObject("HUDPopTalk", delegate (GameObject g)
             {
                 if (g != null)
                 {
                     GameObject popTalkGo = GameObject.Instantiate(g);
                     hudPopTalk = popTalkGo.GetComponent<HUDPopTalk>();
                     if (meshControl == null) Debug.Log("meshControl null");
                     Transform parent;
                     // The line above only logs a null meshControl; the bone lookup is skipped in
                     // that case.
                     if (meshControl != null && meshControl.GetBoneByName("up", out parent))
                         Helper.AddChild(parent, hudPopTalk.transform);
                     if(hudPopTalk!=null){
                         hudPopTalk.showDuration = poptalk_duration;
                         hudPopTalk.Show(popTalk, 0.6f);
                     }
                 }
             }, true
            );
        }
    }

    void OnBackGroundEnable(bool state)
    {
        if (state)
        {
            // isClickLock stays set for 0.8 seconds after the background is enabled and is cleared
            // at once when it is disabled.
            isClickLock = true;
            Helper.AddDelayAction(0.8f, () =>
            {
                isClickLock = false;
            });

        }
        else
        {
            isClickLock = false;
        }
    }

    protected override void OnRelease()
    {
        base.OnRelease();
        // The handler is removed both here and in PoolUnInitObject, matching the AddEvent in
        // LoadOver.
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackGroundEnable);
    }
    protected override void LoadOver()
    {
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackGroundEnable);
        ShowPopTalk();
    }

    public override void PoolUnInitObject()
    {
        base.PoolUnInitObject();
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackGroundEnable);
        if (hudControl != null)
        {
            GameObject.Destroy(hudControl.gameObject);
            hudControl = null;
        }

        // All child mesh controls are destroyed, so the next CreateByMessage builds the figure
        // from nothing.
        CharacterMeshContrll[] meshContrlls = GetComponentsInChildren<CharacterMeshContrll>();
        if (meshContrlls != null && meshContrlls.Length > 0)
        {
            foreach (CharacterMeshContrll meshContrll in meshContrlls)
            {
                if (meshContrll != null)
                {
                    Destroy(meshContrll.gameObject);
                }
            }
        }
    }

    void OnDisable()
    {
        // Disabling the object destroys the bubble and every child object instead of just hiding
        // them.
        if (hudPopTalk != null)
            Destroy(hudPopTalk.gameObject);

        foreach (Transform go in transform)
        { Destroy(go.gameObject); }
    }

    //点击该对象
    public override void OnRayClick()
    {
        if (isLoadOver == false) return;
        PlayerSelectOpenParam param = new PlayerSelectOpenParam();
        param.nickName = this.m_info.Name;
        param.headIcon = GameDefine.GetCareerHeadName(m_info.Career, m_info.Sex);

        param.targetId = m_info.id;
        param.filterType = GameDefine.INTERACTIVE_FILTER.Scene;
        UIManager.Instance.ShowUI("ui_player_select_panel", param);
    }

    void PopTalkCheck()
    {
        // Nothing runs until the first bubble has loaded. Example: after ShowPopTalk the timer is
        // 20; once it drops below zero, the bubble is re-shown only while the main character is in
        // MOVE_STATE or MOUNT_MOVE_STATE. Otherwise the check repeats every frame until it moves.
        if (hudPopTalk == null) return;
        poptalkCheckTime -= Time.deltaTime;
        if (poptalkCheckTime < 0)
        {
            MainCharacterBase main = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            if (main.GetState() == CharacterStateType.MOVE_STATE || main.GetState() == CharacterStateType.MOUNT_MOVE_STATE)
                ShowPopTalk();
        }
    }

    void Update()
    {
        this.PopTalkCheck();
    }

    public override void OnClickRelease()
    {

    }
}
}
