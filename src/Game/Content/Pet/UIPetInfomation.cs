/*
 * Drives the bottom-left badge for the pet that is out fighting, and the buttons that slide the
 * UIPetPanel list open or closed. Start adds the panel component, hooks the clicks and subscribes
 * to pet and map events, and OnDestroy removes the same handlers. Most events end in UpdateMain,
 * which rebuilds the badge from the last entry of PetManager's out-show list, or they change
 * target, the pet whose HP updates are accepted. When a pet dies, another pet is picked and sent
 * out, except on dungeon maps whose definition has a pet count of at least one. Those maps also
 * hide the open button.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;
using Util.SingleInstance;

namespace Src.Game.Content.Pet
{
    /// <summary>
    /// 宠物状态左下角任务栏
    /// </summary>
    public class UIPetInfomation : MonoBehaviour
    {
        Image icon;
        GameObject empty;
        Image hp;
        GameObject die;
        Text level;
        GameObject close;
        GameObject open;
        GameObject panel;
        UIPetPanel petPanel;
        /// <summary>
        /// The pet shown in the badge. OnAttribute ignores HP data for any other pet. It is cleared
        /// on removal, on death and when the out-show list is empty.
        /// </summary>
        PetInfo target;
        /// <summary>
        /// Killed, if set, before a state refresh or before death handling, so it stops changing
        /// the HP bar after that point.
        /// </summary>
        Tweener hpTweener;

        /// <summary>
        /// Display modes shared with PetItem; both SetMain methods map each mode to the same set of
        /// visible widgets.
        /// </summary>
        public enum Type
        {
            Die,
            Empty,
            Normal
        }

        private void Awake()
        {
            icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
            hp = UITools.RecursionSearch(transform, "HP").GetComponent<Image>();
            level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
            empty = UITools.RecursionSearch(transform, "Empty").gameObject;
            die = UITools.RecursionSearch(transform, "Die").gameObject;
            close = UITools.RecursionSearch(transform, "Close").gameObject;
            open = UITools.RecursionSearch(transform, "Open").gameObject;
            panel = UITools.RecursionSearch(transform, "Panel").gameObject;
        }

        void Start()
        {
            // petPanel has to exist before the open and close handlers below can call it.
            petPanel = panel.AddComponent<UIPetPanel>();
            // 显示列表
            UIEventListener.Get(close).OnClick = OnClickPanel;
            UIEventListener.Get(open).OnClick = OnClickPanel;
            // Clicking the badge itself opens a separate UI by name, not the slide-down list.
            UIEventListener.Get(gameObject).OnClick = (GameObject go) =>
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_pet_panel");
            };

            // 监测属性
            GameEventManager.Instance.AddEvent<PetData>(GameEventEnum.Pet_OnChangeListen, OnAttribute);
            GameEventManager.Instance.AddEvent<long>(GameEventEnum.Pet_ChangeState, OnPetChange);
            GameEventManager.Instance.AddEvent<long>(GameEventEnum.Pet_Level_Exp_Change, UpdatePetById);
            // 出战
            GameEventManager.Instance.AddEvent<PetInfo>(GameEventEnum.OnPetBorning, OnPetBorning);
            // 宠物死亡
            GameEventManager.instance.AddEvent<PetInfo>(GameEventEnum.Pet_OnDie, OnPetDie);
            GameEventManager.instance.AddEvent(GameEventEnum.Pet_Remove, OnRemovePet);
            GameEventManager.Instance.AddEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);

            // The badge is reset to Empty first, then filled from the current list, so a pet
            // already out when this object starts is shown at once.
            SetMain(Type.Empty);
            UpdateMain();
        }

        /// <summary>
        /// Any level or experience change refreshes the whole badge, whichever pet id it names.
        /// </summary>
        void UpdatePetById(long petId) {
            UpdateMain();
        }

        /// <summary>
        /// Each subscription made in Start is removed with the same handler, so the event manager
        /// stops calling into this destroyed object.
        /// </summary>
        private void OnDestroy()
        {
            GameEventManager.Instance.RemoveEvent<PetData>(GameEventEnum.Pet_OnChangeListen, OnAttribute);
            GameEventManager.Instance.RemoveEvent<long>(GameEventEnum.Pet_ChangeState, OnPetChange);
            GameEventManager.Instance.RemoveEvent<long>(GameEventEnum.Pet_Level_Exp_Change, UpdatePetById);
            GameEventManager.Instance.RemoveEvent<PetInfo>(GameEventEnum.OnPetBorning, OnPetBorning);
            GameEventManager.instance.RemoveEvent<PetInfo>(GameEventEnum.Pet_OnDie, OnPetDie);
            GameEventManager.instance.RemoveEvent(GameEventEnum.Pet_Remove, OnRemovePet);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.MainCharacterMapEnter, OnMapChanged);
        }

        /// <summary>
        /// Uses the same dungeon condition as OnPetDie and OnPetBorning; there the open button is
        /// hidden so the list cannot be opened.
        /// </summary>
        void OnMapChanged()
        {
            // 副本地图不显示
            if (SceneManager.instance.CurSceneType == Map_Type.Copy_Map && PetAPI.Instance.mapDef != null &&
                PetAPI.Instance.mapDef.m_petCount >= 1)
            {
                open.SetActive(false);
            }
            else
            {
                open.SetActive(true);
            }
        }

        void OnRemovePet()
        {
            target = null;
        }

        /// <summary>
        /// 监听状态改变,如出战状态，休息状态
        /// </summary>
        void OnPetChange(long id)
        {
            // Changes for other pets are ignored only while a target is set. With no target, any
            // pet's change refreshes the badge, which lets a newly sent-out pet appear.
            if (target != null && id != target.petId)
            {
                return;
            }
            if (hpTweener != null)
            {
                hpTweener.Kill(false);
            }
            // 刷新面板
            UpdateMain();
        }

        /// <summary>
        /// In a restricted dungeon the target is forgotten and the badge is left as it is.
        /// Otherwise AccessToPet returns a pet id, or -1 when none is available. On -1 the badge
        /// switches to Die and keeps the dead pet's icon and level. When a pet is found, this
        /// method does not refresh the badge for it; it only sends the pet out.
        /// </summary>
        void OnPetDie(PetInfo petInfo)
        {
            // 如果是副本地图且宠物数量>=1,则显示空位置
            if (SceneManager.instance.CurSceneType == Map_Type.Copy_Map && PetAPI.Instance.mapDef != null &&
                PetAPI.Instance.mapDef.m_petCount >= 1)
            {
                target = null;
                return;
            }

            if (hpTweener != null)
            {
                hpTweener.Kill(false);
            }
            target = null;
            // 自动找其他宠物出战
            long id = PetManager.Instance.AccessToPet();
            if (id != -1)
            {
                var info = PetManager.Instance.GetPetById(id);
                PetAPI.Instance.OutShow(info.modelId,info.petId , Pet_State.Fight);//自动出战
            }
            else
            {
                // 没有可以出战的宠物
                SetMain(Type.Die);
                Debug.Log("没有可以自动出站的宠物");
            }
        }

        /// <summary>
        /// 出战
        /// </summary>
        void OnPetBorning(PetInfo info)
        {
            // 副本地图且已经出战过一只宠物，则不能再出战
            if (SceneManager.instance.CurSceneType == Map_Type.Copy_Map && PetAPI.Instance.mapDef != null &&
                PetAPI.Instance.mapDef.m_petCount >= 1)
            {
                return;
            }

            // 播放出站
            // 当前出站宠物数量为0，则继续出战 
            if (PetManager.Instance.GetOutShowList().Count == 0)
            {
                PetAPI.Instance.OutShow(info.modelId,info.petId,  Pet_State.Fight);
            }
        }

        /// <summary>
        /// 属性变化刷新
        /// </summary>
        void OnAttribute(PetData data)
        {
            // Data is ignored with no target, for another pet, or for a pet PetManager no longer
            // holds.
            if (target == null || data.ID != target.petId || !PetManager.Instance.HasPet(target.petId))
            {
                return;
            }
            // The bar is set directly from the new values, with no tween.
            hp.fillAmount = (data.HP * 1.0f / data.MaxHP);
        }

        /// <summary>
        /// Only the last entry is shown: for a list [A, B] the badge shows B. Fight shows it
        /// normally and makes it the target. Reviveing switches to Die without changing target or
        /// contents, so the previous pet's icon and level remain. Any other state, such as Rest,
        /// changes nothing.
        /// </summary>
        void UpdateMain()
        {
            // 出站列表的最后一个才是出站宠物
            List<PetInfo> outShowList = PetManager.Instance.GetOutShowList();
            if (outShowList.Count > 0)
            {
                var last = outShowList[outShowList.Count - 1];
                if (last != null)
                {
                    switch (last.state)
                    {
                        case Pet_State.Fight:
                            SetMain(Type.Normal);
                            SetInfo(last);
                            break;
                        case Pet_State.Reviveing:
                            SetMain(Type.Die);
                            break;
                    }
                }
            }
            else
            {
                SetMain(Type.Empty);
                OnRemovePet();
            }
        }

        /// <summary>
        /// Setting target here is what lets OnAttribute accept this pet's later HP updates.
        /// </summary>
        void SetInfo(PetInfo info)
        {
            target = info;
            hp.fillAmount = info.hp * 1.0f / info.hpMax;
            level.text = info.level.ToString();
            PetDef petDef = PetDefManager.instance.GetDataByID(info.modelId);
            ResourceManager.Instance.LoadSpriteAsset(petDef.m_iconName,  (Sprite s) =>
            {
                icon.sprite = s;
            }, true);
        }

        void SetMain(Type t)
        {
            switch (t)
            {
                case Type.Empty:
                    icon.gameObject.SetActive(false);
                    die.SetActive(false);
                    empty.SetActive(true);
                    level.gameObject.SetActive(false);
                    hp.gameObject.SetActive(false);
                    break;
                case Type.Normal:
                    icon.gameObject.SetActive(true);
                    die.SetActive(false);
                    empty.SetActive(false);
                    level.gameObject.SetActive(true);
                    hp.gameObject.SetActive(true);
                    break;
                case Type.Die:
                    icon.gameObject.SetActive(true);
                    die.SetActive(true);
                    empty.SetActive(false);
                    level.gameObject.SetActive(true);
                    hp.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// The panel is activated before Show so that its OnEnable refresh runs and its tweens play
        /// on an active object. Only a sender named "Close" hides the list, and any other sender
        /// shows it. The hide animation deactivates the panel again when it ends.
        /// </summary>
        void OnClickPanel(GameObject obj)
        {
            panel.SetActive(true);
            if (obj.name == "Close")
            {
                petPanel.Show(false);
            }
            else
            {
                petPanel.Show(true);
            }
        }
    }
}
