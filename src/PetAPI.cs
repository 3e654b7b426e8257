/*
 * Drives pet objects on the client: asks the server to put a pet into fight or rest, builds or
 * refreshes pet objects from server sync data, replays synced skill use, and runs an object pool
 * of pet models. Prefabs must be loaded by PreloadPooling before GetPet can build new instances;
 * pooled and handed-out objects sit under one root that survives scene loads. outShowDic holds the
 * Pet of each shown pet the player owns, allPets every synced pet. Spawn spots around the main
 * character come from GetOutShowPoint and are snapped to the NavMesh before being sent.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.AI;
using Vector3 = UnityEngine.Vector3;

public class PetAPI : BaseManager<PetAPI>
{
    /// <summary>
    /// Count of prefabs loaded in the current PreLoad run, used for the progress fraction.
    /// </summary>
    private int progress = 0;
    public Dictionary<long, Pet> outShowDic = new Dictionary<long, Pet>();//宠物ID 对应宠物
    //所有宠物
    public Dictionary<long, Pet> allPets = new Dictionary<long, Pet>();

    /// <summary>
    /// Inactive pet objects ready for reuse, keyed by object name, which is the name of the prefab
    /// the object was built from.
    /// </summary>
    public Dictionary<string, List<GameObject>> pooling = new Dictionary<string, List<GameObject>>();//资源池对象
    /// <summary>
    /// Preloaded prefabs keyed by the loaded object's name; InstantiatePet looks them up by model
    /// name, so the config model name has to match the asset's name.
    /// </summary>
    private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// When set in a copy map, an m_petCount of 1 or more stops OutShow and Rest from sending
    /// requests.
    /// </summary>
    public MapinstanceDef mapDef = null;
    /// <summary>
    /// Model names to load, each listed once, filled by PreloadPooling.
    /// </summary>
    List<string> preloadData = new List<string>();

    private Transform poolingRoot = null;


    public PetAPI()
    {

    }

    public void OutShow(int modelID, long petID, Pet_State state = Pet_State.Fight)
    {
      
        // In such copy maps a tip is raised instead and the pet's state is left unchanged.
        if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map && mapDef != null && mapDef.m_petCount >= 1)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(47));
            return;
        }
        PetChangeStateRequest message = new PetChangeStateRequest();
        message.state = state;
        message.petId = petID;
        PetDef petDef = SingleInstance<PetDefManager>.Instance.GetDataByID(modelID);
        // The spot depends on the pet's position in the out-show list; see GetPoint.
        Vector3 point = GetOutShowPoint(petID, petDef);
        ProtoMessage.Vector3 netV3 = new ProtoMessage.Vector3();

        NavMeshHit hit;
        //这个位置地图寻路是否可达,否则这个位置不能传过去服务器，服务器会数值限制
        if (NavMesh.SamplePosition(point, out hit, 1.0f, -1))
        {
            point = hit.position;
        }

        // If sampling found nothing within 1 unit, the point from GetOutShowPoint is sent
        // unchanged.
        Helper.V3ToNetV3(point, ref netV3);
        message.position = netV3;
        SingleInstance<TCPConnection>.instance.Send(MID.PetChangeStateReq, message);
    }

    public void Rest(long petID)
    {
        if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map && mapDef != null && mapDef.m_petCount >= 1)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010597));
            return;
        }
        PetChangeStateRequest message = new PetChangeStateRequest();
        message.state = Pet_State.Rest;
        message.petId = petID;
        SingleInstance<TCPConnection>.instance.Send(MID.PetChangeStateReq, message);
        // Owned pets are removed from outShowDic right away, without waiting for a server reply.
        if (BaseManager<PetManager>.Instance.HasPet(petID))
            outShowDic.Remove(petID); 
    }

    public void OnSyncMessage(MapObject objData)
    {
        //使用时创建，回收池回收，减少频繁创建和删除的消耗
        GameObject target = null;
        // A pet that is already shown keeps its object instead of taking one from the pool.
        if (outShowDic.ContainsKey(objData.id))
        {
            target = outShowDic[objData.id].gameObject;
        }
        else
        {
            //模型名可能会并不是表格里用的名字,表格是可能是方便策划区分的名字
            PetDef def = SingleInstance<PetDefManager>.Instance.GetDataByID(objData.modelID);
            if (def == null)
            {
                Debug.Log(string.Format("宠物{0}不存在!!", objData.modelID));
                return;
            }

            //根据名字获取对象池
            target = GetPet(def.m_modeName);
        }

        // Objects from GetPet come back inactive; the position is set first and the object is only
        // activated after InstallData below.
        target.transform.position = Helper.NetV3ToV3(objData.absInfo.position, false);

        Pet pet = target.GetComponent<Pet>();
        // Fresh pool objects have no Pet component; reused ones keep the one RecoverPet disabled,
        // so it is re-enabled and its dying flag cleared.
        if (pet == null)
        {
            pet = target.AddComponent<Pet>();
        }
        else
        {
            pet.m_bWillDead = false;
            pet.enabled = true;
        }
        //显示出阵的
        if (BaseManager<PetManager>.Instance.HasPet(objData.id))
        {
            // Only pets the player owns go into outShowDic; an existing entry is overwritten with
            // this component.
            if (!outShowDic.ContainsKey(objData.id))
            {
                outShowDic.Add(objData.id, pet);
            }
            else
            {
                outShowDic[objData.id] = pet;
            }
        }
        pet.InstallData(objData);

        target.SetActive(true);

        // allPets records every synced pet, owned or not, replacing any earlier entry for the id.
        if (!allPets.ContainsKey(objData.id))
        {
            allPets.Add(objData.id, pet);
        }
        else
        {
            allPets[objData.id] = pet;
        }
    }

    bool CheckMonsterActive(long playerID)
    {
        // The main character always counts as present; another player counts only once
        // CharacterManager has it with a meshControl.
        if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id == playerID)
        {
            return true;
        }
        OtherPlayer otherPlayer = BaseManager<CharacterManager>.Instance.GetPlayer(playerID);
        //同步技能的时候，人物一开始同步请求上一个场景消息叠加到下一个场景，导致消息处理失败
        if (otherPlayer == null || otherPlayer.meshControl == null)
        {
            return false;
        }
        return true;
    }

    public void UseSkillSync(ResUseSkillMessage msg)
    {
        // Only results with isUseSucceed 1 are replayed.
        if (msg.isUseSucceed == 1)
        {
            SkillUseInfo skillUseInfo = new SkillUseInfo();
            skillUseInfo.m_caster = BaseManager<CharacterManager>.Instance.GetPet(msg.CasterID);
            //因为服务端CD需要用到技能的配置表ID，所以同时发过来了
            skillUseInfo.SkillInfo = GetSkillDef(msg.SkillID);
            skillUseInfo.m_target = BaseManager<CharacterManager>.Instance.GetBaseCharacter(msg.targetID);
            //要判断目标和施法者是否存在
            if (skillUseInfo.m_target == null || skillUseInfo.m_caster == null)
            {
                return;
            }
            // Direction is the normalized vector from caster to target; Pet_SkillState.Update
            // turns the pet toward it during SkillSync.
            skillUseInfo.m_dir = (skillUseInfo.m_target.transform.position - skillUseInfo.m_caster.transform.position).normalized;
            BaseManager<CharacterManager>.Instance.GetPet(msg.CasterID).GetFSM().ChangeState(CharacterStateType.SKILL_STATE, skillUseInfo, Pet_SkillState.ArgType.SkillSync);
        }
    }

    //预加载宠物对象池
    public void PreloadPooling<T>(T mono, Action<float> loadOver) where T : MonoBehaviour
    {
        // The pool root is made once and kept until Dispose, which finds it by the name "PetPooling".
        if (poolingRoot == null)
        {
            poolingRoot = new GameObject("PetPooling").transform;
            GameObject.DontDestroyOnLoad(poolingRoot);
        }

        // Collects each model name from the pet config once, so repeated calls add no duplicates.
        foreach (var item in SingleInstance<PetDefManager>.instance.data)
        {
            if (preloadData.Contains(item.Value.m_modeName))
                continue;
            preloadData.Add(item.Value.m_modeName);
        }

        // If prefabs are already loaded, loadOver receives 2, the same completion value PreLoad
        // ends with, and nothing is reloaded.
        if (prefabs.Count > 0)
        {
            loadOver(2f);
        }
        else
        {
            mono.StartCoroutine(PreLoad(loadOver));
        }

    }

    /// <summary>
    /// Loads one asset at a time, yielding a frame at a time until that asset's callback has fired.
    /// </summary>
    IEnumerator PreLoad(Action<float> loadOver)
    {
        progress = 0;

        foreach (string assetName in preloadData)
        {
            bool isLoading = true;
            SingleInstance<ResourceManager>.instance.LoadGameObject(assetName, (go) =>
            {
                if (go == null)
                {
                    Debug.Log(assetName + "资源不存在,请检查Pet配置");
                    // A missing asset ends the wait without advancing progress, so the reported
                    // fraction never reaches 1 in that run.
                    isLoading = false;
                    return;
                }
                prefabs.Add(go.name , go);
                isLoading = false;
                progress++;
            });

            while (isLoading)
            {
                yield return null;
            }

            // Progress is reported after each asset, e.g. 3 of 4 loaded gives 0.75; the final call
            // passes 2 to mark the end.
            loadOver(progress / (float)preloadData.Count);
        }
        loadOver(2f);
    }

    public GameObject GetPet(string modeName)
    {
        GameObject pet = null;
        // Without a pool dictionary an empty object named after the model is returned.
        if (pooling == null)
        {
            return new GameObject(modeName);
        }
        if (pooling.ContainsKey(modeName))
        {
            if (pooling[modeName].Count > 0)
            {
                // Takes the first pooled object for this model; with none pooled, a new one is
                // built from the preloaded prefab.
                pet = pooling[modeName][0];
                pooling[modeName].Remove(pet);
            }
            else
            {
                pet = InstantiatePet(modeName);
            }
        }
        else
        {
            pet = InstantiatePet(modeName);
        }

        // The object is handed out inactive; on failure an empty placeholder is returned, so
        // callers never receive null.
        if (pet != null)
        {
            pet.SetActive(false);
        }
        else
        {
            Debug.Log("GetPet 失败：" + modeName);
            return new GameObject(modeName);
        }
        return pet;
    }

    public void RecoverPet(GameObject pet)
    {
        // Rotation and render layer are reset so the next user of this object starts from a
        // neutral look.
        pet.transform.rotation = Quaternion.identity;
        Helper.ChangeRenderLayer(pet.transform, GameDefine.LayerDefine.Default);
        //隐藏血条
        HUDPet hud = pet.GetComponentInChildren<HUDPet>();
        if (hud != null)
        {
            hud.gameObject.SetActive(false);
        }

        Pet com = pet.GetComponent<Pet>();
        // A disabled Pet component marks the object as pooled; OnSyncMessage re-enables it on
        // reuse, and the shown-pet entry is dropped here.
        if (com != null && com.enabled)
        {
            if (outShowDic.ContainsKey(com.mInfoBase.id))
            {
                outShowDic.Remove(com.mInfoBase.id);
            }
            com.enabled = false;
        }

        //回收时移除碰撞体，防止宠物挡住角色路线
        Collider playerFlyColider = pet.GetComponent<Collider>();
        if (playerFlyColider != null)
        {
            GameObject.Destroy(playerFlyColider);
        }


        // Moved under the pool root and hidden before being filed under its name.
        UITools.AddChild(pet, poolingRoot);
        pet.SetActive(false);

        if (!pooling.ContainsKey(pet.name))
        {
            pooling.Add(pet.name, new List<GameObject>());
        }
        //在加入对象池前先判断是否已经存在
        List<GameObject> list = pooling[pet.name];
        // Stops the same object from being filed twice when recovered more than once, so GetPet
        // cannot hand it out twice.
        bool isRepetition = false;
        foreach (var item in list)
        {
            if (item.GetInstanceID() == pet.GetInstanceID())
            {
                isRepetition = true;
                break;
            }
        }
        if (!isRepetition)
        {
            pooling[pet.name].Add(pet);
        }
    }

    public void RecoverAllPet()
    {
        if (poolingRoot == null)
            return;

        // Handed-out objects stay under the pool root, so its active children are the pets in use,
        // and each of them is recovered.
        foreach (Transform petTransform in poolingRoot)
        {
            if (!petTransform.gameObject.activeSelf)
                continue;

            RecoverPet(petTransform.gameObject);
        }
    }

    GameObject InstantiatePet(string modeName)
    {
        GameObject prefab;
        //检查是否预加载
        if (!prefabs.TryGetValue(modeName, out prefab))
        {
            // Without a preloaded prefab null is returned, and GetPet then falls back to an empty
            // object.
            Debug.Log("Pet.Prefab Don't Preload Pooling!!!");
            return null;
        }
        else
        {
            //拉取模型
            GameObject parent = new GameObject(prefab.name);
            GameObject model = GameObject.Instantiate(prefab);
            UITools.AddChild(model, parent.transform);
            UITools.AddChild(parent, poolingRoot);


            //拉取跟随特效
            var idel = BaseManager<PetManager>.Instance.GetFollowEffect(modeName);
            if (!string.IsNullOrEmpty(idel))
            {
                // The follow effect loads asynchronously, so it may be attached after the pet is
                // already in use.
                SingleInstance<ResourceManager>.Instance.LoadGameObject(idel, g =>
                {
                    if (g == null)
                    {
                        Debug.Log(string.Format("宠物{0}特效名字配置错误,特效名字:{1}", modeName, idel));
                        return;
                    }

                    GameObject effect = GameObject.Instantiate(g);
                    //特效命名为动画名字方便之后通过动画名字去设置和播放
                    effect.name = idel;
                    UITools.AddChild(effect, parent.transform);
                });
            }

            parent.SetActive(false);
            return parent;
        }
    }

    public override void Init()
    {

    }

    public override void Dispose()
    {
        // Clearing preload and pool state makes the next PreloadPooling rebuild the root and
        // reload every prefab.
        preloadData.Clear();

        // Destroying the root also destroys every pooled and handed-out pet object under it.
        GameObject obj = GameObject.Find("PetPooling");
        if(obj != null)
            GameObject.Destroy(obj);
        poolingRoot = null;
        pooling.Clear();
        prefabs.Clear();
        outShowDic.Clear();
    }

    public override void Free()
    {

    }

    public Vector3 GetOutShowPoint(long id, PetDef def)
    {
        // m__radiusAnd_Angle holds two comma-separated numbers, the radius first and then an angle
        // offset in degrees, such as "2,0".
        string[] strs = def.m__radiusAnd_Angle.Split(',');
        float radius = float.Parse(strs[0]);//半径
        // Four slots are laid out around the player.
        int count = 4;
        int index = GetOutShowIndex(id);
        float angle_offset = float.Parse(strs[1]);//偏移角度
        return GetPoint(index, count, radius, angle_offset, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.eulerAngles.y);
    }

    //得到点
    public Vector3 GetPoint(int index, int count, float radius, float angle_offset, Vector3 targetPos, float dir_Y)
    {
        Vector3 point = Vector3.zero;
        // Slot angle in degrees from the player's forward is (index+1)*180/count with integer
        // division, plus 180/count and the offset: with count 4, index 0 gives 45+45=90, to the
        // right, index 1 gives 135, index 2 gives 180, behind, and index 3 gives 225.
        int lastAngle = (index + 1) * 180 / count;
        float Ox = Mathf.Sin((lastAngle + 180 / count + angle_offset) * Mathf.Deg2Rad) * radius;
        float Oz = Mathf.Cos((lastAngle + 180 / count + angle_offset) * Mathf.Deg2Rad) * radius;
        // Rotating by the player's yaw turns the local offset into world space before the player's
        // position is added.
        point = Quaternion.Euler(Vector3.up * dir_Y) * new Vector3(Ox, 0, Oz) + targetPos;

        // The NavMesh search here reaches 3 units, wider than the 1 unit OutShow uses on the
        // returned point.
        NavMeshHit hit;
        //这个位置地图寻路是否可达,否则这个位置不能传过去服务器，服务器会数值限制
        if (NavMesh.SamplePosition(point, out hit, 3f, -1))
        {
            point = hit.position;
        }

        return point;
    }

    //在出阵列表中的序号
    int GetOutShowIndex(long petID)
    {
        // Gives the pet's zero-based place in the out-show list, or the list length if absent,
        // e.g. 4 with four shown pets, which GetPoint turns into 270 degrees.
        int index = 0;
        List<PetInfo> list = BaseManager<PetManager>.Instance.GetOutShowList();
        foreach (PetInfo petInfo in list)
        {
            if (petInfo.petId == petID)
            {
                return index;
            }
            index += 1;
        }

        return index;
    }

    public SkillDef GetSkillDef(int skillID)
    {
        // Linear search on m_skillId rather than on the dictionary key; returns the first match or
        // null.
        foreach (var def in SingleInstance<SkillDefManager>.instance.data)
        {
            if (def.Value.m_skillId == skillID)
            {
                return def.Value;
            }
        }
        return null;
    }

    public Pet GetOutShowList(long id)
    {
        // Returns the shown Pet for id, or null when outShowDic has no entry.
        Pet pet = null;
        outShowDic.TryGetValue(id, out pet);
        return pet;
    }

    public void RemoveOutShow(long id)
    {
        if (outShowDic.ContainsKey(id))
        {
            outShowDic.Remove(id);
        }
    }

    public List<Pet> GetPetByMasterID(long playerID)
    {
        List<Pet> pets = new List<Pet>();
        // Scans all pets known to CharacterManager and keeps those whose petInfo.masterID matches.
        Dictionary<long, Pet> dicPet = BaseManager<CharacterManager>.Instance.m_pets;
        foreach (var pet in dicPet)
        {
            if (pet.Value.mInfoBase.petInfo.masterID == playerID)
            {
                pets.Add(pet.Value);
            }
        }
        
        return pets;
    }
}
