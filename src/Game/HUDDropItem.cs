/*
 * Name plate for a dropped item. It looks up the goods definition by id, colors the name by item
 * quality and, while the drop is locked, appends the owners' names. UnlockText later restores the
 * bare name cached from that lookup.
 */
using System.Text;
using UnityEngine;
using Util;
using Util.Pool;

namespace Game
{
    public class HUDDropItem: HUDBase
    {
        [SerializeField]
        private TextMesh m_name;

        private long _itemId;
        private string itemName;

        public void SetDropItemInfo(long itemId,bool unlock,ProtoMessage.DropOwnerList dropOwnerList)
        {
            _itemId = itemId;
            // The long id is cast to int for the definition lookup.
            var goodsDef = GoodsDefManager.Instance.GetDataByID((int)itemId);
            m_name.color = ItemBagPack.GetItemQualityColor(goodsDef.m_quality);
            itemName = goodsDef.m_name;
            StringBuilder sb = new StringBuilder();
            if (unlock)
            {
                m_name.text = goodsDef.m_name;
            }
            else
            {
                // Owners are joined by commas inside parentheses, in the quality-4 color. For
                // example, owners A and B turn "Sword" into "Sword(A,B)". With no owners, only the
                // name is shown.
                if (dropOwnerList != null && dropOwnerList.dropOwner.Count > 0)
                {
                    sb.Append($"<color=#{ItemBagPack.GetItemQualityColorStr(4)}>(");
                    for (int i = 0; i < dropOwnerList.dropOwner.Count; i++)
                    {
                        sb.Append(dropOwnerList.dropOwner[i].ownerName);
                        if (i < (dropOwnerList.dropOwner.Count - 1))
                        {
                            sb.Append(",");
                        }
                    }
                    sb.Append(")</color>");
                }
                m_name.text = goodsDef.m_name + sb.ToString();
            }
        }

        public void SetDropItemText(string text)
        {
            m_name.text = text;
        }

        public void UnlockText()
        {
            m_name.text = itemName;
        }

        private void Recycle()
        {
            // Returns this object to the resource pool under the "HUDDropItem" key.
            ResourcePoolManager.instance.Recycle("HUDDropItem", gameObject);
        }
    }
}
