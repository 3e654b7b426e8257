/*
 * Runs repeating lightning strikes around the player. Start loads the strike effect through Init,
 * then after waitEmissionTime begins the cycle in WaitEmission. GenerateThunders picks a random
 * subset of the TriggerBuff points under thunderPos and gives each a copy of the effect, and a
 * warning marker appears at the player. Each point then strikes after its own random delay by
 * briefly turning its capsule into a trigger, and WaitNext waits a random time before starting the
 * cycle again. The object is destroyed after continueTime when that is positive, or when the map
 * instance finish event arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using System;
using Util.SingleInstance;
using Util.Resources;
using Util.Pool;
using Util;
using System.Linq;

public class ThunderController : Util.GameObjectUnit
{
    public float emissionTime= 0.35f ;
    public float emissionRadius = 8;
    public GameObject thunderPos;
    public GameObject warningObj;
    public string thunderName;
    public string warningName;
    public int randomMin=3;
    public int randomMax=6;
    private GameObject thunderEffect;
    private Vector3 emissionPos;
    public float warningTime = 3;
    public float waitEmissionTime;
    public float waitMinTime = 6;
    public float waitMaxTime =10;
    public float continueTime;
    public int maxThunderTime = 5;
    public List<Transform> effectTrans = new List<Transform>();
    public List<Transform> thunderTrans=new List<Transform>();
    public Game.TriggerBuff[] triggerBuffs;
    public int bigBuffid;
    // Use this for initialization
    void Start () {

       
      
        // Scheduling waits for the load callback because GenerateThunders clones thunderEffect,
        // which is set only once the prefab has loaded.
        Init(()=>{
            Util.Helper.AddDelayAction(waitEmissionTime, () =>
            {
                WaitEmission();

                if (continueTime > 0)
                {
                    Util.Helper.AddDelayAction(continueTime, () =>
                    {
                        thunderTrans.Clear();
                        effectTrans.Clear();
                        StopAllCoroutines();
                        Destroy(gameObject);
                    });
                }
            });
        });

      
    }

    void OnEnable()
    {
       
        // The same handler is added in OnEnable and removed in OnDisable, so only an enabled
        // controller reacts to the finish event.
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<ProtoMessage.MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);

    }
    void OnDisable()
    {
       
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<ProtoMessage.MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
    }


    void UpdateMapInstanceFinish(ProtoMessage.MapInstanceFinishResponse msg)
    {
        if (gameObject) Destroy(gameObject);
    }
    public  void   Init (Action loadOver  )
    {
        triggerBuffs = thunderPos.GetComponentsInChildren<Game.TriggerBuff>();
        foreach (Game.TriggerBuff tri in triggerBuffs)
        {
            // Making the capsules solid here keeps their TriggerBuff components from firing
            // OnTriggerEnter until Emission turns a capsule back into a trigger.
            if (tri.GetComponent<CapsuleCollider>())
            {
                tri.GetComponent<CapsuleCollider>().isTrigger = false;
            }
        }
      
        Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadGameObject(thunderName, (GameObject obj) =>
        {
            thunderEffect = GameObject.Instantiate(obj);
            thunderEffect.name = "ThunderEffect_";
            thunderEffect.transform.SetParent(thunderPos.transform);
            thunderEffect.transform.localPosition = Vector3.zero;
            thunderEffect.transform.localScale = Vector3.one;
            thunderEffect.transform.localRotation = Quaternion.identity;
            // The loaded copy is kept inactive as a template. Clones of an inactive object start
            // inactive, so strikes stay hidden until Emission activates them.
            thunderEffect.SetActive(false);
            if (loadOver != null) loadOver();
        }, true);
        thunderPos.SetActive(false);
        warningObj.SetActive(false);

    }

    void GenerateThunders(Action call)
    {
        thunderPos.SetActive(true);
        thunderTrans.Clear();
        effectTrans.Clear();
        List<int> ids = new List<int>();
        for(int i = 0; i < triggerBuffs.Length; i++)
        {
            ids.Add(i);
        }
       // The indices are shuffled, and then every entry after the first count is removed, so a
       // random set of count strike points remains. Random.Range on ints
       // excludes randomMax, so with 3 and 6 the count is 3, 4 or 5.
       var randomId= Util.Helper.RandomSortList(ids);
        var count = UnityEngine.Random.Range(randomMin, randomMax);
        // If count is at least the number of points, nothing is removed and every point strikes.
        for (int i = count; i <triggerBuffs.Length; i++)
        {
           randomId.RemoveAt(randomId.Count - 1);
        }
        Debug.Log("当前个数："+randomId.Count);
        // The callback passed in runs once after all chosen points are set up, so WaitEmission
        // sets up the warning and schedules strikes once.
        Util.Helper.AddDelayAction(0.5f, () =>
        {
            foreach(int id in randomId)
            {
                // Both lists are appended in the same step, so index i of thunderTrans and of
                // effectTrans refers to one point and its effect.
                thunderTrans.Add(triggerBuffs[id].transform);
                var thunder = GameObject.Instantiate(thunderEffect);
                thunder.name = "ThunderEffect_";
                thunder.transform.SetParent(triggerBuffs[id].transform);
                thunder.transform.localPosition = Vector3.zero;
                thunder.transform.localScale = Vector3.one;
                thunder.transform.localRotation = Quaternion.identity;
                effectTrans.Add(thunder.transform);

            }
            call();

        
        });
    }

    void OnDestroy()
    {
        StopAllCoroutines();
    }

    public void Emission(Transform  effect ,Transform  tran)
    {

     
        // The float overload includes both ends, so with the default maxThunderTime of 5 each
        // strike starts between 0.1 and 5 after the warning ends, giving a staggered volley.
        Util.Helper.AddDelayAction(UnityEngine.Random.Range(0.1f, maxThunderTime), () =>
        {
            tran.gameObject.SetActive(true);
            effect.gameObject.SetActive(true);

            if (tran.GetComponent<CapsuleCollider>())
            {
                // During the strike the capsule is a trigger centered at y 5, so entering it makes
                // the point's TriggerBuff request its buff. After emissionTime the center returns
                // to y 1 and the effect is destroyed, and 0.2 later the capsule turns solid again.
                tran.GetComponent<CapsuleCollider>().center = new Vector3(0, 5, 0);
                tran.GetComponent<CapsuleCollider>().isTrigger = true;
            }
            Util.Helper.AddDelayAction(emissionTime, () =>
            {
                if (tran.GetComponent<CapsuleCollider>())
                {
                    tran.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
                }
                effectTrans.Remove(effect);
                Destroy(effect.gameObject);
                Util.Helper.AddDelayAction(0.2f, () =>
                {
                    if (tran && tran.GetComponent<CapsuleCollider>()) tran.GetComponent<CapsuleCollider>().isTrigger = false;
                });
            });

        });
    }


    /// <summary>
    /// 等待释放雷电
    /// </summary>
    void WaitEmission()
    {
        GenerateThunders(() =>
        {
            

            // The strikes are pinned to where the player stood when the warning appeared.
            // emissionPos keeps that spot, and thunderPos is set back to it when the strikes
            // begin.
            thunderPos.transform.position = MainCharacterBase.instance.m_transform.position;
            emissionPos = thunderPos.transform.position;
            warningObj.SetActive(true);
            warningObj.transform.position = new Vector3(  MainCharacterBase.instance.transform.position.x,-0.5f, MainCharacterBase.instance.transform.position.z);
            // With the defaults, warningTime 3 and emissionTime 0.35: this callback runs 0.5 after
            // WaitEmission starts, so strikes are scheduled at 4.0, the big buff request fires at
            // 3.85 and WaitNext runs at 8.85.
            Util.Helper.AddDelayAction(warningTime + 0.5f, () =>
            {
                thunderPos.transform.position = emissionPos;
                warningObj.SetActive(false);
                for (int i = 0; i < thunderTrans.Count; i++)
                {
                    Emission(effectTrans[i], thunderTrans[i]);
                }


            });

           
        });
        if (bigBuffid > 0)
        {
            Util.Helper.AddDelayAction(emissionTime + warningTime + 0.5f, () =>
            {
                BaseManager<MapInstanceData>.instance.ReqMapInstanceAddBuff(bigBuffid);
            });
        }
        Util.Helper.AddDelayAction(emissionTime + warningTime + maxThunderTime + 0.5f, () =>
        {
            WaitNext();
        });
    }

    void WaitNext()

    {
        // The float Range includes both ends, so with the defaults the pause before the next
        // WaitEmission is between 6 and 10.
        var waitNext = UnityEngine.Random.Range(waitMinTime, waitMaxTime);
        Debug.Log("等待下一次雷：" + (waitNext));
        Util.Helper.AddDelayAction(waitNext, () =>
        {
            WaitEmission();
            Debug.Log("开始下一次雷：" + (waitNext));
        });
    }

    public void Free()
    {
        Destroy(gameObject);
    }
}
