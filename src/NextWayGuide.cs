/*
 * A direction guide effect that rides on the main character. `Init`, which runs once, parents it 2
 * units above the character, loads the effect and subscribes to character state changes.
 * `ResourceLoadOver` instantiates the effect hidden. On each state change the guide is shown only
 * while the character is moving, more than 30 units from `TriggerManager.targetPos`, with no
 * monsters left and `m_target` on the nav mesh within 3; any other state hides it. While shown,
 * `Update` turns it toward `m_target`, which `Show(Vector3)` only stores. `Stop` unsubscribes and
 * hides the effect. The parameterless `Show` and `Hide` coroutines alternate every 6 seconds.
 */
using UnityEngine;
using System.Collections;
using Util;
using Util.SingleInstance;
using Game;

public class NextWayGuide : GameObjectUnit
{
    /// <summary>
    /// Set only by `Show(Vector3)`. It is both the point the guide faces and the point checked
    /// against the nav mesh.
    /// </summary>
    Vector3 m_target;
    // 启动特效
    GameObject nextWayEffect;
    bool bShowGuide = false;
    bool bInit = false;
    protected override void LoadOver()
    {
        base.LoadOver();
    }

    protected override void Awake()
    {
        base.Awake();       
    }

    public void Init()
    {
        // Because of this guard, repeated calls neither re-parent, reload nor subscribe again.
        // Since `bInit` stays true, `Init` after `Stop` does not resubscribe.
        if (bInit)
            return;
        bInit = true;
        m_transform.SetParent(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform);
        m_transform.localPosition = new Vector3(0, 2, 0);
        // The guide is flattened to half depth along its forward axis.
        m_transform.localScale = new Vector3(1, 1, 0.5f);
        LoadResource("FX_xinshouyindao_guangquan_03");
        SingleInstance<GameEventManager>.instance.AddEvent<CharacterStateType>(GameEventEnum.MainCharacterStateChanged, MainCharacterStateChange);
    }

    public override void ResourceLoadOver(GameObject go)
    {
        nextWayEffect = GameObject.Instantiate(go);
        Helper.AddChild(m_transform, nextWayEffect.transform);

        nextWayEffect.transform.localPosition = Vector3.zero;
        nextWayEffect.transform.localScale = Vector3.one;
        nextWayEffect.transform.localRotation = Quaternion.identity;
        // The effect starts hidden until a state change qualifies.
        nextWayEffect.SetActive(false);
    }

    void MainCharacterStateChange(CharacterStateType state)
    {
        float disance = Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position, MonoSingleInstanceDontDestroy<TriggerManager>.instance.targetPos);
        // For example, moving 40 units from `targetPos` with no monsters shows the guide if
        // `m_target` is on the nav mesh, while moving at 20 units hides it.
        if ((state == CharacterStateType.MOVE_STATE) && disance > 30 && !BaseManager<CharacterManager>.instance.CheckHaveMonster())
        {
            if(NavPathControl.IsOnNavMesh(m_target, 3f))
            {
                if (nextWayEffect != null)
                    nextWayEffect.SetActive(true);
                bShowGuide = true;
            }
        }
        else
        {
            if (nextWayEffect != null)
                nextWayEffect.SetActive(false);
            bShowGuide = false;
        }
    }

    public void Show(Vector3 target)
    {
        m_target = target;
    }

    public void Stop()
    {
        // After this, state changes no longer show or hide the guide.
        SingleInstance<GameEventManager>.instance.RemoveEvent<CharacterStateType>(GameEventEnum.MainCharacterStateChanged, MainCharacterStateChange);
        if (nextWayEffect != null) nextWayEffect.SetActive(false);
        StopAllCoroutines();
    }

    private void Update()
    {
        if (bShowGuide)
        {
            // Turns the guide's forward axis to `m_target` every frame while shown.
            m_transform.LookAt(m_target);
        }
    }

    IEnumerator Show()
    {
        // Waits 6 seconds, shows the effect, then hands over to `Hide` for the next 6 seconds.
        yield return new WaitForSeconds(6);
        if (nextWayEffect != null) nextWayEffect.SetActive(true);
        bShowGuide = true;
        StartCoroutine(Hide());
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(6);
        // If the effect is still active after 6 seconds, it is hidden and the `Show` cycle
        // restarts. `StopAllCoroutines` runs first so that only the new `Show` is left running.
        if (nextWayEffect.activeInHierarchy)
        {
            bShowGuide = false;
            if (nextWayEffect != null) nextWayEffect.SetActive(false);
            StopAllCoroutines();
            StartCoroutine(Show());
        }
    }

}
