/*
 * Lists the buffs of the nearest boss as a column of detail items under this object. OnEnable
 * subscribes to the buff-update event and builds the list once; each event either hides this panel
 * and its companion object when the boss has no buffs, or rebuilds the list. Update ticks every
 * item's counter each frame.
 */
using System.Collections.Generic;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UISelectBuffDetailList : MonoBehaviour
    {
        public UIBuffDetailListItem itemPrefab;
        public GameObject whenNoBuffClose;

        private List<UIBuffDetailListItem> uiItemList = new List<UIBuffDetailListItem>();

        private void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.SelectCharacterBuffUpdate, OnBuffUpdate);
            UpdateBuffList();
        }

        private void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.SelectCharacterBuffUpdate, OnBuffUpdate);
        }

        private void OnBuffUpdate()
        {
            var boss = BaseManager<CharacterManager>.instance.GetNearestBoss();
            
            // No boss, no buff table or an empty one closes both this panel and whenNoBuffClose;
            // the early return skips the rebuild.
            if(boss == null || boss.GetBuffs() == null || boss.GetBuffs().Count == 0)
            {
                whenNoBuffClose.SetActive(false);
                gameObject.SetActive(false);
                return;
            }

            UpdateBuffList();
        }


        public void UpdateBuffList()
        {
            var monster = BaseManager<CharacterManager>.instance.GetNearestBoss();
            // Without a boss or buff table the existing items stay in place.
            if(monster == null || monster.GetBuffs() == null)
            {
                return;
            }

            List<BuffAttribute> list = new List<BuffAttribute>(monster.GetBuffs().Values);

            // Every call throws away all items and builds them again from the current buff values.
            foreach(var o in uiItemList)
            {
                Destroy(o.gameObject);
            }
            uiItemList.Clear();

            foreach(var s in list)
            {
                GameObject go = Instantiate(itemPrefab.gameObject);
                var item = go.GetComponent<UIBuffDetailListItem>();
                go.SetActive(true);
                go.transform.SetParent(transform);
                go.transform.localScale = Vector3.one;

                // Items whose UpdateItem returns false are destroyed and never added, so they do
                // not count toward the height.
                if(item.UpdateItem(s))
                {
                    uiItemList.Add(item);
                }
                else
                {
                    Destroy(go);
                }
            }

            float height = 0;
            if(uiItemList.Count > 0)
            {
                // 15 units of padding plus 90 per item: 3 items give 285, no items give 0; the
                // width is kept.
                height = 15 + 90 * uiItemList.Count;
            }

            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, height);

            if(uiItemList.Count != 0)
            {
                // The last item hides its separator image so none trails the list.
                uiItemList[uiItemList.Count - 1].imageSeg.gameObject.SetActive(false);
            }
        }

        private void Update()
        {
            if(uiItemList!=null)
                foreach (var o in uiItemList)
                {
                    o.UpdateItemCounter();
                }
        }
    }
}
