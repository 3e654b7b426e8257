/*
 * Holds the shared item-link selection. ItemLink slots add themselves to itemList and move
 * CurrentSelectCount up to SeleckMaxCount, and UIItemLinkPanel resets both.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Game
{
    public class ItemLinkData:Util.BaseManager<ItemLinkData>
    {
        public enum Type
        {
            Chat,
            Friend,
            LaBa
        }
        public int CurrentSelectCount = 0;
        public int SeleckMaxCount = 3;
        public List<ItemLink> itemList = new List<ItemLink>();//选中装备类型
        public ItemLinkData()
        {
            
        }
        public override void Init()
        {

        }
        public override void Dispose()
        {

        }
        public override void Free()
        {

        }
    }
}
