/*
 * Rebuilds the compact buff strip. UpdateBuffList destroys the icons it created earlier, shows or
 * hides the five fixed items from manager state, and clones prefabItem once per buff in the given
 * list, destroying any clone its UpdateItem rejects. Unlike the detailed list, it does not resize
 * itself or refresh any countdown.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.Resources;

namespace UI
{
    public class UIBuffList : MonoBehaviour
    {
        public UIBuffListItem prefabItem;
        public UIBuffListItem pkItem;
        public UIBuffListItem expItem;
        public UIBuffListItem julingItem;
        public UIBuffListItem realmItem;
        public UIBuffListItem hurtItem;

        /// <summary>
        /// Holds only the cloned buff icons, not the fixed items.
        /// </summary>
        private List<UIBuffListItem> buffItemList 
            = new List<UIBuffListItem>();

        /// <summary>
        /// buffList must not be null, because the foreach below would throw on a null list.
        /// </summary>
        public void UpdateBuffList(List<BuffAttribute> buffList)
        {
            foreach (var item in buffItemList)
            {
                Destroy(item.gameObject);
            }
            buffItemList.Clear();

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
            if (julingItem != null)
            {
                JuLingPillTimeResponse juLingPillTimeResponse = BaseManager<MapInstanceData>.instance.GetJuLingPillTimeResponse();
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
            if (realmItem != null)
            {
                int realmId = BaseManager<PlayerManager>.instance.GetCurrentRealm();
                if (realmId > 0)
                {
                    realmItem.gameObject.SetActive(true);
                    // The realm id is passed on so the item can load that realm's sprite.
                    realmItem.UpdateItem(realmId);
                }
                else
                {
                    realmItem.gameObject.SetActive(false);
                }
            }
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

            foreach (var buffInfo in buffList)
            {
                int buffid = buffInfo.modelId;

                #region Create item
                GameObject itemObj = GameObject.Instantiate(prefabItem.gameObject);
                itemObj.transform.SetParent(this.transform);
                itemObj.transform.localScale = Vector3.one;
                itemObj.SetActive(true);

                UIBuffListItem item = itemObj.GetComponent<UIBuffListItem>();

                // Returns false only for a timed buff whose end has passed; such a clone is
                // destroyed at once.
                if (item.UpdateItem(buffInfo))
                {
                    buffItemList.Add(item);
                }
                else
                {
                    GameObject.Destroy(itemObj);
                }
                #endregion
            }
        }
    }
}
