/*
 * Settings panel that binds its controls to SettingManager properties (quality, shown-player cap,
 * audio, message filters, camera) and keeps auto-fight options through MainCharacterSkillManager.
 * OnLoaded registers listeners in Init and locates the battle-setting children by path. PreShow
 * copies stored values into the controls, which can fire those listeners and write the same values
 * back. OnHide writes the fight settings. Each skill slot toggle that is on means the skill may be
 * auto-cast, and each toggle that is off puts the skill in the saved forbidden list.
 */
using System;
using System.Collections.Generic;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UISystemSettingPanel : UIBase
    {
        #region 战斗设置专用

        private Slider p3_sliderFightRange;
        private Slider p3_sliderUsePills;
        private List<int> p3_listSkillId = new List<int>();
        /// <summary>
        /// Fixed eight slots, filled in FightSettingOnLoad; OnSkillListUpdate assigns a skillId to
        /// a slot only when it shows a skill there.
        /// </summary>
        private UIFightSettingSkillItem[] p3_useSkillItemList;
        private Toggle p3_togglePillsAutoReload;
        private Toggle p3_toggleAutoPickItem;
        #endregion

        #region 编辑的变量
        [SerializeField] private Button buttonClose;
        [SerializeField] private Slider playerMaxSlider;
        [SerializeField] private List<Toggle> toggleQuality;

        [SerializeField] private Toggle toggleSystem;
        #endregion

        #region  系统

        [SerializeField] private Text textPlayerNum;
        [SerializeField] private Image imageHead;
        [SerializeField] private Text textName;
        [SerializeField] private Text textServer;
        [SerializeField] private Text textID;

        [SerializeField] private Toggle toggleAudio;
        [SerializeField] private Toggle toggleBgAudio;
        [SerializeField] private Toggle toggleTalkAudio;
        [SerializeField] private Slider sliderAudio;
        [SerializeField] private Slider sliderBgAudio;
        [SerializeField] private Slider sliderTalkAudio;
        [SerializeField] private Text textBgVolume;
        [SerializeField] private Text textVolume;
        [SerializeField] private Text textTalkAudio;

        [SerializeField] private Toggle toggleFriendLetter;
        [SerializeField] private Toggle toggleSystemInfo;

        [SerializeField] private Toggle toggleFarSight;
        [SerializeField] private Toggle toggleAutoSight;
        [SerializeField] private Toggle toggleWingSight;
        [SerializeField] private Slider sliderCameraSpeed;
        [SerializeField] private Text textCameraSpeed;
        [SerializeField] private Button btnPhone;
        public GameObject uiFeedback;

        private void FightSettingOnLoad()
        {
            // Child names are built with the "00" format, so i = 0 finds skillItem01 and i = 7
            // finds skillItem08; the battle-setting prefab must contain all eight, or GetComponent
            // is called on a null Transform.
            p3_useSkillItemList = new UIFightSettingSkillItem[8];
            p3_sliderFightRange = transform.Find("panel_battle_setting/Slider01").GetComponent<Slider>();
            p3_sliderUsePills = transform.Find("panel_battle_setting/Slider02").GetComponent<Slider>();
            for (int i = 0; i < p3_useSkillItemList.Length; i++)
            {
                p3_useSkillItemList[i] = new UIFightSettingSkillItem();
                p3_useSkillItemList[i].toggle =
                    transform.Find(string.Format("panel_battle_setting/middle/skillItem{0}/Toggle",
                        (i + 1).ToString("00"))).GetComponent<Toggle>();
                p3_useSkillItemList[i].imageSkill =
                    transform.Find(string.Format("panel_battle_setting/middle/skillItem{0}/IconFrame/Icon",
                        (i + 1).ToString("00"))).GetComponent<Image>();
            }

            p3_togglePillsAutoReload = transform.Find("panel_battle_setting/toggleAutoPill").GetComponent<Toggle>();
            p3_toggleAutoPickItem = transform.Find("panel_battle_setting/toggleAutoPickupItem").GetComponent<Toggle>();
        }

        /// <summary>
        /// Saves the sliders directly and the two toggles as 1 or 0, then reloads the fight setting
        /// so later reads see what was just saved.
        /// </summary>
        private void FightSettingOnHide()
        {
            BaseManager<MainCharacterSkillManager>.instance.SaveAutoFightRange(p3_sliderFightRange.value);
            BaseManager<MainCharacterSkillManager>.instance.SaveAutoPillRange(p3_sliderUsePills.value);
            if (p3_toggleAutoPickItem.isOn)
                BaseManager<MainCharacterSkillManager>.instance.SaveAutoPickItem(1);
            else
                BaseManager<MainCharacterSkillManager>.instance.SaveAutoPickItem(0);

            if (p3_togglePillsAutoReload.isOn)
                BaseManager<MainCharacterSkillManager>.instance.SaveAutoPillReload(1);
            else
                BaseManager<MainCharacterSkillManager>.instance.SaveAutoPillReload(0);

            // Collects the skills whose toggle is off; for slots holding 101 (on), 102 (off) and
            // 0, the saved list is [102]. A skillId of 0 marks a slot that was never assigned.
            List<int> list = new List<int>();
            foreach (var v in p3_useSkillItemList)
            {
                if (v.skillId == 0)
                    continue;
                if (v.toggle.isOn == false)
                    list.Add(v.skillId);
            }

            BaseManager<MainCharacterSkillManager>.instance.SaveAutoSkillCast(list);
            BaseManager<MainCharacterSkillManager>.instance.LoadFightSetting();
        }


        /// <summary>
        /// Reverse of FightSettingOnHide: a stored value of 1 turns the matching toggle on, and
        /// anything else turns it off.
        /// </summary>
        private void FightSettingOnShow()
        {
            FightSettings setting = BaseManager<MainCharacterSkillManager>.instance.GetFightSetting();
            p3_sliderFightRange.value = setting.fightRange;
            p3_sliderUsePills.value = setting.usepill;
            p3_toggleAutoPickItem.isOn = (setting.autoPickUpItem == 1);
            p3_togglePillsAutoReload.isOn = (setting.autopills_reload == 1);
            OnSkillListUpdate();
        }

        private void OnSkillListUpdate()
        {
            // Hides every slot first, so slots left over after the skill list shrinks do not show.
            for (int i = 0; i < p3_useSkillItemList.Length; i++)
            {
                p3_useSkillItemList[i].toggle.gameObject.SetActive(false);
                p3_useSkillItemList[i].imageSkill.enabled = false;
            }

            Dictionary<int, SkillGroup> dic =
                BaseManager<MainCharacterSkillManager>.Instance.GetSkillDic();

            List<int> tmpIDs = new List<int>();

            // Skips skills whose definition has a hotkey of 0 or less; ids with no definition pass
            // this filter but are dropped in the second loop.
            foreach (var v in dic.Keys)
            {
                SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(v, 1);

                //将可以自动使用的技能过滤掉
                if (def != null && def.m_hotkey <= 0)
                    continue;
                
                tmpIDs.Add(v);

            
            }

            // Sorting by id gives the slots a stable order between openings.
            tmpIDs.Sort();

            FightSettings fsCfg = BaseManager<MainCharacterSkillManager>.instance.GetFightSetting();

            int count = 0;
            for (int i = 0; i < tmpIDs.Count; i++)
            {
                // At most eight skills are shown, and any further ones are ignored.
                if (count >= p3_useSkillItemList.Length)
                    break;
                // Skills with no definition, or that SkillDefManager forbids from auto-casting,
                // take no slot, so count advances only when a slot is filled.
                SkillDef def = SkillDefManager.Instance.GetDataByID(tmpIDs[i], 1);
                //过滤掉不可自动释放的技能
                if (def == null || SingleInstance<SkillDefManager>.instance.IsAutoSkillForbidden(def.m_skillId))
                    continue;
                if (def != null && def.m_hotkey > 0)
                {
                    p3_useSkillItemList[count].toggle.gameObject.SetActive(true);
                    p3_useSkillItemList[count].imageSkill.enabled = true;
                    p3_useSkillItemList[count].skillId = tmpIDs[i];

                    p3_useSkillItemList[count].imageSkill.enabled = true;
                    // The toggle is on unless the saved forbidden list already holds this skill.
                    p3_useSkillItemList[count].toggle.isOn = (fsCfg.skillForbiddenList.Contains(tmpIDs[i]) == false);

                    // Copies count so that the asynchronous sprite callback writes to this slot;
                    // capturing count itself would see its later, incremented value.
                    int index = count;
                    ResourceManager.Instance.LoadSpriteAsset(def.m_icon,
                        delegate(Sprite sprite) { p3_useSkillItemList[index].imageSkill.sprite = sprite; });

                    count++;
                }
            }
        }

        #endregion
        /// <summary>
        /// OnToggleQuality returns at once for the stored quality, and re-checking that toggle
        /// fires its listener with the same value, so nothing is changed or prompted here.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // 画质
            OnToggleQuality(BaseManager<SettingManager>.instance.Quality);
            toggleQuality[BaseManager<SettingManager>.instance.Quality].isOn = true;

            // Assigning the slider fires OnChangePlayerMaxValue when the value changes, and the
            // next line sets the same label explicitly either way.
            playerMaxSlider.value = BaseManager<SettingManager>.instance.MaxShowNum;
            textPlayerNum.text = BaseManager<SettingManager>.instance.MaxShowNum + Helper.GetLanguage(50020033);

            // 音频

            toggleBgAudio.isOn = BaseManager<SettingManager>.instance.IsCloseBgAudio;
            // Assigning isOn or a slider value fires the listeners from Init when the value
            // changes, so those handlers write the same value back to SettingManager.
            toggleAudio.isOn = BaseManager<SettingManager>.instance.IsCloseAudio;
            toggleTalkAudio.isOn = BaseManager<SettingManager>.instance.IsCloseTalkAudio;
            sliderBgAudio.value = BaseManager<SettingManager>.instance.AudioBgVolume;
            sliderAudio.value = BaseManager<SettingManager>.instance.AudioVolume;
            sliderTalkAudio.value = BaseManager<SettingManager>.instance.AudioTalkVolume;

            // 其它内容
            toggleFriendLetter.isOn = BaseManager<SettingManager>.instance.IsFriendLetter;
            toggleSystemInfo.isOn = BaseManager<SettingManager>.instance.IsSystemInfo;

            // 视野
            toggleFarSight.isOn = BaseManager<SettingManager>.instance.IsLockSight;
            toggleAutoSight.isOn = BaseManager<SettingManager>.instance.IsAutoSight;
            toggleWingSight.isOn = BaseManager<SettingManager>.instance.IsWingSight;
            sliderCameraSpeed.value = BaseManager<SettingManager>.instance.CameraMoveSpeed;

            // Shows the feedback object when the phone button is clicked; it is hidden again
            // further down on every PreShow.
            btnPhone.onClick.AddListener(delegate() { uiFeedback.gameObject.SetActive(true); });

            FightSettingOnShow();
            // Fight controls are filled last, and they use the p3_ fields that FightSettingOnLoad
            // found.
            uiFeedback.SetActive(false);
        }

        /// <summary>
        /// Init registers every listener, and FightSettingOnLoad resolves the controls that
        /// FightSettingOnShow and FightSettingOnHide later use.
        /// </summary>
        public override void OnLoaded()
        {
            Init();

            FightSettingOnLoad();
        }

        /// <summary>
        /// Turns toggleSystem on each time the panel is shown.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            toggleSystem.isOn = true;
        }

        /// <summary>
        /// Fight settings are written on every hide, whatever changed.
        /// </summary>
        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
            FightSettingOnHide();
        }

        /// <summary>
        /// 初始化界面元件
        /// </summary>
        private void Init()
        {
            #region UI

            buttonClose.onClick.AddListener(HideSelf);

            // type keeps the loop index for each closure; only the toggle turning on reacts.
            // Clicking toggle 2 while toggle 0 is on fires 0 with false, which is ignored, and 2
            // with true, which calls OnToggleQuality(2).
            for (int i = 0; i < toggleQuality.Count; i++)
            {
                var type = i;
                toggleQuality[i].onValueChanged.AddListener(delegate(bool state)
                {
                    if (state)
                        OnToggleQuality(type);
                });
            }

            // MaxShowNum is stored only when the pointer is released, while onValueChanged only
            // refreshes the label during the drag.
            UIEventListener.Get(playerMaxSlider.gameObject).OnUp = OnClickSliderUp;
            playerMaxSlider.onValueChanged.AddListener(delegate(float state) { OnChangePlayerMaxValue(); });

            #endregion

            #region 系统设置

            toggleBgAudio.onValueChanged.AddListener(delegate(bool state) { OnToggleBgAudio(); });
            toggleAudio.onValueChanged.AddListener(delegate(bool state) { OnToggleAudio(); });
            toggleTalkAudio.onValueChanged.AddListener(delegate(bool state) { OnToggleTalkAudio(); });


            sliderBgAudio.onValueChanged.AddListener(delegate(float state) { OnChangeBgAudioValue(); });
            sliderAudio.onValueChanged.AddListener(delegate(float state) { OnChangeAudioValue(); });
            sliderTalkAudio.onValueChanged.AddListener(delegate(float state) { OnChangeTalkAudioValue(); });

            toggleFriendLetter.onValueChanged.AddListener(delegate(bool state) { OnToggleFriendLetter(); });
            toggleSystemInfo.onValueChanged.AddListener(delegate(bool state) { OnToggleSystemInfo(); });


            toggleFarSight.onValueChanged.AddListener(delegate(bool state) { OnToggleFarSight(); });
            toggleAutoSight.onValueChanged.AddListener(delegate(bool state) { OnToggleAutoSight(); });
            toggleWingSight.onValueChanged.AddListener(delegate(bool state) { OnToggleWingSight(); });
            sliderCameraSpeed.onValueChanged.AddListener(delegate(float state) { OnChangeCameraSpeedValue(); });

            SetPlayerInfo();

            #endregion
        }


        /// <summary>
        /// 设置玩家最大显示数
        /// </summary>
        public void OnClickSliderUp(GameObject go)
        {
            // Relies on the slider holding whole numbers: 15f prints as "15" and parses, while a
            // value such as 12.5 prints "12.5" and int.Parse throws.
            BaseManager<SettingManager>.instance.MaxShowNum = int.Parse(playerMaxSlider.value.ToString());
            textPlayerNum.text = playerMaxSlider.value + Helper.GetLanguage(50020033);
        }

        public void OnChangePlayerMaxValue()
        {
            textPlayerNum.text = playerMaxSlider.value + Helper.GetLanguage(50020033);
        }

        public void OnToggleQuality(int value)
        {
            // An early return for the current quality stops loops when the code re-checks the
            // stored toggle.
            if (value == BaseManager<SettingManager>.instance.Quality)
                return;
            // Quality can be changed only in a Normal_Map scene; anywhere else the previous toggle
            // is re-checked and a tip is shown.
            if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Normal_Map)
            {
                string str = Helper.GetLanguage(50010454);
                string result = string.Format(str, SingleInstance<StringMananger>.instance.GetQualityName(BaseManager<SettingManager>.instance.Quality), SingleInstance<StringMananger>.instance.GetQualityName(value));
                // The prompt text is filled with the current and requested quality names.
                // Confirming stores the new quality, and the cancel callback re-checks the stored
                // one.
                UITipsPanel.DoSimple(result, true, delegate (bool b) {
                    BaseManager<SettingManager>.instance.Quality = value;
                    // Levels 0, 2 and 4 also reset the shown-player cap to 10, 20 and 30; any
                    // other level leaves MaxShowNum as it was. For example, confirming 2 from 0
                    // sets the cap to 20.
                    switch (value)
                    {
                        case 0:
                            BaseManager<SettingManager>.instance.MaxShowNum = 10;
                            textPlayerNum.text = "10" + Helper.GetLanguage(50020033);
                            break;
                        case 2:
                            BaseManager<SettingManager>.instance.MaxShowNum = 20;
                            textPlayerNum.text = "20" + Helper.GetLanguage(50020033);
                            break;
                        case 4:
                            BaseManager<SettingManager>.instance.MaxShowNum = 30;
                            textPlayerNum.text = "30" + Helper.GetLanguage(50020033);
                            break;
                    }
                }, delegate () {
                    // Quality is still the old value here, so this re-checks the previous toggle,
                    // and its listener returns early.
                    toggleQuality[BaseManager<SettingManager>.instance.Quality].isOn = true;
                },false);
            }
            else
            {
                // Re-checking the stored toggle undoes the user's click without changing Quality.
                toggleQuality[BaseManager<SettingManager>.instance.Quality].isOn = true;
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010455));
            }
        }

        public void SetSysValue(string key, int value)
        {
            // Saves right after setting, so the value is written at once.
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        #region 设置按钮事件列表

        /// <summary>
        /// 点击返回登录
        /// </summary>
        public void OnClickReturnLogin()
        {
            if (AppConst.IsOpenSDKLogin)
            {
                int channel = QuickSDKManager.ChannelType();
                // With SDK login on, the two listed channels use the same local logout as the
                // non-SDK path, and every other channel goes through QuickSDKManager.Logout.
                if (channel == 302 || channel == 1469)
                {
                    SingleInstance<LoginSystem>.instance.ReturnLoginOut();
                    SingleInstance<LoginSystem>.instance.ReturnClear();
                }
                else
                {
                    QuickSDKManager.Logout();
                }
            }
            else
            {
                SingleInstance<LoginSystem>.instance.ReturnLoginOut();
                SingleInstance<LoginSystem>.instance.ReturnClear();
            }
        }

        /// <summary>
        /// 点击返回选择服务器
        /// </summary>
        public void OnClickReturnServerSelect()
        {
            // Each return action is followed by ReturnClear, as in OnClickReturnLogin.
            SingleInstance<LoginSystem>.instance.ReturnServerSelect();
            SingleInstance<LoginSystem>.instance.ReturnClear();
        }

        /// <summary>
        /// 点击返回选人界面
        /// </summary>
        public void OnClickReturnSelectCharacter()
        {
            SingleInstance<LoginSystem>.instance.ReturnCharacterSelect();
            SingleInstance<LoginSystem>.instance.ReturnClear();
        }

        #endregion


        #region 系统设置
        //背景音乐
        public void OnToggleBgAudio()
        {
            // Each handler in this region copies its control's current state straight into
            // SettingManager, with no validation.
            BaseManager<SettingManager>.instance.IsCloseBgAudio = toggleBgAudio.isOn;
        }
        //音效开关
        public void OnToggleAudio()
        {
            BaseManager<SettingManager>.instance.IsCloseAudio = toggleAudio.isOn;

        }

        public void OnToggleTalkAudio()
        {
            BaseManager<SettingManager>.instance.IsCloseTalkAudio = toggleTalkAudio.isOn;
        }
        //背景音乐音量
        public void OnChangeBgAudioValue()
        {
            // The label shows the slider value with "%", and the volume is then stored under the
            // same whole-number parsing rule as OnClickSliderUp.
            textBgVolume.text = sliderBgAudio.value + "%";
            BaseManager<SettingManager>.instance.AudioBgVolume = int.Parse(sliderBgAudio.value.ToString());
        }
        public void OnChangeTalkAudioValue()
        {
            textTalkAudio.text = sliderTalkAudio.value + "%";
            BaseManager<SettingManager>.instance.AudioTalkVolume = int.Parse(sliderTalkAudio.value.ToString());
        }
        //音效音量
        public void OnChangeAudioValue()
        {
            textVolume.text = sliderAudio.value + "%";
            BaseManager<SettingManager>.instance.AudioVolume = int.Parse(sliderAudio.value.ToString());
        }
        //屏蔽密聊
        public void OnToggleFriendLetter()
        {

            BaseManager<SettingManager>.instance.IsFriendLetter = toggleFriendLetter.isOn;

        }
        //屏蔽系统通知
        public void OnToggleSystemInfo()
        {
            BaseManager<SettingManager>.instance.IsSystemInfo = toggleSystemInfo.isOn;


        }

        #region 视野

        //锁定视野
        public void OnToggleFarSight()
        {
            // After the flag is stored, the camera controller's UpdateAutoFixed is called;
            // OnToggleAutoSight does the same for its flag.
            BaseManager<SettingManager>.instance.IsLockSight = toggleFarSight.isOn;
            var data = MonoSingleInstanceNoCreate<CameraContrller>.instance;
            data.UpdateAutoFixed();
        }
        
        //自动校正
        public void OnToggleAutoSight()
        {
            BaseManager<SettingManager>.instance.IsAutoSight = toggleAutoSight.isOn;
            var data = MonoSingleInstanceNoCreate<CameraContrller>.instance;
            data.UpdateAutoFixed();
        }
        //自动隐藏翅膀
        public void OnToggleWingSight()
        {
            var data = toggleWingSight.isOn;
            BaseManager<SettingManager>.instance.IsWingSight = data;
            // The WingSight event carries no argument, so listeners must read IsWingSight, which
            // is set just before.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.WingSight);
        }
        //视野调整
        public void OnChangeCameraSpeedValue()
        {
            textCameraSpeed.text = sliderCameraSpeed.value.ToString();
            // Same whole-number parse as the other sliders, with no "%" on the label.
            BaseManager<SettingManager>.instance.CameraMoveSpeed = int.Parse(sliderCameraSpeed.value.ToString());
        }

        #endregion
        #endregion

        #region 系统

        public void SetPlayerInfo()
        {
            // Slider assigns are clamped to its range, so MaxShowNum is shown unclamped only once
            // this maximum has been set.
            playerMaxSlider.maxValue = GameDefine.MAX_PLAYER_SHOW;
            var info = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            textName.text = info.Name;
            textServer.text = SingleInstance<LoginSystem>.instance.CurServerInfo.name;
            textID.text = "ID: " + info.ID;
            // The head sprite is chosen by career and sex and loaded asynchronously; imageHead
            // keeps its old sprite until the callback runs.
            ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(info.m_career, info.m_sex), sprite => { imageHead.sprite = sprite; });
        }

        public void OnClickShare()
        {
            // Opens a panel by its registered name string, as the next two handlers do.
            UIManager.Instance.ShowUI("ui_share_panel");
        }

        public void OnClickAnounce()
        {
            UIManager.Instance.ShowUI("ui_announce_panel");
        }
        public void OnClickKefu()
        {
            UIManager.Instance.ShowUI("ui_kefu_panel");
        }
        #endregion
    }
}
