/*
 * Shows the main character's detailed buff list: five fixed rows (PK value, server experience
 * bonus, juling pill, open privilege, realm) are shown or hidden from manager state, and one row
 * per character buff is cloned from itemPrefab. OnEnable subscribes to six events and then
 * refreshes every row at once, and OnDisable removes the same six handlers. UpdateBuffList
 * rebuilds the cloned rows and sets the panel height to fit every visible row. Update then
 * refreshes the countdown text each frame.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIBuffDetailList : MonoBehaviour
    {
        public UIBuffDetailListItem itemPrefab;
        public UIBuffDetailListItem pkItem;
        public UIBuffDetailListItem expItem;
        public UIBuffDetailListItem julingItem;
        public UIBuffDetailListItem realmItem;
        public UIBuffDetailListItem hurtItem;
        public GameObject whenNoBuffClose;

        /// <summary>
        /// Holds only the cloned rows that UpdateItem accepted; the fixed rows are never in it. It
        /// is destroyed and cleared at each rebuild.
        /// </summary>
        private List<UIBuffDetailListItem> uiItemList
            = new List<UIBuffDetailListItem>();


        private void OnEnable()
        {
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterBuffUpdate, OnBuffUpdate);
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterPKValueChanged, UpdatePKItem);
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterExpBuffUpdate, UpdateExpBuff);
            GameEventManager.instance.AddEvent<JuLingPillTimeResponse>(GameEventEnum.Update_JuLingPillTime, UpdateJuling);
            GameEventManager.instance.AddEvent(GameEventEnum.OpenPrivilegeTime, UpdateOpenPrivilegeTime);
            GameEventManager.instance.AddEvent<int>(GameEventEnum.Boundary_BreakThrough, UpdateRealmBuff);
            // Events fire only on change, so these direct calls are what bring every row up to
            // date when the panel opens.
            UpdatePKItem();
            UpdateExpBuff();
            UpdateJuling(BaseManager<MapInstanceData>.instance.GetJuLingPillTimeResponse());
            UpdateOpenPrivilegeTime();
            UpdateRealmBuff(BaseManager<PlayerManager>.instance.GetCurrentRealm());
            UpdateBuffList();
        }

        private void OnDisable()
        {
            GameEventManager.instance.RemoveEvent(GameEventEnum.MainCharacterBuffUpdate, OnBuffUpdate);
            GameEventManager.instance.RemoveEvent(GameEventEnum.MainCharacterPKValueChanged, UpdatePKItem);
            GameEventManager.instance.RemoveEvent(GameEventEnum.MainCharacterExpBuffUpdate, UpdateExpBuff);
            GameEventManager.instance.RemoveEvent<JuLingPillTimeResponse>(GameEventEnum.Update_JuLingPillTime, UpdateJuling);
            GameEventManager.instance.RemoveEvent<int>(GameEventEnum.Boundary_BreakThrough, UpdateRealmBuff);
            GameEventManager.instance.RemoveEvent(GameEventEnum.OpenPrivilegeTime, UpdateOpenPrivilegeTime);
        }

        /// <summary>
        /// When the buff dictionary is null or empty, hides whenNoBuffClose and this panel instead
        /// of rebuilding. Disabling this object also runs OnDisable, which unsubscribes the
        /// handlers.
        /// </summary>
        void OnBuffUpdate()
        {
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Buffs == null || MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Buffs.Count == 0)
            {
                whenNoBuffClose.SetActive(false);
                gameObject.SetActive(false);
                return;
            }

            UpdateBuffList();
        }

        /// <summary>
        /// The PK row is shown only while pkValue is positive; a missing pkItem reference is
        /// skipped.
        /// </summary>
        void UpdatePKItem()
        {
            if (pkItem != null)
            {
                if (BaseManager<PKInfoManager>.instance.pkValue > 0)
                {
                    pkItem.gameObject.SetActive(true);
                    pkItem.UpdateItem();
                }
                else
                {
                    pkItem.gameObject.SetActive(false);
                }
            }
        }

        void UpdateExpBuff()
        {
            if (expItem != null)
            {
                if (BaseManager<PlayerManager>.Instance.IsServerExpAdd())
                {
                    expItem.gameObject.SetActive(true);
                    expItem.UpdateItem();
                }
                else
                {
                    expItem.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// A null response or one with endTime of zero or less hides the juling row.
        /// </summary>
        void UpdateJuling(JuLingPillTimeResponse juLingPillTimeResponse)
        {
            if (julingItem != null)
            {
                if (juLingPillTimeResponse != null && juLingPillTimeResponse.endTime > 0)
                {
                    julingItem.gameObject.SetActive(true);
                    julingItem.UpdateItem(juLingPillTimeResponse);
                }
                else
                {
                    julingItem.gameObject.SetActive(false);
                }
            }
        }

        void UpdateOpenPrivilegeTime()
        {
            if (hurtItem != null)
            {
                OpenPrivilegeTimeResponse response = BaseManager<PlayerManager>.instance.GetOpenPrivilegeTime();
                if (response != null && response.endTime > 0)
                {
                    hurtItem.gameObject.SetActive(true);
                    hurtItem.UpdateItem(response);
                }
                else
                {
                    hurtItem.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// id is a realm id, taken from the Boundary_BreakThrough event or from GetCurrentRealm;
        /// any positive id shows the realm row.
        /// </summary>
        void UpdateRealmBuff(int id)
        {
            if (realmItem != null)
            {
                if (id > 0)
                {
                    realmItem.gameObject.SetActive(true);
                    realmItem.UpdateItem();
                }
                else
                {
                    realmItem.gameObject.SetActive(false);
                }
            }
        }

        public void UpdateBuffList()
        {
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Buffs == null)
            {
                return;
            }
            // Copies the dictionary values into a list before the rows are rebuilt.
            List<BuffAttribute> buffList = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Buffs.Values.ToList<BuffAttribute>();

            // Old rows are destroyed first so repeated rebuilds do not stack duplicates.
            foreach (var item in uiItemList)
            {
                Destroy(item.gameObject);
            }
            uiItemList.Clear();

            foreach (var buffInfo in buffList)
            {
                #region Create item

                var itemObj = GameObject.Instantiate(itemPrefab.gameObject);
                var item = itemObj.GetComponent<UIBuffDetailListItem>();

                itemObj.SetActive(true);
                itemObj.transform.SetParent(transform);
                itemObj.transform.localScale = Vector3.one;

                // UpdateItem returns false for a null buff, an unknown definition or an expired
                // timed buff; such clones are destroyed instead of kept.
                if (item.UpdateItem(buffInfo))
                {
                    uiItemList.Add(item);
                }
                else
                {
                    Destroy(itemObj);
                }
                #endregion
            }

            // Counts the fixed rows with the same tests used to show them, plus the accepted
            // cloned rows. For example, a positive PK value, a realm above 0 and three accepted
            // buffs give 5 rows, so the height is 15 + 90 * 5 = 465. With no rows the height stays
            // 0.
            float itemHeight = 0f;
            int extBuffCount = BaseManager<PKInfoManager>.instance.pkValue > 0 ? 1 : 0;
            if (BaseManager<PlayerManager>.Instance.IsServerExpAdd())
            {
                extBuffCount++;
            }
            JuLingPillTimeResponse juLingPillTimeResponse = BaseManager<MapInstanceData>.instance.GetJuLingPillTimeResponse();
            if (juLingPillTimeResponse != null && juLingPillTimeResponse.endTime > 0)
            {
                extBuffCount++;
            }
            OpenPrivilegeTimeResponse openPrivilegeTimeResponse = BaseManager<PlayerManager>.instance.GetOpenPrivilegeTime();
            if (openPrivilegeTimeResponse != null && openPrivilegeTimeResponse.endTime > 0)
            {
                extBuffCount++;
            }
            if (BaseManager<PlayerManager>.instance.GetCurrentRealm() > 0)
            {
                extBuffCount++;
            }
            extBuffCount = extBuffCount + uiItemList.Count;
            if (extBuffCount > 0)
            {
                itemHeight = 15f + 90f * extBuffCount;
            }
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, itemHeight);
            // Every accepted row turns its separator on in UpdateItem, so only the last cloned row
            // has it turned back off here.
            if (uiItemList.Count != 0)
                uiItemList[uiItemList.Count-1].imageSeg.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs every frame. It ticks the cloned rows and the PK, juling and open privilege rows
        /// while they are active; the experience and realm rows are not ticked.
        /// </summary>
        void Update()
        {
            if (uiItemList != null)
            {
                foreach (var item in uiItemList)
                {
                    item.UpdateItemCounter();
                }
            }
            if (pkItem.gameObject.activeSelf)
            {
                pkItem.UpdateItemCounter();
            }
            if (julingItem.gameObject.activeSelf)
            {
                julingItem.UpdateItemCounter();
            }
            if (hurtItem.gameObject.activeSelf)
            {
                hurtItem.UpdateItemCounter();
            }
        }
    }
}
