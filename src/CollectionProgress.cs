/*
 * Drives the progress ring for a gathering action. Show stores the collection data, loads the icon
 * and verb, marks CollectionManager as Working and puts the main character into collection state
 * with an interrupt callback that calls Over. Working then tweens the fill from 0 to 1 over the
 * configured duration and reports SendFinish when it completes. A currency change starts another
 * cycle while enough of the configured currency remains, except for DL, and otherwise ends
 * gathering. Over resets the character state, sends an interrupt except for DL, kills the tween,
 * returns CollectionManager to Idle and hides the object.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using UnityEngine.UI;
using DG.Tweening;
using Game;
using Util.SingleInstance;
using ProtoMessage;
using UIFrameWork;
using Util.Resources;

public class CollectionProgress : MonoBehaviour
{
    private Image icon;
    private RectTransform effect;
    private Image progress;
    /// <summary>
    /// Set by Show and replaced by OnExpChange; every event handler reads data.def, so Show has to
    /// run before those events arrive.
    /// </summary>
    private CollectionManager.CollectionData data;
    private Text name;
    /// <summary>
    /// The active fill tween; Working kills it before starting a new one and Over kills it when
    /// gathering ends.
    /// </summary>
    private Tweener t;
    void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        effect = UITools.RecursionSearch(transform, "Effect").GetComponent<RectTransform>();
        progress = UITools.RecursionSearch(transform, "Progress").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
    }
    void OnEnable()
    {
        GameEventManager.Instance.AddEvent(GameEventEnum.Currency_Changed, OnValueChange);
        GameEventManager.instance.AddEvent<LifeskillsCollectResponse>(GameEventEnum.SecondaryExp, OnExpChange);
        GameEventManager.instance.AddEvent<GatherFinshResponse>(GameEventEnum.CollectProgressFinish, OnFinish);
    }
    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnValueChange);
        GameEventManager.instance.RemoveEvent<LifeskillsCollectResponse>(GameEventEnum.SecondaryExp, OnExpChange);
        GameEventManager.instance.RemoveEvent<GatherFinshResponse>(GameEventEnum.CollectProgressFinish, OnFinish);
    }
    private void OnFinish(GatherFinshResponse obj)
    {
        // A finish response whose id and configId are both zero ends the gathering.
        if (obj.id == 0 && obj.configId == 0)
        {
            Over();
        }
    }

    void OnExpChange(LifeskillsCollectResponse msg)
    {
        // Only DY refreshes its definition on an experience change, because a new level can map to
        // another CollectDef whose duration and cost then apply to the next cycle.
        if (data.def.m_type != (int)SecondaryManager.Type.DY)
        {
            return;
        }
        Lifeskills lifes = SecondaryManager.Instance.GetExpData((int)SecondaryManager.Type.DY);
        CollectDef collDef = SecondaryManager.Instance.GetDataByLevel(SecondaryManager.Type.DY, lifes.level);
        data = new CollectionManager.CollectionData();
        data.def = collDef;
    }
    void OnValueChange()
    {
        // m_consume_power holds "type,amount", so "3,10" means currency type 3 must be at least 10
        // to continue.
        int type = int.Parse(data.def.m_consume_power.Split(',')[0]);
        int value = int.Parse(data.def.m_consume_power.Split(',')[1]);
        // DL never repeats on a currency change; it always takes the else branch, which ends
        // gathering and raises CollectionFinish with the current data.
        if (CurrencyManager.Instance.GetCurrencyByType((Currency_Type)type) >= value && data.def.m_type != (int)SecondaryManager.Type.DL)
        {
            Working(data);
        }
        else
        {
            Over();
            GameEventManager.Instance.OnEvent<CollectionManager.CollectionData>(GameEventEnum.CollectionFinish, data);
        }
    }

    public void Show(CollectionManager.CollectionData data)
    {
        this.data = data;
        ResourceManager.Instance.LoadSpriteAsset(data.def.m_icon_name, (s) =>
        {
            icon.sprite = s;
        }, true);
        string verb;
        string verb2;
        SingleInstance<StringMananger>.instance.GetSecondaryTitle(data.def.m_type, out verb, out verb2);
        name.text = verb;
        // The Working state is set here so CollectionTips.Show hides itself instead of offering
        // another gather while this one runs.
        MonoSingleInstanceDontDestroy<CollectionManager>.instance.State = CollectionManager._State.Working;
        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.COLLECTION_STATE,
         new CollectionManager.CollectionStateInfo()
         {
             type = (SecondaryManager.Type)data.def.m_type,
             isWorking = true,
             interruptCallback = () =>
             {
                 Over();
             }
         });
        Working(data);
    }
    private void Over()
    {
        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.COLLECTION_STATE,
         new CollectionManager.CollectionStateInfo()
         {
             isWorking = false
         });
        // DL gathering ends without a server interrupt; every other type reports the interrupt for
        // its definition id.
        if (data.def.m_type != (int)SecondaryManager.Type.DL)
        {
            MonoSingleInstanceDontDestroy<CollectionManager>.instance.SendInterrupt(data.def.m_id);
        }
        t.Kill();
        MonoSingleInstanceDontDestroy<CollectionManager>.instance.State = CollectionManager._State.Idle;
        gameObject.SetActive(false);
    }
    private void Working(CollectionManager.CollectionData data)
    {
        // m_duration is in milliseconds and is converted to fractional seconds, so 2500 gives 2.5 seconds
        // and 500 gives 0.5.
        float duration = data.def.m_duration / 1000f;
        // The fill is reset to 0 so each cycle restarts the ring from empty.
        progress.fillAmount = 0;
        if (t != null)
        {
            t.Kill();
        }
        // Linear easing keeps the fill proportional to elapsed time, and on completion the server
        // is told the gather with this definition id finished.
        t = progress.DOFillAmount(1, duration).SetEase(Ease.Linear).OnComplete(() =>
        {
            MonoSingleInstanceDontDestroy<CollectionManager>.instance.SendFinish(data.def.m_id);
        }).OnUpdate(() =>
        {
            // The effect turns with the fill: at 0.25 fill it sits at -90 degrees, reaching a full
            // clockwise turn at completion.
            effect.localEulerAngles = Vector3.forward * progress.fillAmount * -360;
        });
    }
}
