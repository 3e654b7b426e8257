/*
 * Plays Animator effects one after another and paces floating damage numbers by type, all through
 * coroutines on one scene object. Play queues an effect and starts PlayingEffect if none is
 * running. That coroutine keeps the current effect at the queue head, fires its OnBegin, waits for
 * its state to finish, then fires OnComplete and moves on. PlayNumber keeps a separate bounded
 * queue and coroutine per DamageNumManager.Type. The ByMap methods track other coroutines so they
 * can be stopped together.
 */
using Game;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectQueuePlay : MonoBehaviour
{

    /// <summary>
    /// Holds at most one begin callback and one complete callback. Setting a callback again
    /// replaces the earlier one, and firing an unset callback does nothing.
    /// </summary>
    public class OnEvent
    {
        public delegate void Execute();
        Execute _ExOnBegin;
        Execute _ExOnComplete;

        public OnEvent OnBegin(Execute ex)
        {
            _ExOnBegin = ex;
            return this;
        }

        public OnEvent OnComplete(Execute ex)
        {
            _ExOnComplete = ex;
            return this;
        }

        public void ExOnBegin()
        {
            if (_ExOnBegin != null)
                _ExOnBegin();
        }

        public void ExOnComplete()
        {
            if (_ExOnComplete != null)
                _ExOnComplete();
        }
    }

    public struct EffectData
    {
        public Animator anim;
        public int targetLayer;
        public OnEvent onEvent;
    }

    static EffectQueuePlay instance;

    /// <summary>
    /// The cached lookup needs a GameObject named UIRootCanvas that carries this component.
    /// </summary>
    public static EffectQueuePlay Instance
    {
        get
        {
            if(instance ==null)
            {
                instance = GameObject.Find("UIRootCanvas").GetComponent<EffectQueuePlay>();
            }
            return instance;
        }
    }

    Queue<EffectData> _eff_Queue = new Queue<EffectData>();

    private Coroutine play_Coroutine;

    public float overTime = 10;

    void Start()
    {
        Util.BaseManager<DamageNumManager>.GetInstance();
    }

    /// <summary>
    /// With isCover, the running coroutine is stopped and the new effect takes the place of the
    /// current head, which is dropped without OnComplete. The returned OnEvent is the caller's hook
    /// for this effect.
    /// </summary>
    public OnEvent Play(Animator anim, bool isCover = false, int layerIndex = 0)
    {
        EffectData data;
        data.anim = anim;
        data.targetLayer = layerIndex;
        data.onEvent = new OnEvent();

        if (isCover && play_Coroutine != null)
        {
            StopCoroutine(play_Coroutine);
            play_Coroutine = null;
        }

        Enqueue(data, isCover);

        if (play_Coroutine == null)
        {
            play_Coroutine = StartCoroutine(PlayingEffect());
        }

        return data.onEvent;
    }

    void Enqueue(EffectData data, bool isCover)
    {
        // In the cover case, a queue of [A,B,C] with new effect D loses A and is rebuilt as
        // [D,B,C]. With an empty queue, D is simply appended.
        if (isCover && _eff_Queue.Count > 0)
        {
            _eff_Queue.Dequeue();
            EffectData[] array = _eff_Queue.ToArray();

            _eff_Queue.Clear();
            _eff_Queue.Enqueue(data);
            foreach (var item in array)
            {
                _eff_Queue.Enqueue(item);
            }
        }
        else
        {
            _eff_Queue.Enqueue(data);
        }
    }

    IEnumerator PlayingEffect()
    {
        // Play always enqueues before starting this coroutine, so Peek has an item. The one-frame
        // wait lets the caller chain callbacks before OnBegin fires.
        EffectData currentEffect = _eff_Queue.Peek();

        yield return null;
        currentEffect.onEvent.ExOnBegin();

        float frameTime = 0;
        while (true)
        {
            if(currentEffect.anim == null)
            {
                // A destroyed animator is dropped from the queue and the run moves on.
                _eff_Queue.Dequeue();
                if (_eff_Queue.Count == 0)
                {
                    play_Coroutine = null;
                    yield break;
                }
                currentEffect = _eff_Queue.Peek();
                currentEffect.onEvent.ExOnBegin();
                frameTime = 0;
                continue;
            }

            AnimatorStateInfo info = currentEffect.anim.GetCurrentAnimatorStateInfo(currentEffect.targetLayer);
            if (info.normalizedTime >= 1f)
            {
                _eff_Queue.Dequeue();
                currentEffect.onEvent.ExOnComplete();
                if (_eff_Queue.Count == 0)
                {
                    play_Coroutine = null;
                    yield break;
                }
                currentEffect = _eff_Queue.Peek();
                currentEffect.onEvent.ExOnBegin();
                frameTime = 0;
            }
            // The loop advances once per physics step. With overTime 10 and a 0.02 s fixed step,
            // the limit is reached after 500 steps.
            yield return new WaitForFixedUpdate();
            frameTime += Time.fixedDeltaTime;
            // The timer restarts for each effect, so overTime bounds each effect; on
            // timeout all remaining effects are dropped and only the current one gets OnComplete.
            if(frameTime >= overTime)
            {
                Debug.Log(string.Format ("_eff_Queue overtime [{0}]", currentEffect.anim.name));
                currentEffect.onEvent.ExOnComplete();
                _eff_Queue.Clear();
                play_Coroutine = null;
                yield break;
            }
        }
    }


    public struct DamageInfo
    {
        public CharacterUnitBase target;
        public string content;
        public int hurtType;
        public long targetID;

        public DamageInfo(CharacterUnitBase target, string content,int hurtType,long targetId)
        {
            this.targetID = targetId;
            this.content = content;
            this.target = target;
            this.hurtType = hurtType;
        }
    }
    /// <summary>
    /// One pending queue per type. dicCor maps a type to its running PlayNum, and a null value or a
    /// missing key means none is running.
    /// </summary>
    private Dictionary<DamageNumManager.Type,Queue<DamageInfo>> dicQueue = new Dictionary<DamageNumManager.Type, Queue<DamageInfo>>();
    private Dictionary<DamageNumManager.Type,Coroutine>dicCor = new Dictionary<DamageNumManager.Type, Coroutine>();

    public void PlayNumber(DamageNumManager.Type type,CharacterUnitBase mainCharacterBase, long targetID, string content,int hurtType = -1)
    {
        if (!dicQueue.ContainsKey(type))
        {
            dicQueue.Add(type,new Queue<DamageInfo>());
        }
        if (!dicCor.ContainsKey(type))
        {
            dicCor.Add(type,null);
        }
        // Entries beyond 15 waiting for one type are discarded, not delayed.
        if (dicQueue[type].Count<15)
        {
            dicQueue[type].Enqueue(new DamageInfo(mainCharacterBase, content, hurtType, targetID));
        }
        if (dicCor[type]==null)
        {
            // StartCoroutine runs PlayNum up to its first wait before this assignment, so the
            // first entry is shown within this call.
            dicCor[type] = StartCoroutine(PlayNum(type));
        }
    }

    IEnumerator PlayNum(DamageNumManager.Type type)
    {
        while (dicQueue[type].Count>0)
        {
            DamageInfo info = dicQueue[type].Dequeue();
            Util.BaseManager<DamageNumManager>.Instance.ShowNumber(type, info.target, info.content, info.targetID,info.hurtType);
            // Exp numbers are spaced 0.25 s apart and others 0.08 s, so 15 queued non-Exp entries
            // take about 1.2 s to drain.
            yield return new WaitForSeconds(type==DamageNumManager.Type.Exp?0.25f:0.08f);
        }
        // Removing the key is enough, because the next PlayNumber adds it back as null and starts
        // a new run.
        dicCor.Remove(type);
    }

    /// <summary>
    /// Coroutines started through StartCoroutineByMap stay listed after they finish, until
    /// RemoveCoroutineByMap or StopCoroutineByMap is called.
    /// </summary>
    private List<Coroutine> list = new List<Coroutine>();
    public Coroutine StartCoroutineByMap(IEnumerator r)
    {
        Coroutine c =StartCoroutine(r);
        list.Add(c);
        return c;
    }

    /// <summary>
    /// Stops every tracked coroutine and empties the list. PlayingEffect and PlayNum are started
    /// directly, so they are not affected.
    /// </summary>
    public void StopCoroutineByMap()
    {
        foreach (Coroutine c in list)
        {
            if (c!=null)
            { 
                StopCoroutine(c);
            }
        }
        list.Clear();
    }

    public void RemoveCoroutineByMap(Coroutine c)
    {
        list.Remove(c);
    }
}
