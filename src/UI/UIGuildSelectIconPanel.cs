/*
 * Builds a grid of icon toggles, one for each step up to a count read from global definition 96,
 * and records which icon is chosen. Each toggle loads its sprite by the prefix plus its index.
 * Turning a toggle on stores its name and shows that icon in the preview image. OnClickOK hides
 * the panel and raises Guild_Create_Select_Icon with the chosen name.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIGuildSelectIconPanel : UIBase
    {
        public GridLayoutGroup gridLayoutGroup;
        public Toggle prefab;

        public Image imageIcon;

        int selectIndex = 1;
        string selectName = string.Empty;

        const string IconBefore = "bhtb_";

        public override void OnLoaded()
        {
            int num;
            // A value that does not parse leaves num at 0, so no toggles are created and
            // selectName stays empty.
            int.TryParse(SingleInstance<GlobalDefManager>.Instance.GetDataByID(96).m_value, out num);
            // Removes any toggles already under the grid before new ones are created.
            foreach (var item in gridLayoutGroup.GetComponentsInChildren<Toggle>())
            {
                Destroy(item.gameObject);
            }
            for(int i = 1; i <= num; i++)
            {
                string iconName = IconBefore + i;
                Toggle itemTemp = Instantiate(prefab);
                Helper.AddChild(gridLayoutGroup.transform, itemTemp.transform);
                itemTemp.gameObject.SetActive(true);

                Image icon = itemTemp.transform.Find("ImageIcon").GetComponent<Image>();
                SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(iconName,(Sprite sprite) =>
                {
                    icon.sprite = sprite;
                }, true);

                itemTemp.onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        selectName = iconName;
                        SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(iconName, (Sprite sprite) =>
                        {
                            imageIcon.sprite = sprite;
                        }, true);
                    }
                });
                // The listener is already attached, so turning on the first toggle sets selectName
                // to the first icon and loads the preview.
                if (i == 1)
                {
                    itemTemp.isOn = true;
                }
            }
        }

        /// <summary>
        /// Left empty, with no call to base.PreShow; the grid is built only in OnLoaded, so the
        /// previous selection carries over between openings.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
        }

        public void OnClickOK()
        {
            HideSelf();
            SingleInstance<Game.GameEventManager>.Instance.OnEvent<string>(Game.GameEventEnum.Guild_Create_Select_Icon, selectName);
        }
    }
}
