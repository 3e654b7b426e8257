/*
 * Lets a guild member rename the guild or change its icon. When loaded, it builds a grid of icon
 * toggles, and the toggle that is switched on records its icon name. Before showing, it checks the
 * member's post and picks the starting tab from an argument. The two click handlers send the
 * rename or icon request over TCP and then hide the panel.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

//公会修改名称或图标界面
namespace UI
{
    public class UIGuildModifyPanel : UIBase
    {
        private const string IconBefore = "bhtb_";
        public Toggle[] toggles;
        public GridLayoutGroup gridLayoutGroup;
        public Toggle prefab;
        public InputField inputName;
        private int changeType;
        private string selectName = string.Empty;

        //-------------------------------------------UIbase生命周期---------------------
        public override void OnLoaded()
        {
            // Global setting 96 holds the icon count as text; if parsing fails, total stays 0 and
            // no icons are built.
            var temp = SingleInstance<GlobalDefManager>.Instance.GetDataByID(96).m_value;
            int total = 0;
            int.TryParse(temp, out total);

            // Existing child toggles are destroyed first so a repeated load does not add a second
            // set of icons.
            Toggle[] childs = gridLayoutGroup.GetComponentsInChildren<Toggle>();
            foreach (var item in childs)
            {
                GameObject.Destroy(item.gameObject);
            }

            for (int i = 1; i <= total; i++)
            {
                // Icon names are 1-based, so i = 3 gives "bhtb_3".
                var iconName = IconBefore + i;
                Toggle toggle = GameObject.Instantiate<Toggle>(prefab);
                Helper.AddChild(gridLayoutGroup.transform,toggle.transform);
                toggle.gameObject.SetActive(true);
                Image icon = toggle.transform.Find("ImageIcon").GetComponent<Image>();

                // The sprite arrives through a callback and is assigned to this iteration's Image.
                SingleInstance<ResourceManager>.instance.LoadSpriteAsset(iconName, sprite =>
                {
                    icon.sprite = sprite;
                }, true);
                // Only a toggle turning on updates selectName, which OnClickReIcon sends.
                toggle.onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        selectName = iconName;
                    }
                });

                // This runs after the listener is attached, so turning on the first icon also sets
                // selectName to "bhtb_1".
                if (i == 1)
                {
                    toggle.isOn = true;
                }
            }
        }

        public override void PreShow(UIBase _pre_ui,params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (BaseManager<GuildInfoManager>.instance.GetSelfMemberInfo() != null)
            {
                if (BaseManager<GuildInfoManager>.instance.GetSelfMemberInfo().member_post != GuildPost.UNIONBADGE)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010092));
                    HideSelf();
                }
            }
            else
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010093));
                HideSelf();
            }
            if (_args.Length > 0)
            {
                // changeType is 1-based: an argument of 2 turns on toggles[1] and turns every
                // other tab off.
                changeType = (int)_args[0];
            }
            else
            {
                changeType = 1;
            }
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].isOn = (i == changeType - 1);
            }

        }

        public void OnClickReName()
        {
            if (string.IsNullOrEmpty(inputName.text))
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010094));
                return;
            }
            // Renaming needs at least one of item 3000097 in the bag.
            int itemCount = BaseManager<ItemBagPack>.instance.GetItemNumber(3000097, ProtoMessage.Bag_Type.Bag);
            if (itemCount < 1)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350178));
                return;
            }
            GoodsNameChangeRequest msg = new GoodsNameChangeRequest();
            msg.type = NameChange_Type.GUILD_NAME;
            msg.name = inputName.text;
            // The request is sent with type GUILD_NAME under message id 229002.
            SingleInstance<TCPConnection>.Instance.Send(229002, msg);
            HideSelf();
        }

        public void OnClickReIcon()
        {
            ReqUpdateIconMessage msg = new ReqUpdateIconMessage();
            // selectName holds the last icon toggled on, or an empty string if none was.
            msg.guildIcon = selectName;

            SingleInstance<TCPConnection>.Instance.Send(230058, msg);
            HideSelf();
        }
    }
}
