/*
 * Shows one slot of the pet list: the pet's icon, HP fill, level, name and a fighting marker, or a
 * placeholder when the slot is empty. Awake finds the child widgets by name and Start hooks the
 * click. The panel then calls Show with a display mode and a PetInfo, or null for an empty slot.
 * Show stores that info before touching any widget, so later clicks act on the pet being
 * displayed. Clicking a filled slot asks PetAPI to send that pet out in the Fight state.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace Src.Game.Content.Pet
{
    public class PetItem : MonoBehaviour
    {
        Image icon;
        GameObject empty;
        Image hp;
        GameObject die;
        Text level;
        Text name;
        /// <summary>
        /// 战斗中标记
        /// </summary>
        GameObject battle;

        /// <summary>
        /// The pet passed to the last Show call; null for an empty slot, which makes clicks do
        /// nothing.
        /// </summary>
        PetInfo info;

        private void Awake()
        {
            // Widgets are found by child name, so renaming a child in the prefab breaks these
            // lookups.
            icon = UITools.RecursionSearch(transform, "Pet_Icon").GetComponent<Image>();
            hp = UITools.RecursionSearch(transform, "Pet_HP").GetComponent<Image>();
            level = UITools.RecursionSearch(transform, "Pet_Level").GetComponent<Text>();
            name = UITools.RecursionSearch(transform, "Pet_Name").GetComponent<Text>();
            empty = UITools.RecursionSearch(transform, "Pet_Empty").gameObject;
            die = UITools.RecursionSearch(transform, "Pet_Die").gameObject;
            battle = UITools.RecursionSearch(transform, "Battle").gameObject;
        }

        void Start()
        {
            UIEventListener.Get(gameObject).OnClick = OnClickPet;
        }

        void OnClickPet(GameObject obj)
        {
            if (info == null)
            {
                return;
            }
            // 需要出站
            PetAPI.Instance.OutShow(info.modelId,info.petId,Pet_State.Fight);
        }

        /// <summary>
        /// The mode decides which widgets are visible and info decides their contents; the panel
        /// clears a slot by passing Empty with null.
        /// </summary>
        public void Show(UIPetInfomation.Type t,PetInfo info)
        {
            this.info = info;
            SetMain(t);
            SetInfo(info);
        }

        void SetInfo(PetInfo info)
        {
            // Multiplying by 1.0f makes this float division; with hp 30 and hpMax 120 the bar
            // fills to 0.25, where integer division would give 0 for any hp below hpMax.
            hp.fillAmount = info != null ? info.hp * 1.0f / info.hpMax : 0f;
            // The level number is followed by a localized suffix, unlike the bottom-left badge,
            // which shows the bare number.
            level.text = info != null ? info.level + Helper.GetLanguage(50020002) : string.Empty;
            if (info != null)
            {
                var petDef = PetDefManager.instance.GetDataByID(info.modelId);
                name.text = info.name;
                // The icon is set in a callback once the sprite loads; an empty slot does not
                // clear it and only hides it through SetMain.
                ResourceManager.Instance.LoadSpriteAsset(petDef.m_iconName, (Sprite s) =>
                {
                    icon.sprite = s;
                }, true);
            }
            else
            {
                // An empty slot still shows text in the name field: a localized placeholder.
                name.text = Helper.GetLanguage(50020023);
            }
            // The marker needs both a pet and the Fight state, so a resting pet drawn in Normal
            // mode shows no marker.
            battle.SetActive(info != null && info.state == Pet_State.Fight);
        }

        /// <summary>
        /// Normal and Die differ only in the death overlay, and Empty hides the icon, level and HP.
        /// The name text is never toggled here, so it stays visible in every mode.
        /// </summary>
        void SetMain(UIPetInfomation.Type t)
        {
            switch (t)
            {
                case UIPetInfomation.Type.Empty:
                    icon.gameObject.SetActive(false);
                    die.SetActive(false);
                    empty.SetActive(true);
                    level.gameObject.SetActive(false);
                    hp.gameObject.SetActive(false);
                    break;
                case UIPetInfomation.Type.Normal:
                    icon.gameObject.SetActive(true);
                    die.SetActive(false);
                    empty.SetActive(false);
                    level.gameObject.SetActive(true);
                    hp.gameObject.SetActive(true);
                    break;
                case UIPetInfomation.Type.Die:
                    icon.gameObject.SetActive(true);
                    die.SetActive(true);
                    empty.SetActive(false);
                    level.gameObject.SetActive(true);
                    hp.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
