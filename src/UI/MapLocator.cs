/*
 * Runs the big map panel. Awake finds the pin components; the class converts between world and map
 * positions, turns a click on the map image into an automatic run to that spot, and refreshes the
 * pins. LoadWithCurScene sets the offsets and scale from the current map's config, loads the map
 * sprite, fills the NPC, monster and portal pins, and shows or hides the flag and guild pins for
 * the battle type. Update then moves the local player, team and flag pins every frame, and the
 * other pins as well when updatePerFrame is set. Every pin update is handed WorldToMap, so all
 * pins share one mapping.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Game;
using UI;
using System;
using AI;
using ProtoMessage;
using UIFrameWork;
using Util.Resources;

namespace UI
{
    public class MapLocator : MonoBehaviour
    {
        /// <summary>
        /// Both offsets are added to world x and z before scaling; see WorldToMap.
        /// </summary>
        public float xOffset;
        public float yOffset;
        public float mapScale = 1f;

        private UnityEngine.UI.Image imageBigMap;
        private NpcPinList npcPinList;
        private MonsterPinList monsterPinList;
        private PortalPinList portalPinList;
        private MainPlayerPin mainPlayerPin;
        private TeamPlayerPinList teamPlayerPinList;
        private FlagPinList flagPinList;
        private GameObject guildObj;
        private bool hasATeam;
        /// <summary>
        /// When set, Update refetches NPCs, monsters and portals every frame instead of only at
        /// load.
        /// </summary>
        public bool updatePerFrame;

        private void Awake()
        {
            imageBigMap = transform.Find("BigMap").GetComponent<UnityEngine.UI.Image>();
            npcPinList = transform.Find("Pins/Npc").GetComponent<NpcPinList>();
            monsterPinList = transform.Find("Pins/Monster").GetComponent<MonsterPinList>();
            portalPinList = transform.Find("Pins/Portal").GetComponent<PortalPinList>();
            mainPlayerPin = transform.Find("Pins/MainPlayer").GetComponent<MainPlayerPin>();
            teamPlayerPinList = transform.Find("Pins/TeamPlayer").GetComponent<TeamPlayerPinList>();
            flagPinList = transform.Find("Pins/Flag").GetComponent<FlagPinList>();
            guildObj = transform.Find("Pins/Guild").gameObject;
            // Lets the map image receive the pointer clicks that OnMapClick handles.
            imageBigMap.raycastTarget = true;
            UIBase.AddEventTrigger(imageBigMap.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerClick, OnMapClick);
        }

        public void ChangeTargetType(int type)
        {
            // The three lists are shown one at a time; a value outside the three target types
            // leaves the visibility of every list unchanged.
            switch ((TargetType)type)
            {
                case TargetType.Npc:
                    npcPinList.gameObject.SetActive(true);
                    monsterPinList.gameObject.SetActive(false);
                    portalPinList.gameObject.SetActive(false);
                    break;
                case TargetType.Monster:
                    npcPinList.gameObject.SetActive(false);
                    monsterPinList.gameObject.SetActive(true);
                    portalPinList.gameObject.SetActive(false);
                    break;
                case TargetType.portal:
                    npcPinList.gameObject.SetActive(false);
                    monsterPinList.gameObject.SetActive(false);
                    portalPinList.gameObject.SetActive(true);
                    break;
            }
        }

        public void LoadWithCurScene()
        {
            MapDef def = MapDefManager.instance.GetDataByID(SceneManager.instance.CurScene.MapID);
            // The config string must hold exactly three comma-separated numbers: x offset, y
            // offset and scale. A part that fails float.TryParse sets its field to 0. With any
            // other count, the fields keep their previous values and only the map id is logged.
            var arr = def.m_minimap_size.Split(',');
            if (arr.Length == 3)
            {
                float.TryParse(arr[0], out xOffset);
                float.TryParse(arr[1], out yOffset);
                float.TryParse(arr[2], out mapScale);
            }
            else
            {
                Debug.Log(string.Format("检查MapDef配置, id = {0}", def.m_id));
            }

            // The sprite is looked up by the active Unity scene's name and assigned in the
            // callback, so the image may change after this method returns.
            ResourceManager.instance.LoadSpriteBySingleAsset(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, sprite =>
            {
                this.imageBigMap.sprite = sprite;
            }, true);
            List<NpcInfo> npcList = null;
            // On copy maps null is passed, so the NPC pin list receives no NPCs there.
            if (SceneManager.instance.CurSceneType != Map_Type.Copy_Map)
            {
                npcList = SceneManager.instance.CurScene.GetNpcs();
            }
            npcPinList.UpdateWithList(npcList, WorldToMap);

            List<MonsterInfo> monsterList = SceneManager.instance.CurScene.GetMonsters();
            monsterPinList.UpdateWithList(monsterList, WorldToMap);

            List<PortalInfo> portalList = SceneManager.instance.CurScene.GetPortals();
            portalPinList.UpdateWithList(portalList, WorldToMap);

            // The guild object starts hidden and is shown only in a guild challenge fight.
            guildObj.SetActive(false);
            if (SceneManager.instance.CurSceneType == Map_Type.Fight_Map)
            {
                if (BattleManager.instance.CurBattleType == BattleType.Flag)
                {
                    flagPinList.gameObject.SetActive(true);
                    flagPinList.SetStartPos();
                }
                else if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
                {
                    guildObj.SetActive(true);
                }
                else
                {
                    flagPinList.gameObject.SetActive(false);
                }
            }
            else
            {
                flagPinList.gameObject.SetActive(false);
            }
        }

        public void LoadWithOtherScene(string sceneName)
        {
        }

        private Vector2 WorldToMap(Vector3 position)
        {
            // Drops world y and maps x to map x and z to map y. Example: offsets 10 and -20 with
            // scale 0.5 turn world (30, 5, 60) into (40, 40) times 0.5, which is (20, 20).
            return new Vector2(position.x + xOffset, position.z + yOffset) * mapScale;
        }

        private Vector3 MapToWorld(Vector2 clickPoint)
        {
            // Inverse of WorldToMap with a guard against a zero scale. With the same example, map
            // point (20, 20) returns to world (30, 0, 60) before it is passed to
            // NavPathControl.GetSamplePosition with 1000.
            float invertScale = 1f / Mathf.Max(0.001f, mapScale);
            clickPoint *= invertScale;
            Vector3 pos = new Vector3(clickPoint.x - xOffset, 0, clickPoint.y - yOffset);
            return NavPathControl.GetSamplePosition(pos, 1000);
        }

        private void OnMapClick(UnityEngine.EventSystems.BaseEventData data)
        {
            UnityEngine.EventSystems.PointerEventData ped = data as UnityEngine.EventSystems.PointerEventData;
            if (ped != null)
            {
                Vector2 syncPoint;
                // The click is converted into the map image's local space through the UI camera,
                // and that local point is then treated as a map position.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.imageBigMap.rectTransform, ped.position,
                    UIManager.Instance.UICamera, out syncPoint);
                var position = MapToWorld(syncPoint);
                MainCharacterAIHelper.instance.MoveToTargetPos(position, 2f);
                MainCharacterAIHelper.instance.AutoMapRunning(position);
            }
        }

        private void Update()
        {
            // The player pin is updated first each frame and gets the scale it needs for dot
            // spacing.
            this.mainPlayerPin.UpdateMainPlayer(WorldToMap, mapScale);

            if (TeamInfoManager.instance.HasJoinedTeam())
            {
                var team = TeamInfoManager.instance.GetMainPanelTeamItems();
                this.teamPlayerPinList.UpdateWithList(team, WorldToMap);
                hasATeam = true;
            }
            else
            {
                // hasATeam lets one last update, with true as the extra argument, run in the first
                // frame without a team; later frames without a team skip the team pins.
                if (hasATeam)
                {
                    hasATeam = false;
                    var team = TeamInfoManager.instance.GetMainPanelTeamItems();
                    this.teamPlayerPinList.UpdateWithList(team, WorldToMap, true);
                }
            }

            if (SceneManager.instance.CurSceneType == Map_Type.Fight_Map && BattleManager.instance.CurBattleType == BattleType.Flag)
            {
                // Passing true moves the flag pins every frame, bypassing their own one-second
                // wait.
                flagPinList.UpdateWithList(WorldToMap, true);
            }

            if (updatePerFrame)
            {
                List<NpcInfo> npcList = SceneManager.instance.CurScene.GetNpcs();
                List<MonsterInfo> monsterList = SceneManager.instance.CurScene.GetMonsters();
                List<PortalInfo> portalList = SceneManager.instance.CurScene.GetPortals();

                npcPinList.UpdateWithList(npcList, WorldToMap);
                monsterPinList.UpdateWithList(monsterList, WorldToMap);
                portalPinList.UpdateWithList(portalList, WorldToMap);
            }
        }
    }


}
