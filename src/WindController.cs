/*
 * Drives a wind hazard whose child objects sweep inward and around the player. Generate loads the
 * WindEffect prefab and places it at the player. In play mode, Start loads a particle effect under
 * each WindItem's object and begins a cycle that resets Radius and StartAngle and then tweens
 * them. Update, which also runs in the editor, lays the children out on a circle from those two
 * values. When the radius tween ends, the wind objects turn solid and are hidden, and the next
 * cycle starts after a random pause; the map instance finish event destroys the object.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using System;
using Util.SingleInstance;
using Util.Resources;
using Util.Pool;
using Util;
using DG.Tweening;

[ExecuteInEditMode]
public class WindController : Util.GameObjectUnit
{
    [Serializable]
    public class WindItem
    {
        public  string name;
        public GameObject  WindObj;//子节点 方向
    }
    public float StartAngle = 0f;
    public float moveTo = 0;
    public WindItem[] windItems;
    public float Radius = 10f;
    public float AngleInterval = 10f;
    public float moveTime = 6;
    public float moveFrom = 12;
    public float rotateTime = 6;
    public float rotateTo = 120;
    public float randomMin =3;
    public float randomMax =6;
    List<ParticleSystem[]> particals = new List<ParticleSystem[]>();
    public static  void Generate (Action<WindController > call)
    {
        WindController   con;
        Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadGameObject("WindEffect", (GameObject obj) =>
        {
            // The instance is parented under the pool manager's transform and then moved to the
            // player's position in world space.
            var go = GameObject.Instantiate(obj);   go.transform.SetParent(MonoSingleInstanceDontDestroy<GameObjectPoolManager>.sTransform());
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // The caller receives the controller only inside the load callback, so any use of it
            // belongs in call.
            con = go.GetComponent<WindController>();
            con.transform.position = MainCharacterBase.instance.transform.position;
            con. name = "WindController";
         
            call(con);
        }, true);
    }
    void OnEnable()
    {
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
    // Use this for initialization
    void Start()
    {
        // Because of ExecuteInEditMode, Start also runs in the editor, and this return keeps it
        // from loading effects and starting tweens outside play mode.
        if (!Application.isPlaying) return;
        

        Init();
        Emission();
    }
    public void Init()
    {
        
        foreach (WindItem it in windItems)
        {
            SingleInstance<ResourceManager>.Instance.LoadGameObject(it.name, (GameObject obj) =>
            {
                var go = GameObject.Instantiate(obj);
                go.transform.SetParent(it.WindObj.transform);
                go.transform.localEulerAngles = Vector3.zero;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                var pars = go.GetComponentsInChildren<ParticleSystem>();
                // particals gets one array per finished load, and OnMove plays only what has
                // loaded by the time it runs.
                particals.Add(pars);
            }, true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        float start = StartAngle * Mathf.Deg2Rad;
        float angle = AngleInterval * Mathf.Deg2Rad;

        for (int i = 0; i < transform.childCount; i++)
        {
            // This is the same layout as ObjectCircle. With StartAngle 120 and AngleInterval 10,
            // child 0 sits at 120 degrees with x = -0.5 × Radius. Facing uses only -AngleInterval
            // × i, so tweening StartAngle moves children around the circle without turning them.
            Vector3 pos = new Vector3(Mathf.Cos(start + i * angle),
                transform.GetChild(i).localPosition.y, Mathf.Sin(start + i * angle));
            pos.x *= Radius;
            pos.z *= Radius;
            transform.GetChild(i).localPosition = pos;
            transform.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0, -AngleInterval * i, 0));
            Debug.DrawLine(transform.GetChild(i).transform.position, transform.position, Color.red, 1);
        }
    }

    public void OnMove()
    {
        foreach (WindItem it in windItems)
        {
          
            

            it.WindObj.SetActive(true);
            // The colliders are triggers only while the radius tween runs.
            it.WindObj.GetComponent<Collider>().isTrigger = true;
        }
        foreach (ParticleSystem[] pars in particals)
        {
            foreach (ParticleSystem part in pars)
            {
                part.Play();

            }
        }
        transform.position = MainCharacterBase.instance.transform.position;
        // Each cycle restarts from Radius moveFrom and StartAngle 0. With the defaults, the
        // children move from radius 12 to 0 over 6 while OnRotate turns them from 0 to 120 degrees
        // over 6.
        Radius = moveFrom;
        transform.position = MainCharacterBase.instance.transform.position;
        StartAngle = 0;
      Tween tween = null;
      tween=DOTween.To(() => Radius, (float x) =>
        {
            
            
            Radius = x;
        }, moveTo, moveTime)
        .OnUpdate(() =>
        {
            UpdateMove(Radius);
        })
        .OnComplete(() =>
        {
            // this == null uses Unity's destroyed-object comparison. Tween callbacks and delayed
            // actions can run after the finish event has destroyed the controller, and these
            // returns keep them from touching it.
            if (this == null) return;
            foreach (WindItem it in windItems)
            {
                it.WindObj.GetComponent<Collider>().isTrigger = false;
            }
            Util.Helper.AddDelayAction(0.5f, () =>
            {
                if (this == null) return;
                tween.Kill(false);
                foreach (WindItem it in windItems)
                {
                    it.WindObj.SetActive(false);
                }
                // Random.Range on floats includes both ends, so with the defaults the next
                // Emission comes 3 to 6 after hiding, which is 9.5 to 12.5 after the sweep starts.
                Util.Helper.AddDelayAction(UnityEngine.Random.Range(randomMin,randomMax), () =>
                {
                    if (this == null) return;
                    Emission();
                });

            });
          
          
        });//动画结束 停止

        // Particles stop 3 after the sweep starts, halfway through the default 6 tween.
        Util.Helper.AddDelayAction(3, () =>
        {
            if (this == null) return;
            foreach (ParticleSystem[] pars in particals)
            {
                foreach (ParticleSystem part in pars)
                {
                    part.Stop();
                }
            }
        });

       
    }

    public void OnRotate()
    {
        var tween =DOTween.To(() => StartAngle, (float x) =>
        {
            StartAngle = x;
        }, rotateTo, rotateTime)
        .OnUpdate(() =>
        {
            UpdateRotate(StartAngle);
        });

    }



    public void UpdateMove(float value)
    {

    }


    public void UpdateRotate(float value)
    {


    }

    public void Emission()
    {

        OnMove();
        OnRotate();
    }
    public  void Free()
    {
        Destroy(gameObject);
    }
}
