/*
 * Plays the task completion celebration: it lays out up to six reward icons centred on the panel,
 * fires a camera water wave event and spawns an effect under the panel. A coroutine destroys the
 * effect after totolDuration seconds and then removes the CameraWaterWave event. Hiding turns
 * click checking back on, and Click simply hides the panel.
 */
using System.Collections;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class UITaskCompletePanel : UIBase
{
    [SerializeField] private UIItemCircle[] m_itemCircle; // 道具图标

    [SerializeField] private GridLayoutGroup m_group; // 道具列表 用来做缓动

    [SerializeField]
    private GameObject effectPrefab;

    [SerializeField] private float step01Delay;

    [SerializeField] private float totolDuration = 3.2f;

    [SerializeField] private float step01Duration = 2f;

    [SerializeField] private float step01Width = 0.3f;

    [SerializeField] private float step01Speed = 0.5f;

    public UITaskCompletePanel()
    {
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        if (_args.Length == 0)
        {
            // Opened without arguments, the panel hides at once; a non-Task argument still plays
            // the wave and effect but leaves the icons as they were.
            HideSelf();
            return;
        }

        var task = _args[0] as Task;
        if (task != null)
        {
            ShowItem(task);
        }

        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.CameraWaterWave, step01Delay, step01Duration,
            step01Width, step01Speed);

        // Create Effect
        var go = Instantiate(effectPrefab);
        go.transform.SetParent(transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = effectPrefab.transform.localPosition;
        go.transform.localEulerAngles = Vector3.zero;
        go.SetActive(true);

        // The effect lives for totolDuration seconds (3.2 by default), separately from the wave's
        // own step01 timing.
        StartCoroutine(DestroyEffect(totolDuration, go));
    }

    private IEnumerator DestroyEffect(float delay, GameObject g)
    {
        yield return new WaitForSeconds(delay);
        Destroy(g);
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.CameraWaterWave);
    }

    // 获得道具列表
    private void ShowItem(Task task)
    {
        System.Collections.Generic.List<RewardItem> rewards = task.GetReward();
        int itemCount = rewards.Count;
        // Icons are centred around x = 0: with 3 rewards, startX is -(2)*111*0.5 = -111, giving x
        // positions -111, -5 and 101 after 106-unit steps; vertical positions are kept.
        float startX = -(itemCount - 1) * 111 * 0.5f;
        UIItemCircle circle;
        // m_itemCircle must hold at least six entries; rewards beyond the sixth are not shown, and
        // unused circles are hidden.
        for (int i = 0; i < 6; i++)
        {
            circle = m_itemCircle[i];
            // 展示方法
            if (itemCount > i)
            {
                circle.gameObject.SetActive(true);
                circle.transform.localPosition = new Vector3(startX, circle.transform.localPosition.y);
                startX += 106;
                circle.UpdateInfo(rewards[i]);
            }
            else
            {
                circle.gameObject.SetActive(false);
            }
        }
    }

    public override void OnHide(UIBase _next_ui)
    {
        MonoSingleInstance<ClickCheck>.instance.NeedCheck = true;
        base.OnHide(_next_ui);
    }

    public void Click()
    {
        HideSelf();
    }
}
