/*
 * Shows a popup for items newly added to the bag, one at a time from a queue, and offers to equip,
 * use or add each to pets. Each call to Show merges the incoming items into the pending queue,
 * then draws the head item. An equipment item is skipped at once if the piece already worn in its
 * slot scores higher. Closing, using or removing the shown item dequeues it and either shows the
 * next one or hides the popup and opens the inherit tips for the last item shown. While enabled,
 * the entry listens for bag removals so that removed items leave the queue.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Util;
using Util.SingleInstance;
using System.Collections.Generic;
using System.Linq;
using Util.Network;
using Util.Resources;
using UIFrameWork;
using Game;
using ProtoMessage;
using UI;

public class NewEquipEntry : MonoBehaviour
{
    /// <summary>
    /// Pending items; the head is the one on screen. It is null when nothing is pending, so the
    /// next assignment to Data takes the new queue as it is.
    /// </summary>
    private Queue<Item> _data;
    private Queue<Item> Data
    {
        get
        {
            return _data;
        }
        // Merges rather than replaces. Each incoming item takes the place of the first queued item
        // with the same subtype and lower fight score, or else is appended. It drains the queue
        // passed in. Example: queue [A sub 1 fight 100]; incoming B sub 1 fight 150 gives [B];
        // incoming C sub 1 fight 80 then gives [B, C].
        set
        {
            if (_data == null)
            {
                _data = value;
            }
            else
            {
                List<Item> olds = _data.ToList();
                List<Item> newData = new List<Item>();
                var size = value.Count;
                for (var i = 0; i < size; i++)
                {
                    var item = value.Dequeue();
                    bool isChanged = false;
                    for (var j = 0; j < olds.Count; j++)
                    {
                        Item old = olds[j];
                        int fightItem = ItemBagPack.CalculateFightByItem(item);
                        int fightOld = ItemBagPack.CalculateFightByItem(old);
                        // Equal scores do not replace. A slot already replaced earlier in this
                        // loop is compared by its new item, so later incoming items must beat that
                        // one.
                        if (item.m_defInfo.m_subType == old.m_defInfo.m_subType && fightItem > fightOld)
                        {
                            olds[j] = item;
                            isChanged = true;
                            break;
                        }
                    }
                    if (!isChanged)
                    {
                        newData.Add(item);
                    }
                }
                Queue<Item> _tmep = new Queue<Item>();
                // Replacements keep their queue positions and unmatched items go to the back, so
                // the item on screen stays first unless it was replaced.
                olds = olds.Concat(newData).ToList();
                foreach (var newItem in olds)
                {
                    _tmep.Enqueue(newItem);
                }
                _data = _tmep;
            }
        }
    }
    private GameObject close;
    private Image frame;
    private Image icon;
    private Text name;
    private GameObject equip;
    private Item item;
    private Text power;
 
    /// <summary>
    /// Child widgets are found by name anywhere under this transform, so the prefab must contain
    /// Close, Frame, Icon, Name, Power and Equip.
    /// </summary>
    void Awake()
    {
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        frame = UITools.RecursionSearch(transform, "Frame").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        power = UITools.RecursionSearch(transform, "Power").GetComponent<Text>();
        equip = UITools.RecursionSearch(transform, "Equip").gameObject;
     
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<BackPackRemoveResponse>(GameEventEnum.BackPack_Remove, OnItemRemove);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<BackPackRemoveResponse>(GameEventEnum.BackPack_Remove, OnItemRemove);
    }


    /// <summary>
    /// If the shown item left the bag, this moves on to the next one. Otherwise it searches from
    /// the back and drops only the first matching queued item, then redraws the head without
    /// merging.
    /// </summary>
    void OnItemRemove(BackPackRemoveResponse response)
    {
        if (response.GoodIDList.Contains(item.ID))
        {
            OnClickClose(null);
        }
        else
        {
       
            List<Item> olds = _data.ToList();
            for (int i = olds.Count-1; i >=0 ; i--)
            {
                Item reOld = olds[i];
                if (response.GoodIDList.Contains(reOld.ID))
                {
                    olds.RemoveAt(i);
                    break;//只有一格背包 移除了一个物品，就不会再有其他物品再有要移除的物品
                }
             
            }
            
           
           
            Queue<Item> _tmep = new Queue<Item>();
            foreach (var newItem in olds)
            {
                _tmep.Enqueue(newItem);
            }
            _data = _tmep;
            Show(Data,false);
        }
    }


    void OnEquipChange(EquipmentChangeResponse obj)
    {
        if (obj.EquipID == item.ID)
        {
            OnClickClose(null);
        }
    }

    /// <summary>
    /// Handlers are bound once here; the frame's click handler is rebound on every Show because it
    /// depends on the item type.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(equip).OnClick = OnClickEquip;
    }
    /// <summary>
    /// 装备穿戴
    /// </summary>
    void OnClickEquip(GameObject obj)
    {
        // The equip branch does not close the entry itself, unlike the other two branches.
        if (item.m_defInfo.m_type == (int)Item_MainType.Equip)
        {
            BaseManager<EquipSlotManager>.instance.Equip(item.ID, 1);
        }
        else if(item.m_defInfo.m_type == (int)Item_MainType.PET)
        {
            // A pet item is used only while the owned pet count is below the maximum; otherwise a
            // tip is shown. The entry closes either way.
            int size = BaseManager<PetManager>.Instance.GetGidMaxNum();
            List<PetInfo> pets = BaseManager<PetManager>.instance.GetPetList();
            if (size > pets.Count)
            {
                BackPackUseRequest request = new BackPackUseRequest();
                request.itemModelId = item.ID;
                request.amount = 1;
                SingleInstance<TCPConnection>.Instance.Send(206008, request);
            }
            else
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010249));
            }
            OnClickClose(null);
  
           
        }
        else
        {        
            BackPackUseRequest request = new BackPackUseRequest();
            request.itemModelId = item.ID;
            request.amount = 1;
            SingleInstance<TCPConnection>.Instance.Send(206008, request);
            OnClickClose(null);
        }
    }
    /// <summary>
    /// Dequeues the head. When the queue empties, _data is cleared so the next Show starts a fresh
    /// queue, and the inherit tips receive the item that was just dismissed.
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        Data.Dequeue();
        if (Data.Count > 0)
        {
            Show(Data,false);
        }
        else
        {
            _data = null;
            gameObject.SetActive(false);
            UIEquipInheritTipsPanel.ShowEquipInheritTips(item);
        }
    }
    /// <summary>
    /// Pass isConcat false to redraw the current queue without merging, as the close and removal
    /// paths do.
    /// </summary>
    public void Show(Queue<Item> data, bool isConcat = true)
    {
        if (isConcat)
        { 
            Data = data;
        }
        item = Data.Peek();
        // Both sprites load through callbacks, so the frame and icon are activated only once their
        // sprite has arrived.
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), (ss) =>
        {
            frame.gameObject.SetActive(true);
            frame.sprite = ss;
        }, true);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset((item.m_defInfo.m_icon), (ss) =>
        {
            icon.gameObject.SetActive(true);
            icon.sprite = ss;
        }, true);
        name.color = ItemBagPack.GetItemQualityColor(item.m_defInfo.m_quality);
        //装备
        if (item.m_defInfo.m_type == (int)Item_MainType.Equip)
        {
            Item wearItem = BaseManager<EquipSlotManager>.instance.GetEquip(item.m_defInfo.m_subType);
            // An empty slot counts as fight 0, so any new equipment is shown with its full score
            // as the gain.
            int wearFight = wearItem == null ? 0 : ItemBagPack.CalculateFightByItem(wearItem);
            int newFight = ItemBagPack.CalculateFightByItem(item);
            // Only a strictly higher worn score skips the item. OnClickClose may call Show again,
            // so a run of weaker items is skipped one after another.
            if (wearFight > newFight)
            {
                OnClickClose(close);
                return;
            }
            name.text = EquipRefineUtils.Instance.GetEquipRefineName(item.refineLevel) + item.m_defInfo.m_name;
            // The gain is newFight minus wearFight, so worn 300 and new 450 display "+150".
            power.text = Helper.GetLanguage(10010500) + ":+" + (newFight - wearFight);
            if (wearItem == null)
            {
                transform.transform.Find("Equip/Text").GetComponent<Text>().text = Helper.GetLanguage(10020306);
            }
            else
            {
                transform.transform.Find("Equip/Text").GetComponent<Text>().text = Helper.GetLanguage(50010016);
            }
            UIEventListener.Get(frame.gameObject).OnClick = g => 
            {
            UIManager.Instance.ShowUI("ui_equip_tips2_panel", 0, item);
            };
        }
        else if (item.m_defInfo.m_type == (int)Item_MainType.PET)//宠物
        {
            // Pet and other items take their name from their own definition tables by configID
            // rather than from m_defInfo.
            var def = SingleInstance<PetDefManager>.instance.GetDataByID(item.configID);
            name.text = def.m_name;
            power.text = Helper.GetLanguage(50010250) + ": " +
                         BaseManager<PetManager>.instance.GetQualityText(def.m_quality);
            transform.transform.Find("Equip/Text").GetComponent<Text>().text = Helper.GetLanguage(10020205);
            UIEventListener.Get(frame.gameObject).OnClick = g =>
            {
                UIManager.Instance.ShowUI("ui_item_simple_tips_panel", item.m_defInfo);
            };
        }
        else
        {
            var def = SingleInstance<GoodsDefManager>.instance.GetDataByID(item.configID);
            name.text = def.m_name;
            transform.transform.Find("Equip/Text").GetComponent<Text>().text = Helper.GetLanguage(10020205);
            UIEventListener.Get(frame.gameObject).OnClick = g =>
            {
                UIItemSimpleTips.Show(item.configID);
            };
        }
    }
}
