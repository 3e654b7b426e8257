/*
 * Shows the current scene's map texture full screen with markers for the player, NPCs, portals and
 * bosses, and starts auto-pathing to a clicked point or to an NPC picked from a list. Awake hooks
 * up the click handler and the marker pool, creates the player marker and computes the screen
 * margin. OnShow subscribes to character add and remove and to move-finished events, returns the
 * old markers to the pool, rebuilds them from scene data and rebuilds the NPC rows. OnHide removes
 * those same subscriptions. After each move request, ClickPath converts the character's path into
 * map units and places the destination marker.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util.Resources;
using UI;
using Util;
using Util.SingleInstance;
using AI;
using Util.Pool;
using DG.Tweening;

public class BigMap : UIBase
{
    List<Vector3> pathPosList = new List<Vector3>();

    [SerializeField]
    RawImage m_map = null;

    [SerializeField]
    RectTransform m_go = null;


    [SerializeField]
    PathLine m_path = null;

    [SerializeField]
    BigMapImagePos m_mainImage = null;

    [SerializeField]
    Text m_curMapName = null;

    [SerializeField]
    VerticalLayoutGroup verticalLayoutGroup = null;

    [SerializeField]
    BigMapNpcNode m_node = null;

    [SerializeField]
    Animator m_listAnimator = null;

    [SerializeField]
    RectTransform m_npcList = null;

    [SerializeField]
    RectTransform m_curMapButton = null;

    [SerializeField]
    GameObject m_guildButton = null;

    [SerializeField]
    GameObject m_homeButton = null;


    /// <summary>
    /// Tracks whether the NPC list is open. OnShow resets it to false along with the normal
    /// animation, so OnFindButton's toggle always starts from closed.
    /// </summary>
    bool m_isOpenList = false;

    /// <summary>
    /// Holds markers keyed by NPC id or character id. NPCs, bosses and characters added by event
    /// share this one dictionary, so Dictionary.Add throws if two of them have the same id.
    /// </summary>
    Dictionary<long, BigMapImagePos> m_characterDic = new Dictionary<long, BigMapImagePos>();

    /// <summary>
    /// Holds the portal markers, which have no id and are rebuilt only in OnShow.
    /// </summary>
    BetterList<BigMapImagePos> m_list = new BetterList<BigMapImagePos>();

    /// <summary>
    /// The destination marker is created lazily by ClickPath. After that it is only shown or hidden
    /// and never returned to the pool.
    /// </summary>
    BigMapImagePos m_targetPos;

    /// <summary>
    /// Half the horizontal margin left when the 1280x720 reference layout is scaled to the screen
    /// height. On a 2340x1080 screen, 1080*1280/720 = 1920 and 2340 - 1920 = 420, so the value is
    /// 210. It is negative on screens narrower than 16:9.
    /// </summary>
    float m_offer = 0;

    GameObjectPool<BigMapNpcNode> m_nodePool;

    GameObjectPool<BigMapImagePos> m_pool;

    /// <summary>
    /// The player marker is created once in Awake and kept out of m_characterDic and m_list, so the
    /// recycling in OnShow leaves it in place.
    /// </summary>
    BigMapImagePos m_mainCharacterPos;
    void Awake()
    {
        EventTriggerListener.Get(m_go.gameObject).onClick += OnClick;

        m_pool = Util.SingleInstance.MonoSingleInstanceDontDestroy<Util.Pool.GameObjectPoolManager>.GetInstance().GetGameObject<BigMapImagePos>();

        m_nodePool = Util.SingleInstance.MonoSingleInstanceDontDestroy<Util.Pool.GameObjectPoolManager>.GetInstance().GetGameObject<BigMapNpcNode>();

        m_mainCharacterPos = CreateImagePos();
        m_mainCharacterPos.SetMainCharacter();

        m_offer = Screen.width - Screen.height * 1280 / (float)720;

        m_offer *= 0.5f;


    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        MapLocator mapLocator = GetComponentInChildren<MapLocator>();
        mapLocator.LoadWithCurScene();
        
        SingleInstance<GameEventManager>.instance.AddEvent<CharacterUnitBase>(GameEventEnum.MiniMap_AddCharacter, AddCharacter);
        SingleInstance<GameEventManager>.instance.AddEvent<CharacterUnitBase>(GameEventEnum.MiniMap_RemoveCharacter, RemoveCharacter);
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterAutoMoveOver, OnAutoMoveOver);
        
        base.OnShow(_pre_ui, _args);
        string sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        SingleInstance<ResourceManager>.instance.LoadAsset<Texture2D>(sceneName, "png", (Texture2D texture) =>
        {
            m_map.texture = texture;
        }, true);

        // Markers from the previous opening go back to the pool before new ones are spawned, so
        // repeated openings reuse the same objects.
        GameObjectPool<BigMapImagePos> pos = m_pool;
        foreach (var item in m_characterDic)
        {
            pos.Recycle(item.Value);
        }
        foreach (var item in m_list)
        {
            pos.Recycle(item);
        }
        m_characterDic.Clear();
        m_list.Clear();

        List<NpcInfo> list = SingleInstance<SceneManager>.instance.CurScene.GetNpcs();
        foreach (var item in list)
        {
            var v = CreateImagePos();
            v.SetNpc(item);
            m_characterDic.Add(item.id, v);
             
        }

        foreach (var item in SingleInstance<SceneManager>.instance.CurScene.GetPortals())
        {
            var v = CreateImagePos();
            v.SetPortal(item);
            m_list.Add(v);
        }

        foreach (var item in BaseManager<CharacterManager>.instance.GetBossList())
        {
            var v = CreateImagePos();
            v.SetMonster(item);
            m_characterDic.Add(item.m_info.id, v);
        }

        m_curMapName.text = SingleInstance<SceneManager>.instance.CurScene.m_mapDef.m_name;


        m_listAnimator.Play("ui_bigmap_npcList_normal");
        m_isOpenList = false;

        // Destroys the rows left from the previous opening. GetComponentsInChildren without
        // includeInactive finds only active rows.
        var tmpList = verticalLayoutGroup.GetComponentsInChildren<BigMapNpcNode>();
        foreach (var item in tmpList)
        {
            Destroy(item.gameObject);
        }

        for (int i = 0; i < list.Count; i++)
        {
            // Copying i gives each row's callback its own NPC index instead of the loop variable.
            int index = i;
            var go = Instantiate(m_node);
            go.transform.SetParent(m_node.transform.parent);
            go.transform.localScale = Vector3.one;
            go.gameObject.SetActive(true);
            var node = go.GetComponent<BigMapNpcNode>();
            NpcDef def = SingleInstance<NpcDefManager>.instance.GetDataByID(list[i].id);
            if(def == null)
            {
                continue;
            }
            string name = def.m_name;
            // The second argument is false only for the last NPC, which disables that row's image.
            // Selecting a row starts pathing to that NPC's position and then refreshes the
            // destination marker.
            node.Set(name, i < list.Count - 1, () =>
            {
                BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(list[index].position, 2, null, null, false);
                ClickPath();
            });
        }


        // Shows the destination marker if the player is already path-moving when the map opens,
        // and hides it otherwise.
        ClickPath();
    }

    /// <summary>
    /// Removes the same three handlers that OnShow added. The two methods must stay paired, or
    /// handlers pile up across openings.
    /// </summary>
    public override void OnHide(UIBase _next_ui)
    {
        base.OnHide(_next_ui);
        SingleInstance<GameEventManager>.instance.RemoveEvent<CharacterUnitBase>(GameEventEnum.MiniMap_AddCharacter, AddCharacter);
        SingleInstance<GameEventManager>.instance.RemoveEvent<CharacterUnitBase>(GameEventEnum.MiniMap_RemoveCharacter, RemoveCharacter);
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.MainCharacterAutoMoveOver, OnAutoMoveOver);
        m_listAnimator.Play("ui_bigmap_npcList_hide_animation");

    }

    public void OnClose()
    {
        UIManager.Instance.HideUI("ui_bigmap");
    }

    /// <summary>
    /// Runs when auto-move finishes and hides both the destination marker and the path line.
    /// </summary>
    void OnAutoMoveOver()
    {
        if (m_targetPos != null)
        {
            m_targetPos.gameObject.SetActive(false);
        }
        m_path.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Acts only while the player is in MOVE_STATE with a PathMove movement state. In any other
    /// state it hides the destination marker and the path line.
    /// </summary>
    void ClickPath()
    {
        if (MainCharacterBase.instance?.GetState() == CharacterStateType.MOVE_STATE && MainCharacterBase.instance.moveControl.GetState().KindOf(MoveStateEnum.PathMove))
        {
            pathPosList.Clear();
            Vector3[] points = MainCharacterBase.instance.moveControl.GetPaths();
            MapDef map = SingleInstance<SceneManager>.instance.CurScene.m_mapDef;
            foreach (var point in points)
            {
                // Scales world units to map units by dividing by 300 and multiplying by 720. A
                // path point at x = 150 becomes 360, and world z becomes map y.
                float x = point.x / 300 * 720f;
                float y = point.z / 300f * 720;
                pathPosList.Add(new Vector3(x, y));

            }
            if(m_targetPos == null)
            {
                m_targetPos = CreateImagePos();
            }
            else
            {
                m_targetPos.gameObject.SetActive(true);
            }
            // Places the marker at the final path point, which is the destination.
            m_targetPos.SetTargetPos(pathPosList[pathPosList.Count - 1]);
        }
        else
        {
            if (m_targetPos != null)
            {
                m_targetPos.gameObject.SetActive(false);
            }
            m_path.gameObject.SetActive(false);
        }
    }

    void AddCharacter(CharacterUnitBase character)
    {
        var pos = CreateImagePos();
        pos.SetMonster(character);
        m_characterDic.Add(character.mInfoBase.ID, pos);
    }

    /// <summary>
    /// Ignores unknown ids. A marker that is found goes back to the pool and leaves the dictionary.
    /// </summary>
    void RemoveCharacter(CharacterUnitBase character)
    {
        if (m_characterDic.TryGetValue(character.mInfoBase.ID, out var image))
        {
            m_pool.Recycle(image);
            m_characterDic.Remove(character.mInfoBase.ID);
        }
    }

    /// <summary>
    /// Spawns a marker from the pool or, when the pool is empty, clones the m_mainImage template,
    /// then parents it beside the template.
    /// </summary>
    BigMapImagePos CreateImagePos()
    {
        var pool = m_pool;
        var curPos = pool.Spawn();
        if (curPos == null)
        {
            // The template is active only during Instantiate, so the copy starts active. It is
            // then disabled again so the template itself never shows.
            m_mainImage.gameObject.SetActive(true);
            curPos = Instantiate(m_mainImage);
            m_mainImage.gameObject.SetActive(false);
        }

        Helper.AddChild(m_mainImage.gameObject.transform.parent, curPos.gameObject.transform);
        curPos.m_transform.localScale = Vector3.one;
        curPos.m_transform.localPosition = new Vector3(0, 0, -20);
        return curPos;
    }

    /// <summary>
    /// Converts a click from screen pixels to the 1280x720 reference space, then to map-local and
    /// world coordinates, and starts auto-pathing there.
    /// </summary>
    void OnClick(UnityEngine.EventSystems.PointerEventData go)
    {

        Vector2 target;
        // In the 2340x1080 case with m_offer at 210, a click at x = 1170 gives (1170 - 210) / 1920
        // * 1280 = 640, the reference centre.
        target.x = (go.position.x - m_offer) / (Screen.width - (m_offer * 2)) * 1280f;



        target.y = go.position.y / Screen.height * 720f;
        // Subtracting the map's anchored position makes the point relative to the map image.
        Vector3 targetPos = target- m_go.anchoredPosition;

        MapDef map = Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.m_mapDef;

        // Reverses ClickPath's scale, so 360 map units become 150 world units. Map y becomes world
        // z, and y keeps the player's current height.
        float x = targetPos.x / 720f * 300f;
        float y = targetPos.y / 720f * 300f;

        Vector3 v = new Vector3(x, MainCharacterBase.instance.m_transform.position.y, y);
        // Snaps the point onto the navigation mesh within 40 units before requesting the move.
        v = NavPathControl.GetSamplePosition(v, 40f);

        BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(v, 2, null, null, false);
        ClickPath();


    }
    public void OnWorldButton()
    {

    }

    public void OnMapButton()
    {

    }

    public void OnGuildButton()
    {

    }

    public void OnHomeButton()
    {

    }

    /// <summary>
    /// Flips the open state and plays the matching show or hide animation.
    /// </summary>
    public void OnFindButton()
    {
        m_isOpenList = !m_isOpenList;

        if (m_isOpenList)
        {
            m_listAnimator.Play("ui_bigmap_npcList_animation");
        }
        else
        {
            m_listAnimator.Play("ui_bigmap_npcList_hide_animation");
        }

    }
}
