/*
 * Provides minimap markers and a path line. MiniMapImagePos is a pooled marker: one of its Set
 * methods fixes its type, sprite and label. Each frame, Update either rotates the main character
 * marker to the character's heading or places an NPC, portal or boss marker at its offset from the
 * main character. Markers outside the minimap rect are hidden. PathLine draws a list of points
 * through a LineRenderer and feeds the path length into its material.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Util.SingleInstance;

namespace Game
{
    public class MiniMapImagePos : MonoBehaviour, Util.Pool.IPoolObjectBase
    {
        [SerializeField]
        protected Image m_image;

        [SerializeField]
        protected Text m_text;

        [SerializeField]
        protected Sprite m_npcImage;

        [SerializeField]
        protected Sprite m_portalimage;

        [SerializeField]
        protected Sprite m_bossImage;

        [SerializeField]
        protected Sprite m_mainCharacterImage;

        /// <summary>
        /// Set by SetImage from the image's RectTransform; Update moves and rotates this transform.
        /// </summary>
        public RectTransform m_transform;

        protected CharacterUnitBase m_character;

        protected PortalInfo m_portal;

        protected global::NpcInfo m_npc;

        /// <summary>
        /// Chosen by the Set method called last; Update switches on it to decide how the marker
        /// moves.
        /// </summary>
        protected MiniMapPosType m_type;

        void Awake()
        {
        }

        /// <summary>
        /// Swaps in a different Image, adopts its RectTransform and centres it, so later
        /// positioning applies to this image.
        /// </summary>
        public void SetImage(Image image)
        {
            m_image = image;
            m_image.enabled = true;
            m_transform = image.rectTransform;
            m_transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Boss markers show no label. Their position is read each frame from the character's
        /// transform in Update.
        /// </summary>
        public void SetMonster(CharacterUnitBase monster)
        {
            m_type = MiniMapPosType.Boss;
            m_character = monster;
            m_image.enabled = true;

            if (m_text != null)
            {
                m_text.enabled = false;
            }

            m_image.sprite = m_bossImage;
            m_image.SetNativeSize();
        }

        public void SetPortal(PortalInfo portal)
        {           
            m_type = MiniMapPosType.Portal;
            m_portal = portal;
            m_image.enabled = true;

            if (m_text != null)
            {
                m_text.enabled = true;
                // Places the label 30 units above the icon, then fills it with the name of the
                // portal's target map, looked up through the portal definition.
                m_text.transform.localPosition = new Vector3(0, 30, 0);
                PortalDef portalDef = SingleInstance<PortalDefManager>.instance.GetDataByID(portal.id);
                if (portalDef != null)
                {
                    MapDef def = SingleInstance<MapDefManager>.instance.GetDataByID(portalDef.m_targetMap);
                    m_text.text = def.m_name;
                }              
            }
            m_image.sprite = m_portalimage;
            m_image.SetNativeSize();
        }

        public void SetNpc(global::NpcInfo info)
        {
            m_type = MiniMapPosType.Npc;
            m_npc = info;

            if (m_text != null)
            {
                m_text.enabled = true;
            }
            var npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(info.id);
            // With no NPC definition the label is hidden and keeps whatever text it had.
            if (npcDef == null)
            {
                if (m_text != null)
                {
                    m_text.enabled = false;
                }
            }

            if (m_text != null && npcDef != null)
            {
                m_text.text = npcDef.m_name;
            }
            m_text.transform.localPosition = new Vector3(0, 20, 0);
            m_image.sprite = m_npcImage;
            m_image.SetNativeSize();
        }

        public void SetMainCharacter()
        {
            m_type = MiniMapPosType.MainCharacter;
            // Other markers are placed at their offset from the main character, so the main
            // character itself sits at the centre.
            m_transform.localPosition = Vector3.zero;

            if (m_text != null)
            {
                m_text.enabled = false;
            }

            m_image.sprite = m_mainCharacterImage;
            m_image.SetNativeSize();
        }

        public void PoolInitObject()
        {
            gameObject.SetActive(true);
        }

        public void PoolUnInitObject()
        {
            gameObject.SetActive(false);
        }

        Vector3 m_vector3 = Vector3.zero;
        void Update()
        {
            switch (m_type)
            {
                case MiniMapPosType.MainCharacter:
                    // Caches the last forward vector, so the rotation is recomputed only when the
                    // heading changes.
                    if (m_vector3 != MainCharacterBase.instance.m_transform.forward)
                    {
                        m_vector3 = MainCharacterBase.instance.m_transform.forward;
                        Vector3 v = MainCharacterBase.instance.m_transform.forward;
                        v.y = 0;
                        // Angle is unsigned (0 to 180), so the sign comes from x. Facing (1,0,0)
                        // gives 90, negated to −90: a clockwise UI rotation that points the marker
                        // right.
                        var degree = Vector3.Angle(Vector3.forward, v);
                        if (v.x > 0)
                        {
                            degree = -degree;
                        }
                        m_transform.eulerAngles = new Vector3(0, 0, degree);
                    }                    
                    break;
                case MiniMapPosType.Boss:
                case MiniMapPosType.Portal:
                    Vector3 offset;
                    if (m_type == MiniMapPosType.Portal)
                    {
                        offset = m_portal.position - MainCharacterBase.instance.m_transform.position;
                    }
                    else
                    {
                        // If the boss has no transform, the offset falls back to zero instead of
                        // reading it.
                        if (m_character.m_transform != null)
                        {
                            offset = m_character.m_transform.position - MainCharacterBase.instance.m_transform.position;
                        }
                        else
                        {
                            offset = Vector3.zero;
                        }
                        
                    }
                    // The scene result is scaled by the minimap texture size. The marker stays
                    // visible only within half the rect size on each axis; for example, with
                    // s_rectW 200 any |x| above 100 hides it.
                    var pos = SingleInstance<SceneManager>.instance.CurScene.GetScenePos(offset);
                    pos.x *= MiniMap.s_textureW;
                    pos.y *= MiniMap.s_textureH;
                    if (Mathf.Abs(pos.x) > MiniMap.s_rectW * 0.5f || Mathf.Abs(pos.y) > MiniMap.s_rectH * 0.5f)
                    {
                        // The enabled state is written only when it changes.
                        if (m_image.enabled)
                        {
                            m_image.enabled = false;
                        }
                    }
                    else
                    {
                        if (!m_image.enabled)
                        {
                            m_image.enabled = true;
                        }

                        m_transform.anchoredPosition = pos;
                    }
                    break;
                // In this case m_type is always Npc, so the offset comes from m_npc, which SetNpc
                // assigns.
                case MiniMapPosType.Npc:

                    Vector3 offset2;
                    if (m_type == MiniMapPosType.Portal)
                    {
                        offset2 = m_portal.position - MainCharacterBase.instance.m_transform.position;
                    }
                    else
                    {
                        offset2 = m_npc.position - MainCharacterBase.instance.m_transform.position;
                    }

                    var pos2 = SingleInstance<SceneManager>.instance.CurScene.GetScenePos(offset2);
                    pos2.x *= MiniMap.s_textureW;
                    pos2.y *= MiniMap.s_textureH;
                    if (Mathf.Abs(pos2.x) > MiniMap.s_rectW * 0.5f || Mathf.Abs(pos2.y) > MiniMap.s_rectH * 0.5f)
                    {
                        if (m_image.enabled)
                        {
                            m_image.enabled = false;
                        }
                    }
                    else
                    {
                        if (!m_image.enabled)
                        {
                            m_image.enabled = true;
                        }

                        m_transform.anchoredPosition = pos2;
                    }
                    break;
                // Team member markers are neither moved nor rotated here.
                case MiniMapPosType.TeamMember:
                    break;
            }
        }
    }
}


public class PathLine : MonoBehaviour
{
    [SerializeField]
    private LineRenderer m_lineRender;

    [SerializeField]
    private Material m_mater;

    BetterList<Vector3> m_posList = new BetterList<Vector3>();

    Vector2 m_ratio = Vector2.zero;

    /// <summary>
    /// Uses the serialized LineRenderer if set, otherwise one on this object, otherwise adds a new
    /// one.
    /// </summary>
    private void Awake()
    {
        if (m_lineRender == null)
        {
            m_lineRender = GetComponent<LineRenderer>();
            if (m_lineRender == null)
            {
                m_lineRender = gameObject.AddComponent<LineRenderer>();
            }
        }
        m_mater = m_lineRender.material;
    }

    public void SetRatio(Vector2 v)
    {
        m_ratio = v;
    }
    
    public void Show(List<Vector3> paths)
    {
        m_lineRender.enabled = true;
        m_lineRender.positionCount = paths.Count;
        m_lineRender.SetPositions(paths.ToArray());
        float length = 0;
        // Sums segment lengths. With fewer than two points the loop does not run, so per becomes
        // 0.
        for (int i = 0; i < paths.Count - 1; i++)
        {
            length += Vector3.Distance(paths[i], paths[i + 1]);
        }
        // The cast applies before the division, so this is integer division: a length of 100.7
        // becomes 100, and 100 / 31 gives 3.
        var per = (int)length / 31;
        m_mater.SetFloat("per", per);
    }

    public void Hide()
    {
        m_lineRender.enabled = false;
    }
}
