/*
 * Keeps the two flag icons of a flag battle placed on the map. The local player's team side picks
 * which icon to move: side 1 moves flagA and any other side moves flagB. The same is done for one
 * other tracked player. UpdateFlagStatus, subscribed from Awake until OnDestroy, handles flag
 * messages: it records where a dropped flag fell, resets icons and marks flags returned in
 * BattleManager when the message's player id is 0, and remembers any other player id as
 * otherPlayer. UpdateWithList then polls the flag status of the local player and otherPlayer,
 * moving an icon to its carrier's map position or back to its start position.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using Game;
using UI;
using UnityEngine.SceneManagement;
using ProtoMessage;

namespace UI
{
    public class FlagPinList: MonoBehaviour
    {
        private GameObject flagA;
        private GameObject flagB;
        /// <summary>
        /// Seconds between refreshes in UpdateWithList; refreshDeltaTime accumulates frame time
        /// toward this value.
        /// </summary>
        private float refreshDuration = 1f;
        private float refreshDeltaTime;
        /// <summary>
        /// Both start positions begin as the icons' layout positions read in Awake and are the
        /// spots an icon snaps back to; UpdateFlagStatus can overwrite one with the spot where a
        /// flag was dropped.
        /// </summary>
        Vector2 flagAStartPos;
        Vector2 flagBStartPos;
        List<GameObject> objList = new List<GameObject>();
        /// <summary>
        /// Set only by UpdateFlagStatus from a message naming another player; it stays null until
        /// then, and UpdateWithList skips that player's part while it is null.
        /// </summary>
        Game.OtherPlayer otherPlayer;
        private void Awake()
        {
            flagA = transform.Find("FlagA").gameObject;
            flagB = transform.Find("FlagB").gameObject;
            flagAStartPos = flagA.GetComponent<RectTransform>().anchoredPosition;
            flagBStartPos = flagB.GetComponent<RectTransform>().anchoredPosition;
            // Subscribing here and unsubscribing in OnDestroy keeps the handler registered for
            // exactly as long as this component exists.
            GameEventManager.instance.AddEvent<FlagStatusResponse>(GameEventEnum.Update_FlagStatus,UpdateFlagStatus);
        }
        private void OnDestroy()
        {
            GameEventManager.instance.RemoveEvent<FlagStatusResponse>(GameEventEnum.Update_FlagStatus, UpdateFlagStatus);
        }
        /// <summary>
        /// Snaps the local team's icon to its start only when BattleManager says that flag is
        /// returned, so the icon of a flag still in play keeps its last drawn spot.
        /// </summary>
        public void SetStartPos()
        {
            if (MainCharacterBase.instance.mInfo.TeamSide == 1)
            {
                if (BattleManager.instance.isFlagAReturned)
                    flagA.GetComponent<RectTransform>().anchoredPosition = flagAStartPos;
            }
            else
            {
                if (BattleManager.instance.isFlagBReturned)
                    flagB.GetComponent<RectTransform>().anchoredPosition = flagBStartPos;
            }
        }
        /// <summary>
        /// Dispatches on the message's player id, checked in this order: the local player's id,
        /// then 0, then any other id.
        /// </summary>
        void UpdateFlagStatus(FlagStatusResponse msg)
        {
            if (msg.playerId == MainCharacterBase.instance.mInfo.ID)
            {
                // The status is read from MainCharacterBase, not from the message. On Drop, the
                // icon's current position, last set by UpdateWithList to the carrier's spot,
                // becomes the new start, so later resets leave the icon where the flag fell.
                if(MainCharacterBase.instance.flagStatus == Flag_Status.Drop)
                {
                    if (MainCharacterBase.instance.mInfo.TeamSide == 1)
                    {
                        flagAStartPos = flagA.GetComponent<RectTransform>().anchoredPosition;
                    }
                    else
                    {
                        flagBStartPos = flagB.GetComponent<RectTransform>().anchoredPosition;
                    }
                }
            }
            else if (msg.playerId == 0)
            {
                // Id 0 resets the local side's icon to its start and marks that flag returned;
                // when another player is tracked, that player's side gets the same reset, so one
                // message can reset both icons.
                if (MainCharacterBase.instance.mInfo.TeamSide == 1)
                {
                    flagA.GetComponent<RectTransform>().anchoredPosition = flagAStartPos;
                    BattleManager.instance.isFlagAReturned = true;
                }
                else
                {
                    flagB.GetComponent<RectTransform>().anchoredPosition = flagBStartPos;
                    BattleManager.instance.isFlagBReturned = true;
                }
                if (otherPlayer != null)
                {
                    if (otherPlayer.mInfoBase.TeamSide == 1)
                    {
                        flagA.GetComponent<RectTransform>().anchoredPosition = flagAStartPos;
                        BattleManager.instance.isFlagAReturned = true;
                    }
                    else
                    {
                        flagB.GetComponent<RectTransform>().anchoredPosition = flagBStartPos;
                        BattleManager.instance.isFlagBReturned = true;
                    }
                }
            }
            else
            {
                // Any other id replaces the single tracked player, so only the latest such message
                // is followed.
                otherPlayer = CharacterManager.instance.GetPlayer(msg.playerId);
            }
            
        }
        /// <summary>
        /// MapLocator calls this every frame with immediaty true, which skips the one-second wait;
        /// transfer maps a world position to an icon's anchored position.
        /// </summary>
        public void UpdateWithList(LocatorTransferDelegate transfer, bool immediaty = false)
        {
            if (flagA == null || flagB == null)
                return;
            // Example with immediaty false at 60 frames per second: about 0.0167 is added per
            // call, so the icons move roughly once every 60 calls. With immediaty true they move
            // on every call and the counter is reset each time.
            refreshDeltaTime += Time.deltaTime;
            if (refreshDeltaTime < refreshDuration && !immediaty)
                return;
            refreshDeltaTime = 0;
            // While the flag is picked, the icon follows the carrier and the flag is marked not
            // returned, which SetStartPos later reads.
            if (MainCharacterBase.instance.flagStatus == Flag_Status.Flag_Picked)
            {
                if (MainCharacterBase.instance.mInfo.TeamSide == 1)
                {
                    flagA.GetComponent<RectTransform>().anchoredPosition = transfer(MainCharacterBase.instance.transform.position);
                    BattleManager.instance.isFlagAReturned = false;
                }
                else
                {
                    flagB.GetComponent<RectTransform>().anchoredPosition = transfer(MainCharacterBase.instance.transform.position);
                    BattleManager.instance.isFlagBReturned = false;
                }
            }
            else if (MainCharacterBase.instance.flagStatus == Flag_Status.Suceess_Back || MainCharacterBase.instance.flagStatus == Flag_Status.Not_Grabbed || MainCharacterBase.instance.flagStatus == Flag_Status.Flag_Die)
            {
                // Back, not grabbed or carrier died: the icon snaps to its start position, and the
                // returned state is left as it is.
                if (MainCharacterBase.instance.mInfo.TeamSide == 1)
                {
                    flagA.GetComponent<RectTransform>().anchoredPosition = flagAStartPos;
                }
                else
                {
                    flagB.GetComponent<RectTransform>().anchoredPosition = flagBStartPos;
                }
            }
            // The other player is handled after the local one, so when both write the same icon in
            // one call, the other player's placement is the one that remains.
            if (otherPlayer != null)
            {
                if (otherPlayer.flagStatus == Flag_Status.Flag_Picked)
                {
                    if (otherPlayer.m_info.TeamSide == 1)
                    {
                        flagA.GetComponent<RectTransform>().anchoredPosition = transfer(otherPlayer.transform.position);
                        BattleManager.instance.isFlagAReturned = false;
                    }
                    else
                    {
                        flagB.GetComponent<RectTransform>().anchoredPosition = transfer(otherPlayer.transform.position);
                        BattleManager.instance.isFlagBReturned = false;
                    }
                }
                else if (otherPlayer.flagStatus == Flag_Status.Suceess_Back || otherPlayer.flagStatus == Flag_Status.Not_Grabbed || otherPlayer.flagStatus == Flag_Status.Flag_Die)
                {
                    if (otherPlayer.m_info.TeamSide == 1)
                    {
                        flagA.GetComponent<RectTransform>().anchoredPosition = flagAStartPos;
                    }
                    else
                    {
                        flagB.GetComponent<RectTransform>().anchoredPosition = flagBStartPos;
                    }
                }

            }
        }
    }

}
