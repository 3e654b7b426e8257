/*
 * A corner minimap that shows a window of the scene texture, scrolled to follow the player, with
 * markers and the player's integer x and z. Awake subscribes to scene-load and character events,
 * and OnDestroy removes them. When a scene loads, ChangeMap fetches the texture by the active
 * scene's name. Its callback computes UV constants, recycles markers, rebuilds the player, boss
 * and portal markers and sets isLoadMap. Only after that does Update start moving the UV window.
 */
using System.Collections.Generic;
using UnityEngine;
using Util.Resources;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Util.Pool;
using Game;
using Util;
using Util.SingleInstance;
using Util.DebugTools;

namespace Game
{
    public class MiniMap : MonoBehaviour
    {
        /// <summary>
        /// Sizes of the minimap image and of the latest loaded texture. They are static, so every
        /// instance sees the values from the most recent Awake and texture load.
        /// </summary>
        public static float s_rectW = 0;
        public static float s_rectH = 0;
        [SerializeField]
        RawImage m_map = null;

        [SerializeField]
        Text m_mapName = null;

        [SerializeField]
        Image m_mainImage = null;

        [SerializeField]
        Text m_xPos = null;

        [SerializeField]
        Text m_yPos = null;

        MapDef m_mapDef;
        List<MiniMapImagePos> m_imageList = new List<MiniMapImagePos>();
        Dictionary<long, MiniMapImagePos> m_characterDic = new Dictionary<long, MiniMapImagePos>();

        /// <summary>
        /// UV width and height of the visible window. ChangeMap sets them as the image size divided
        /// by the texture size.
        /// </summary>
        float m_uvW = 0;
        float m_uvH = 0;
        public static float s_textureW = 0;
        public static float s_textureH = 0;
        Rect rect = new Rect();
        Vector3 m_curPos = Vector3.zero;
        float m_startX = 0;
        float m_mapPer;

        /// <summary>
        /// Stays false until a texture loads, so Update never scrolls with unset UV constants.
        /// </summary>
        bool isLoadMap = false;

        GameObjectPool<MiniMapImagePos> m_pool = null;
        void Awake()
        {
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.SceneLoadOver, OnSceneChange);
            SingleInstance<GameEventManager>.instance.AddEvent<CharacterUnitBase>(GameEventEnum.MiniMap_AddCharacter, AddCharacter);
            SingleInstance<GameEventManager>.instance.AddEvent<CharacterUnitBase>(GameEventEnum.MiniMap_RemoveCharacter, RemoveCharacter);

            s_rectW = m_map.rectTransform.sizeDelta.x;
            s_rectH = m_map.rectTransform.sizeDelta.y;

            m_pool = Util.SingleInstance.MonoSingleInstanceDontDestroy<Util.Pool.GameObjectPoolManager>.GetInstance().GetGameObject<MiniMapImagePos>();
            // Runs once right away, so a scene already loaded before Awake still gets its map.
            OnSceneChange();
        }

        private void OnDestroy()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.SceneLoadOver, OnSceneChange);
            SingleInstance<GameEventManager>.instance.RemoveEvent<CharacterUnitBase>(GameEventEnum.MiniMap_AddCharacter, AddCharacter);
            SingleInstance<GameEventManager>.instance.RemoveEvent<CharacterUnitBase>(GameEventEnum.MiniMap_RemoveCharacter, RemoveCharacter);
        }

        /// <summary>
        /// Returns without changes when there is no current scene or map definition.
        /// </summary>
        void OnSceneChange()
        {
            if(SingleInstance<SceneManager>.Instance.CurScene == null)
            {
                return;
            }
            MapDef mapDef = SingleInstance<SceneManager>.instance.CurScene.m_mapDef;
            if (mapDef == null)
            {
                return;
            }

            ChangeMap(mapDef);
        }

        // Update is called once per frame
        void Update()
        {
            if (m_mapDef == null || MainCharacterBase.instance == null)
            {
                return;
            }
            // Recomputes only when the player has moved and a texture has loaded.
            if (m_curPos != MainCharacterBase.instance.m_transform.position && isLoadMap)
            {
                m_curPos = MainCharacterBase.instance.m_transform.position;

                m_xPos.text = ((int)m_curPos.x).ToString();
                m_yPos.text = ((int)m_curPos.z).ToString();


                float xFraction = m_curPos.x / SceneManager.s_sceneW;

                float zFraction = (m_curPos.z) / SceneManager.s_sceneH;

                // Centres the window on the player. Horizontally, the scene covers a 720-pixel
                // band in the middle of the texture. With a 1280-wide texture, m_startX is 0.21875
                // and m_mapPer is 0.5625, so xFraction 0.5 lands at u = 0.5. Vertically, zFraction
                // is used unscaled, so the scene height spans the whole texture.
                rect.xMin = m_startX + (xFraction * m_mapPer) - (m_uvW * 0.5f);
                rect.yMin = (zFraction) - (m_uvH * 0.5f);
                rect.xMax = rect.xMin + m_uvW;
                rect.yMax = rect.yMin + m_uvH;

                m_map.uvRect = rect;

            }
        }

        void ChangeMap(MapDef map)
        {
            m_mapDef = map;

            m_mapName.text = map.m_name;

            string sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            SingleInstance<ResourceManager>.instance.LoadAsset<Texture2D>(sceneName, "png" ,(Texture2D texture) =>
            {
                // A missing texture logs a warning and returns, keeping the previous markers,
                // constants and isLoadMap.
                if(texture == null)
                {
                    DebugHelper.LogWarning("没有找到地图图片资源:" + sceneName, DebugTypeEnum.Base);
                    return;
                }
                s_textureW = texture.width;
                s_textureH = texture.height;
                m_map.texture = texture;

                m_startX = (texture.width - 720) * 0.5f / texture.width;

                m_mapPer = 720 / s_textureW;

                // Sets the window width in UV. A 200-wide image on a 1280 texture gives 0.15625.
                m_uvW = m_map.rectTransform.sizeDelta.x /  s_textureW;
                m_uvH = m_map.rectTransform.sizeDelta.y / s_textureH;

                GameObjectPool<MiniMapImagePos> pos = m_pool;
                foreach (var item in m_imageList)
                {
                    pos.Recycle(item);
                }
                foreach (var item in m_characterDic)
                {
                    pos.Recycle(item.Value);
                }
                m_imageList.Clear();
                m_characterDic.Clear();
                // Hides the template image that new markers are cloned from.
                m_mainImage.enabled = false;
                MiniMapImagePos main = CreateImagePos();
                main.SetMainCharacter();
                m_imageList.Add(main);
                foreach (var item in BaseManager<CharacterManager>.instance.GetBossList())
                {
                    var v = CreateImagePos();
                    v.SetMonster(item);
                    m_characterDic.Add(item.m_info.id, v);
                }


                foreach (var item in SingleInstance<MapCollector>.instance.m_portalList)
                {
                    var v = CreateImagePos();
                    v.SetPortal(item.m_info);
                    m_imageList.Add(v);
                }
                isLoadMap = true;
            },true);

        }

        void AddCharacter(CharacterUnitBase character)
        {
            var pos = CreateImagePos();
            // Only monsters get SetMonster. Other character types still register a marker under
            // their id, left in whatever state the spawned or cloned marker had.
            if (character.GetCharacterType() == CharacterType.Monster)
            {
                pos.SetMonster(character);
            }
            m_characterDic.Add(character.mInfoBase.ID, pos);
        }

        void RemoveCharacter(CharacterUnitBase character)
        {
            if(m_characterDic.TryGetValue(character.mInfoBase.ID, out var image))
            {
                m_pool.Recycle(image);
                m_characterDic.Remove(character.mInfoBase.ID);
            }
        }

        /// <summary>
        /// Spawns from the pool or clones m_mainImage, reusing the clone's MiniMapImagePos or
        /// adding one, and passes it the cloned Image.
        /// </summary>
        MiniMapImagePos CreateImagePos()
        {
            var pool = Util.SingleInstance.MonoSingleInstanceDontDestroy<Util.Pool.GameObjectPoolManager>.GetInstance().GetGameObject<MiniMapImagePos>();
            var curPos = pool.Spawn();
            if (curPos == null)
            {
                Image clone = Instantiate(m_mainImage);
                curPos = clone.gameObject.GetComponent<MiniMapImagePos>();
                if(curPos == null)
                {
                    curPos = clone.gameObject.AddComponent<MiniMapImagePos>();
                }

                curPos.SetImage(clone);
            }
            Helper.AddChild(m_mainImage.gameObject.transform.parent, curPos.gameObject.transform);
            curPos.m_transform.localScale = Vector3.one;
            curPos.m_transform.localPosition = Vector3.zero;
            return curPos;
        }

        public void OnClick()
        {
            // Opens the full map panel by its UI name.
            UIFrameWork.UIManager.Instance.ShowUI("ui_map_panel");
        }

        public void OnSmallButton()
        {
        }
    }
}
