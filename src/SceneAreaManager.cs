/*
 * Splits the ground plane into 50 by 50 cells and groups SceneObjects by cell, so that rendering
 * and colliders can be switched per cell around the player. SceneObjects call Add and Del
 * themselves. The manager creates its dictionary in Awake, which must run before any Add. Start
 * and Update read the player position, from MainCharacterBase in game mode and from TestCharacter
 * otherwise. When the player's cell has changed, they give each nearby cell a collider flag and a
 * SceneSize level.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneAreaManager : Util.SingleInstance.MonoSingleInstance<SceneAreaManager>
{
    [SerializeField]
    Dictionary<SceneAreaTag, SceneArea> m_areas;

    float m_width = 50.0f;
    float m_height = 50.0f;

    /// <summary>
    /// Last cell the player was seen in; a refresh happens only when this changes.
    /// </summary>
    int m_curX;
    int m_curY;

    /// <summary>
    /// Reused lookup key, rewritten for each cell in the Update scan.
    /// </summary>
    SceneAreaTag m_cameraTag = new SceneAreaTag();

    void Awake()
    {
        m_areas = new Dictionary<SceneAreaTag, SceneArea>();
    }

    public void Add(SceneObject so)
    {
        SceneAreaTag tag = new SceneAreaTag();
        // The int cast truncates toward zero, so x = 120 gives cell 2, while both x = -30 and x =
        // 30 give cell 0.
        tag.m_x = (int) (so.transform.position.x / m_width);
        tag.m_y = (int) (so.transform.position.z / m_height);

        if (!m_areas.ContainsKey(tag))
        {
            m_areas.Add(tag, new SceneArea());
        }

        m_areas[tag].Add(so);
    }

    public void Del(SceneObject so)
    {
        SceneAreaTag tag = new SceneAreaTag();
        // The cell is computed from the stored m_pos; if no area exists for that cell, nothing
        // happens.
        tag.m_x = (int) (so.m_pos.x / m_width);
        tag.m_y = (int) (so.m_pos.z / m_height);

        if (m_areas.ContainsKey(tag))
        {
            m_areas[tag].Del(so);
        }
    }

    /// <summary>
    /// Visits every registered area once. Colliders are enabled within one cell of the player.
    /// SceneSize is Small within 2 cells, Normal within 4, Big within 6 and None beyond, using the
    /// larger of the two axis offsets.
    /// </summary>
    void Start()
    {
        Vector3 v;

        if (Game.Game.s_mode == Game.GameWorkMode.Game)
        {
            v = Game.MainCharacterBase.instance.m_transform.position;
        }
        else
        {
            v = TestCharacter.instance.m_transform.position;
        }

        // 玩家所在点index
        int x = (int) (v.x / m_width);
        int y = (int) (v.z / m_height);

        if (m_curX == x && m_curY == y)
        {
            //没有变更区块
            return;
        }

        m_curX = x;
        m_curY = y;

        //实时处理区块显示
        foreach (var item in m_areas)
        {
            int deltaX = Mathf.Abs(item.Key.m_x - x);
            int deltaY = Mathf.Abs(item.Key.m_y - y);

            if (deltaX <= 1 && deltaY <= 1)
            {
                item.Value.ColliderEnable(true);
            }
            else
            {
                item.Value.ColliderEnable(false);
            }

            if (deltaX <= 2 && deltaY <= 2)
            {
                item.Value.Show(SceneSize.Small);
            }
            else if (deltaX <= 4 && deltaY <= 4)
            {
                item.Value.Show(SceneSize.Normal);
            }
            else if (deltaX <= 6 && deltaY <= 6)
            {
                item.Value.Show(SceneSize.Big);
            }
            else
            {
                item.Value.Show(SceneSize.None);
            }
        }
    }

    /// <summary>
    /// Scans only the 11 by 11 block of cells centred on the player's cell. For a player at x 130,
    /// z -10, which is cell (2, 0), the area at cell (4, 1) has offsets 2 and 1, so its colliders
    /// are disabled and it is shown at SceneSize.Small.
    /// </summary>
    void Update()
    {
        Vector3 v;

        if (Game.Game.s_mode == Game.GameWorkMode.Game)
        {
            v = Game.MainCharacterBase.instance.m_transform.position;
        }
        else
        {
            v = TestCharacter.instance.m_transform.position;
        }

        // 玩家所在点index
        int x = (int) (v.x / m_width);
        int y = (int) (v.z / m_height);

        if (m_curX == x && m_curY == y)
        {
            //没有变更区块
            return;
        }

        m_curX = x;
        m_curY = y;

        //指定距离，十个
        for (int i = -5; i <= 5; ++i)
        {
            m_cameraTag.m_x = x + i;

            for (int j = -5; j <= 5; ++j)
            {
                m_cameraTag.m_y = y + j;

                SceneArea area = null;

                if (m_areas.TryGetValue(m_cameraTag, out area))
                {
                    int deltaX = Mathf.Abs(i);
                    int deltaY = Mathf.Abs(j);

                    if (deltaX <= 1 && deltaY <= 1)
                    {
                        area.ColliderEnable(true);
                    }
                    else
                    {
                        area.ColliderEnable(false);
                    }

                    // Bands use the larger of the two offsets: up to 2 is Small, 3 Normal, 4 Big
                    // and 5 Huga.
                    if (deltaX <= 2 && deltaY <= 2)
                    {
                        area.Show(SceneSize.Small);
                    }
                    else if (deltaX <= 3 && deltaY <= 3)
                    {
                        area.Show(SceneSize.Normal);
                    }
                    else if (deltaX <= 4 && deltaY <= 4)
                    {
                        area.Show(SceneSize.Big);
                    }
                    else if (deltaX <= 5 && deltaY <= 5)
                    {
                        area.Show(SceneSize.Huga);
                    }
                    else
                    {
                        area.Show(SceneSize.None);
                    }
                }
            }
        }
    }
}

/// <summary>
/// Holds the SceneObjects of one cell and passes render and collider changes on to each of them.
/// </summary>
[System.Serializable]
public class SceneArea
{
    SceneSize m_curSize;

    [SerializeField]
    List<SceneObject> m_objectList = new List<SceneObject>();

    public void Add(SceneObject so)
    {
        m_objectList.Add(so);
    }

    public void Del(SceneObject so)
    {
        if (m_objectList.Contains(so))
        {
            m_objectList.Remove(so);
        }
    }

    /// <summary>
    /// Skips the pass when the requested size equals the last one applied, so repeated calls with
    /// the same level touch no objects.
    /// </summary>
    public void Show(SceneSize size)
    {
        if (m_curSize == size)
        {
            return;
        }

        m_curSize = size;

        for (int i = 0; i < m_objectList.Count; i++)
        {
            m_objectList[i].CheckShowRender(size);
        }
    }

    /// <summary>
    /// Runs over every object on each call; each SceneObject decides whether its collider is under
    /// control.
    /// </summary>
    public void ColliderEnable(bool b)
    {
        if (b)
        {
            for (int i = 0; i < m_objectList.Count; ++i)
            {
                m_objectList[i].Work();
            }
        }
        else
        {
            for (int i = 0; i < m_objectList.Count; ++i)
            {
                m_objectList[i].Wait();
            }
        }
    }
}
