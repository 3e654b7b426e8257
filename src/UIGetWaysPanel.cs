/*
 * Lists the ways an item can be obtained. OnShow parses the item id from the first argument and
 * shows the item's tips. GetData then turns the item's get-ways string into WayData entries, and
 * Show lays them out as rows in the scroll view. Each row is registered in dic_ways under its way
 * definition id, which OnClickWay reads back from the clicked button's parent name to run that
 * way's open action. The panel hides itself when there is nothing to show and after any way is
 * clicked.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;

public class UIGetWaysPanel : UIBase
{
    public class WayData
    {
        public int itemID;
        public bool isShowTag;
        public GetwaysDef def;
    }

    private GameObject close;
    private ScrollRect scroll;
    private UIItemSimpleTips tips;
    /// <summary>
    /// The keys are the row names set in SetWay, and Show clears the dictionary before rebuilding.
    /// A duplicate way id in one list makes Add throw.
    /// </summary>
    private Dictionary<string, WayData> dic_ways = new Dictionary<string, WayData>();

    public override void OnLoaded()
    {
        tips = GetComponentInChildren<UIItemSimpleTips>();

        base.OnLoaded();

        close = UITools.RecursionSearch(transform, "Close").gameObject;
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        UIEventListener.Get(close).OnClick = (go) =>
        {
            HideSelf();
        };
        tips.OnLoaded();
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);

        int itemID;
        // Any first argument whose text parses as an int is accepted; anything else closes the
        // panel.
        if (int.TryParse(_args[0].ToString(), out itemID))
        {
            GoodsDef def = GoodsDefManager.Instance.GetDataByID(itemID);

            // The tips are set even for an unknown id, just before the panel hides.
            tips.View(def);
            if (def != null)
            {
                List<WayData> datas = GetData(def);
                Show(datas);
            }
            else
            {
                Debug.Log(string.Format("itemID:{0} not existence!!!", itemID));
                HideSelf();
            }
        }
        else
        {
            Debug.Log(string.Format("function 'ShowUI' parmeters '_args' itemID:{0} parse error!!!", _args[0]));
            HideSelf();
        }
    }

    private void Show(List<WayData> datas)
    {
        if (datas == null || datas.Count == 0)
        {
            HideSelf();
            return;
        }

        dic_ways.Clear();

        int index = 0;
        foreach (WayData data in datas)
        {
            // Rows are reused by index, children beyond the number of ways are hidden, and the
            // scroll area is sized to the ways shown.
            Transform way = UITools.InstantiateChild(index, scroll.content, true);
            SetWay(way, data);
            index++;
        }

        for (int i = index; i < scroll.content.childCount; i++)
        {
            GameObject go = scroll.content.GetChild(i).gameObject;
            go.SetActive(false);
        }
        UITools.SetScrollViewArea(scroll, index);
    }

    void SetWay(Transform way, WayData data)
    {
        way.name = data.def.m_id.ToString();
        way.gameObject.SetActive(true);
        Image icon = way.Find("Icon").GetComponent<Image>();
        Text name = way.Find("Name").GetComponent<Text>();
        GameObject tag = way.Find("Tag").gameObject;
        GameObject button = way.Find("Button").gameObject;

        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(data.def.m_iconName, (s) =>
        {
            icon.sprite = s;
        });
        name.text = data.def.m_name;
        tag.SetActive(data.isShowTag);

        // The row name doubles as the lookup key, so OnClickWay finds the data from the button's
        // parent.
        dic_ways.Add(way.name, data);

        UIEventListener.Get(button).OnClick = OnClickWay;
    }

    void OnClickWay(GameObject obj)
    {
        WayData data = dic_ways[obj.transform.parent.name];
        if (string.IsNullOrEmpty(data.def.m_openArgs))
        {
            Debug.Log(string.Format("field 'openArgs' is empty in 'getways.xlsx'"));
            return;
        }

        // m_openArgs has the form type=args, and each "dynamic" argument becomes the item id. For
        // example, "0=ui_shop,2,dynamic" for item 1001 opens ui_shop with ["2", "1001"].
        string[] types = data.def.m_openArgs.Split('=');
        int openType = int.Parse(types[0]);

        string[] args = types.Length > 1 ? types[1].Split(',') : null;

        switch (openType)
        {
            case 0://打开界面
                if (args != null)
                {
                    // With no extra fields the panel opens without parameters; with no '=' part
                    // nothing opens, but this panel still hides.
                    if (args.Length > 1)
                    {
                        List<string> parmeters = new List<string>();
                        for (int i = 1; i < args.Length; i++)
                        {
                            if(args[i] == "dynamic")
                            {
                                args[i] = data.itemID.ToString();
                            }
                            parmeters.Add(args[i]);
                        }
                        UIManager.Instance.ShowUI(args[0], parmeters.ToArray());
                    }
                    else
                    {
                        UIManager.Instance.ShowUI(args[0]);
                    }
                }
                break;
            case 1://召唤Npc
                // Type 1 takes the whole text after '=' as the NPC id; the tip opens only if the
                // NPC is found after the walk ends.
                int npcID = int.Parse(types[1]);
                NpcDef npc = null;
                npc = NpcDefManager.instance.GetDataByID(npcID);
                if (npc != null)
                {
                    MainCharacterBase.instance.FindNpc(npcID, 3, delegate (){
                        GameGlobalData.instance.SelectCharacter = CharacterManager.instance.GetNPCByConfigID(npcID);
                        if (GameGlobalData.instance.SelectCharacter != null)
                        {
                            UIManager.Instance.ShowUI("ui_npc_tip_panel");
                        }
                    });
                }
                break;

        }

        // Every open type, including unknown ones, closes this panel after dispatch.
        HideSelf();
    }

    /// <summary>
    /// m_get_ways holds entries such as "3=1|7=0", each a way id plus a tag flag where 1 shows the
    /// tag; this example gives two ways, and only the first is tagged. A malformed entry stops
    /// parsing and returns the ways collected before it. An empty field returns null, which makes
    /// Show hide the panel.
    /// </summary>
    List<WayData> GetData(GoodsDef itemDef)
    {
        if (string.IsNullOrEmpty(itemDef.m_get_ways))
        {
            Debug.Log(string.Format("field 'm_get_ways' is empty in 'item.xlsx' " + itemDef.m_id));
            return null;
        }

        List<WayData> result = new List<WayData>();

        string[] waysArray = itemDef.m_get_ways.Split('|');
        foreach (string wayStr in waysArray)
        {
            string[] array = wayStr.Split('=');
            if (array.Length == 2)
            {
                WayData data = new WayData();
                data.itemID = itemDef.m_id;

                int wayID;
                if (int.TryParse(array[0], out wayID))
                {
                    // An unknown way ID leaves def null, and that entry is skipped.
                    data.def = GetwaysDefManager.Instance.GetDataByID(wayID);
                    if (data.def == null)
                    {
                        continue;
                    }
                }
                else
                {
                    Debug.Log("field 'm_get_ways' is configuration error in 'item.xlsx'");
                    break;
                }

                int isTag;
                if (int.TryParse(array[1], out isTag))
                {
                    data.isShowTag = isTag == 1 ? true : false;
                }
                else
                {
                    Debug.Log("field 'm_get_ways' is configuration error in 'item.xlsx'");
                    break;
                }

                result.Add(data);
            }
            else
            {
                Debug.Log("field 'm_get_ways' is configuration error in 'item.xlsx'");
                break;
            }
        }

        return result;
    }
}
