/*
 * Runs a repeating fire hazard around the player. Start loads the fire and warning prefabs, then
 * begins the first cycle after waitEmissionTime. Each cycle moves firePos to the player and picks
 * random TriggerBuff spots under it. It shows warnings for warningTime, then ignites each spot
 * after a random delay, making its capsule a trigger while it burns. The next cycle is scheduled
 * through Helper.AddDelayAction. The object destroys itself when continueTime runs out or when a
 * map-instance-finish event arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Resources;
using Util.SingleInstance;
using Game;

public class FireController : GameObjectUnit
{
    public GameObject firePos;
    public GameObject warningObj;
    public string fireName;
    public string warningName;
    public string leftFireName;
    /// <summary>
    /// Seconds a fire burns once lit; this also delays the bHit buff request and helps set the
    /// spacing between cycles.
    /// </summary>
    public float emissionTime = 0.35f;
    public float emissionRadius = 8f;
    public int randomMin = 3;
    public int randomMax = 6;
    public float warningTime = 3f;
    /// <summary>
    /// Delay before the first cycle; continueTime, when above zero, is counted from that first
    /// cycle's start.
    /// </summary>
    public float waitEmissionTime;
    public float waitMinTime = 6f;
    public float waitMaxTime = 10f;
    public float continueTime;
    /// <summary>
    /// Parallel lists: index i holds a fire effect and the spot it sits on, and WaitEmission pairs
    /// them by index.
    /// </summary>
    public List<Transform> effectTrans = new List<Transform>();
    public List<Transform> fireTrans = new List<Transform>();
    List<Transform> warningTrans = new List<Transform>();
    GameObject fireEffect;
    GameObject warningEffect;
    GameObject leftFireEffect;
    Vector3 emissionPos;
    public TriggerBuff[] triggerBuffs;
    public bool bHit;
    public bool haveLeftFire;

    void Awake()
    {
    }

    void Start()
    {
        // The callback runs only after both the fire and warning prefabs are loaded, so cycles
        // start with both templates in place.
        Init(() =>
        {
            Helper.AddDelayAction(waitEmissionTime, () =>
            {
                WaitEmission();
                if (continueTime > 0)
                {
                    Helper.AddDelayAction(continueTime, () =>
                    {
                        StopAllCoroutines();
                        Destroy(gameObject);
                    });
                }
            });
        });
    }

    void OnEnable()
    {
        // Pairs with OnDisable so the handler is registered only while this object is enabled.
        SingleInstance<GameEventManager>.Instance.AddEvent<ProtoMessage.MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
    }

    void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<ProtoMessage.MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
    }

    void UpdateMapInstanceFinish(ProtoMessage.MapInstanceFinishResponse msg)
    {
        // Unity's overloaded bool check skips an object that is already destroyed.
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

    public void Init(Action loadOver)
    {
        // Each TriggerBuff child of firePos is a possible fire spot; its capsule starts as a solid
        // collider and becomes a trigger only while burning.
        triggerBuffs = firePos.GetComponentsInChildren<TriggerBuff>();
        foreach (var item in triggerBuffs)
        {
            if (item.GetComponent<CapsuleCollider>())
            {
                item.GetComponent<CapsuleCollider>().isTrigger = false;
            }
        }
        SingleInstance<ResourceManager>.Instance.LoadGameObject(fireName, (obj) =>
        {
            fireEffect = Instantiate(obj);
            fireEffect.name = "FireEffect_";
            fireEffect.transform.SetParent(firePos.transform);
            fireEffect.transform.localPosition = Vector3.zero;
            fireEffect.transform.localScale = Vector3.one;
            fireEffect.transform.localRotation = Quaternion.identity;
            fireEffect.SetActive(false);
            // The warning load is nested inside the fire load, so loadOver runs only once both
            // exist.
            SingleInstance<ResourceManager>.Instance.LoadGameObject(warningName, (obj1) =>
            {
                warningEffect = Instantiate(obj1);
                warningEffect.name = "WarningEffect_";
                warningEffect.transform.SetParent(firePos.transform);
                warningEffect.transform.localPosition = Vector3.zero;
                warningEffect.transform.localScale = Vector3.one;
                warningEffect.transform.localRotation = Quaternion.identity;
                warningEffect.SetActive(false);
                if (loadOver != null)
                {
                    loadOver();
                }
            }, true);
        }, true);
        // The left-fire load is not awaited by loadOver; it is cloned later in Emission, and only
        // when haveLeftFire is set.
        SingleInstance<ResourceManager>.Instance.LoadGameObject(leftFireName, (obj) =>
        {
            leftFireEffect = Instantiate(obj);
            leftFireEffect.name = "WarningEffect_";
            leftFireEffect.transform.SetParent(transform);
            leftFireEffect.transform.localPosition = Vector3.zero;
            leftFireEffect.transform.localScale = Vector3.one;
            leftFireEffect.transform.localRotation = Quaternion.identity;
            leftFireEffect.SetActive(false);
        }, true);
        firePos.SetActive(false);
        warningObj.SetActive(false);
    }

    void GenerateThunders()
    {
        firePos.SetActive(true);
        fireTrans.Clear();
        effectTrans.Clear();
        List<int> list = new List<int>();
        for (int i = 0; i < triggerBuffs.Length; i++)
        {
            list.Add(i);
        }
        List<int> nList = Helper.RandomSortList(list);
        // The integer Random.Range excludes its maximum, so the defaults 3 and 6 yield 3, 4 or 5
        // fires.
        int count = UnityEngine.Random.Range(randomMin, randomMax);
        // Removing entries from the end keeps the first count indices of the shuffled list. With 8
        // spots and count 4, four random spots remain. With fewer spots than count, all of them
        // are kept.
        for (int i = count; i < triggerBuffs.Length; i++)
        {
            nList.RemoveAt(nList.Count - 1);
        }
        UnityEngine.Debug.Log("当前个数：" + nList.Count);
        foreach (int i in nList)
        {
            fireTrans.Add(triggerBuffs[i].transform);
            // Clones the inactive fireEffect template, so each fire stays hidden until Emission
            // turns it on.
            GameObject fireEff = Instantiate(fireEffect);
            fireEff.name = "FireEffect_";
            fireEff.transform.SetParent(triggerBuffs[i].transform);
            fireEff.transform.localPosition = Vector3.zero;
            fireEff.transform.localScale = Vector3.one;
            fireEff.transform.localRotation = Quaternion.identity;
            effectTrans.Add(fireEff.transform);
            // A warningTime of zero creates no markers; otherwise each marker is shown at 1.5
            // scale and destroyed after warningTime.
            if (warningTime > 0)
            {
                GameObject warningEff = Instantiate(warningEffect);
                warningEff.name = "WarningEffect_";
                warningEff.transform.SetParent(triggerBuffs[i].transform);
                warningEff.transform.localPosition = Vector3.zero;
                warningEff.transform.localScale = Vector3.one * 1.5f;
                warningEff.transform.localRotation = Quaternion.identity;
                warningEff.SetActive(true);
                DestroyObject(warningEff, warningTime);
            }
        }
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Ignites one spot after a random 0.1 to 2 second delay, so the fires in a cycle start at
    /// different moments.
    /// </summary>
    public void Emission(Transform effect, Transform tran)
    {

        Helper.AddDelayAction(UnityEngine.Random.Range(0.1f, 2f), () =>
        {
            tran.gameObject.SetActive(true);
            effect.gameObject.SetActive(true);
            if (tran.GetComponent<CapsuleCollider>())
            {
                // While burning, the capsule center sits at local y 1 as a trigger. After
                // emissionTime it drops to y -2, and 0.3 s later it stops being a trigger.
                tran.GetComponent<CapsuleCollider>().center = new Vector3(0f, 1f, 0f);
                tran.GetComponent<CapsuleCollider>().isTrigger = true;
            }
            if (haveLeftFire)
            {
                // Left fire spawns 0.5 s before the fire ends, 0.6 units above it at double scale;
                // with emissionTime 0.35 the difference is negative, so none spawns.
                if (emissionTime - 0.5f > 0f)
                {
                    Helper.AddDelayAction(emissionTime - 0.5f, () =>
                    {
                        GameObject leftFire = Instantiate(leftFireEffect);
                        leftFire.name = "LeftFireEffect_";
                        leftFire.transform.SetParent(transform);
                        leftFire.transform.position = effect.transform.position + new Vector3(0f, 0.6f, 0f);
                        leftFire.transform.localScale = Vector3.one * 2;
                        leftFire.transform.localRotation = Quaternion.identity;
                        leftFire.SetActive(true);
                    });
                }
            }
            Helper.AddDelayAction(emissionTime, () =>
            {
                if (tran.GetComponent<CapsuleCollider>())
                {
                    tran.GetComponent<CapsuleCollider>().center = new Vector3(0f, -2f, 0f);
                }
                // Keeps effectTrans limited to fires still burning; GenerateThunders clears it
                // again next cycle.
                effectTrans.Remove(effect);
                Destroy(effect.gameObject);
                Helper.AddDelayAction(0.3f, () =>
                {
                    tran.GetComponent<CapsuleCollider>().isTrigger = false;
                });
            });
        });
    }

    private void WaitEmission()
    {
        GenerateThunders();
        // firePos follows the main character each cycle, and emissionPos records that spot so it
        // can be restored when the warning ends.
        firePos.transform.position = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position;
        emissionPos = firePos.transform.position;
        foreach (Transform item in warningTrans)
        {
            item.gameObject.SetActive(true);
        }
        warningObj.SetActive(true);
        // The warning marker takes the character's x and z, with y fixed at -0.5.
        warningObj.transform.position = new Vector3(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position.x, -0.5f, Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position.z);
        Helper.AddDelayAction(warningTime, () =>
        {
            firePos.transform.position = emissionPos;
            warningObj.SetActive(false);
            foreach (Transform item in warningTrans)
            {
                item.gameObject.SetActive(true);
            }
            for (int i = 0; i < fireTrans.Count; i++)
            {
                Emission(effectTrans[i], fireTrans[i]);
            }
            // When bHit is set, buff 80 is requested once the fires have burned for emissionTime.
            if (bHit)
            {
                Helper.AddDelayAction(emissionTime, () =>
                {
                    MapInstanceData.instance.ReqMapInstanceAddBuff(80);
                });
            }
        });
        // The next cycle is timed from this cycle's start. With the defaults, 3 + 0.35 + 3 = 6.35
        // s; WaitNext then adds a random 6 to 10 s plus 1, so cycles start about 13.35 to 17.35 s
        // apart.
        Helper.AddDelayAction(warningTime + emissionTime + 3, () =>
        {
            WaitNext();
        });
    }
    private void WaitNext()
    {
        float fTime = UnityEngine.Random.Range(waitMinTime, waitMaxTime);
        Helper.AddDelayAction(fTime + 1f, () =>
         {
             WaitEmission();
         });
    }

    public void Free()
    {
        Destroy(gameObject);
    }
}
