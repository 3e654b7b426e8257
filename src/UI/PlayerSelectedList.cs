/*
 * A popup that lists up to five MessageCharacter arguments as buttons. OnShow first runs CheckShow
 * and hides the popup if it fails. It then fills one button per character and hides the unused
 * buttons. Each button is styled by whether its character is an NPC, and the panel height is
 * resized to the number of entries. Clicking a button makes that character the selected one, calls
 * its OnRayClick and hides the list.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using Util.SingleInstance;
using System;

namespace UI
{
    public class PlayerSelectedList : UIBase
    {
        [SerializeField]
        private RectTransform m_rectTranform;
        [SerializeField]
        private OperationButton[] m_buttonList;
        /// <summary>
        /// This is the cap on visible entries. The loop indexes m_buttonList up to this count, so
        /// the list needs at least 5 entries.
        /// </summary>
        private readonly int MAXPLAYERNUMBER = 5;
        public Sprite[] icons;
        private Action luaPreShow;

        public override void OnLoaded()
        {
            base.OnLoaded();
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            if (luaPreShow != null)
            {
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            if (!CheckShow(_args))
            {
                HideSelf();
                return;
            }
            if (_args?.Length > 0)
            {
                // number is the smaller of the argument count and 5. Seven arguments give 5, and
                // two give 2.
                int number = MAXPLAYERNUMBER > _args.Length ? _args.Length : MAXPLAYERNUMBER;

                for (int index = 0; index < MAXPLAYERNUMBER; index++)
                {
                    if (index < number)
                    {
                        MessageCharacter character = _args[index] as MessageCharacter;
                        string mName = character.mInfoBase.Name;
                        m_buttonList[index].gameObject.SetActive(true);
                        m_buttonList[index].Content = mName;
                        // character is declared inside the loop, so each button's delegate
                        // captures its own character.
                        m_buttonList[index].action = delegate ()
                        {
                            SingleInstance<GameGlobalData>.instance.SelectCharacter = character;
                            character.OnRayClick();
                            UIManager.Instance.HideUI("ui_player_select_list");
                        };
                        SetButton(m_buttonList[index], character);
                    }
                    else
                    {
                        m_buttonList[index].gameObject.SetActive(false);
                    }
                }
                // The height grows 53 per entry on a base of 70. Three entries give 70 + 3 × 53 =
                // 229.
                m_rectTranform.sizeDelta = new Vector2(m_rectTranform.sizeDelta.x, 70 + number * 53);
            }
        }

        /// <summary>
        /// Only arguments with a Collect component affect the result, and the last of them decides
        /// it. For example, [A with gatherEnable false, B without Collect] gives false. If no
        /// argument has Collect, the result is true.
        /// </summary>
        private bool CheckShow(object[] args)
        {
            bool result = true;
            foreach (var item in args)
            {
                var collect = (item as MessageCharacter).GetComponent<Collect>();
                if (collect != null)
                {
                    result = collect.gatherEnable;
                }
            }

            return result;
        }

        public void CloseClick()
        {
            UIManager.Instance.HideUI("ui_player_select_list");
        }

        private void SetButton(OperationButton mButton, MessageCharacter character)
        {

            // NPCs get the "anniu01_huang" background with RGB (96, 69, 46) text. Every other type
            // gets "anniu01_lan" with RGB (48, 80, 123) text.
            string backgroudnStr = character.GetCharacterType() == CharacterType.NPC ? "anniu01_huang" : "anniu01_lan";
            Color textColor = character.GetCharacterType() == CharacterType.NPC ? new Color(96 / 255f, 69 / 255f, 46 / 255f) : new Color(48 / 255f, 80 / 255f, 123 / 255f);
            mButton.GetComponent<Image>().sprite = GetSprite(backgroudnStr);
            mButton.GetComponentInChildren<Text>().color = textColor;

        }

        /// <summary>
        /// Scans icons in order and returns the first sprite whose name matches exactly, or null
        /// when none matches.
        /// </summary>
        private Sprite GetSprite(string iconName)
        {
            foreach (var item in icons)
            {
                if (item.name == iconName)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
