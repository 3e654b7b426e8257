/*
 * Drives a two-tab portrait panel: one tab uploads or clears a custom head image, and the other
 * lists head frames so the player can equip an unlocked one. OnLoaded subscribes to game events
 * and wires the buttons. PreShow resets the frame selection, opens the frame tab and requests the
 * frame list; the Head_Border_List event then rebuilds the grid through InitHeadBorder. An upload
 * success stores its path in httpPath, which UpdateTouxiang treats as a pending image until
 * OnClickSaveHead submits it and Head_Check_Update clears it. selectBorderDef and isCanUseBorder
 * are set by grid toggles and read by UpdateBorder and OnClickSaveBorder.
 */
using Util;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;
using Game;
using Upload;

namespace UI
{
    /// <summary>
    /// 头像、头像框界面
    /// </summary>
    public class UIHeadTipsPanel : UIBase
    {
        //选项卡：0自定义头像，1头像框
        public Toggle[] toggles;

        //<<自定义头像
        [Header("自定义头像")]
        public Image imageTouxiang;//玩家头像
        /// <summary>
        /// Shown only while httpPath holds an upload that has not yet been submitted.
        /// </summary>
        public Button buttonSaveHead; //提交保存
        public Button buttonLocal; //本地图库
        public Button buttonDel;//删除
        /// <summary>
        /// Toggled together with buttonSaveHead in UpdateTouxiang, so it is visible only while an
        /// upload is pending.
        /// </summary>
        public GameObject textCheck;
        /// <summary>
        /// Path reported by Upload_Image_Success; non-empty means an uploaded image is waiting to
        /// be submitted. It is cleared by OnClickDel and by Head_Check_Update.
        /// </summary>
        private string httpPath;
        //<<头像框
        [Header("头像框")]
        public Text textBorderName;//名称
        public Image imageBorder; //头像框
        /// <summary>
        /// Parent of the frame toggles; InitHeadBorder destroys its toggle children and refills it.
        /// </summary>
        public GridLayoutGroup gridLayoutGroup;
        /// <summary>
        /// Template toggle cloned once per frame definition by AddHeadBorderItem.
        /// </summary>
        public Toggle gridItem;
        /// <summary>
        /// Visible only when the selected frame is unlocked and differs from the frame already
        /// equipped.
        /// </summary>
        public Button buttonSaveBorder;//保存修改头像框
        public Text textDesc;//头像框描述
        /// <summary>
        /// Null means nothing is picked in the grid, so UpdateBorder previews the equipped
        /// HeadFrame instead.
        /// </summary>
        private HeadborderDef selectBorderDef;
        /// <summary>
        /// Copy of the unlock flag of the grid item last switched on.
        /// </summary>
        private bool isCanUseBorder;



        /// <summary>
        /// Holds one dynamic red dot per frame item, keyed "Head_Border_" plus the frame id.
        /// </summary>
        public AutoRedPointCheck autoRedPointCheck;


        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Setting isOn alone does not raise onValueChanged when the toggle is already on, so
            // the invoke below forces the frame tab to refresh.
            toggles[0].isOn = false;
            toggles[1].isOn = true;
            toggles[1].onValueChanged.Invoke(true);
            //头像框
            selectBorderDef = null;
            textBorderName.text = Helper.GetLanguage(50010057);
            textDesc.text = string.Empty;
            isCanUseBorder = false;
            UpdateBorder();

            // The reply arrives through Head_Border_List, and only then is the grid rebuilt.
            BaseManager<PlayerManager>.instance.ReqHeadFrameList();
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            //图片上传成功事件
            SingleInstance<GameEventManager>.Instance.AddEvent<string>(GameEventEnum.Upload_Image_Success, Success);
            //图片上传失败事件
            SingleInstance<GameEventManager>.Instance.AddEvent<string>(GameEventEnum.Upload_Image_Fail, Fail);
            //初始化头像框
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Head_Border_List, InitHeadBorder);
            //头像修改成功
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Head_Border_Update, () => {
                // After the change is accepted, the selection is dropped so the preview shows the
                // newly equipped frame and the save button hides.
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010058));//"更换成功"
                selectBorderDef = null;
                UpdateBorder();
            });
            //头像检测成功
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Head_Check_Update, () => {
                // Dropping the pending path makes UpdateTouxiang show the account's HeadUrl or the
                // default portrait.
                httpPath = string.Empty;
                UpdateTouxiang();
            });


            buttonSaveHead.onClick.AddListener(OnClickSaveHead);
            buttonLocal.onClick.AddListener(OnClickPick);
            buttonDel.onClick.AddListener(OnClickDel);
            buttonSaveBorder.onClick.AddListener(OnClickSaveBorder);

            // Each tab refreshes only when switched on, not when switched off.
            toggles[0].onValueChanged.AddListener(delegate (bool value) {
                if (value)
                    UpdateTouxiang();
            });
            toggles[1].onValueChanged.AddListener(delegate (bool value) {
                if (value)
                    UpdateBorder();
            });
        }

        /// <summary>
        /// Clones the template and finds its parts by the fixed paths "Image/ImageIcon",
        /// "ImageLock" and "RedPoint", which the template must contain. The listener captures this
        /// item's definition and unlock flag.
        /// </summary>
        private void AddHeadBorderItem(HeadborderDef headborderDef, bool isUnLock)
        {
            Toggle t = GameObject.Instantiate(gridItem);
            Helper.AddChild(gridLayoutGroup.transform, t.transform);
            Image imageIcon = t.transform.Find("Image/ImageIcon").GetComponent<Image>();
            GameObject imageLock = t.transform.Find("ImageLock").gameObject;
            GameObject redPoint = t.transform.Find("RedPoint").gameObject;

            // The key prefix matches the one InitHeadBorder clears, so a rebuild removes stale
            // dots.
            autoRedPointCheck.AddDynamicRed(redPoint, "Head_Border_" + headborderDef.m_id);
           

            // A frame with no icon path shows no icon instead of a stale sprite.
            if (string.IsNullOrEmpty(headborderDef.m_icon))
                imageIcon.gameObject.SetActive(false);
            else
            {
                imageIcon.gameObject.SetActive(true);
                // The sprite loads asynchronously and is assigned only when the callback runs.
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(headborderDef.m_icon, (Sprite sprite) => {
                    imageIcon.sprite = sprite;
                });
            }

            t.gameObject.SetActive(true);
            // The lock overlay marks frames the player does not own.
            imageLock.SetActive(!isUnLock);
            // A locked frame can still be previewed, but isCanUseBorder stays false, so
            // UpdateBorder keeps the save button hidden.
            t.onValueChanged.AddListener(delegate (bool value) {
                if (value)
                {
                    selectBorderDef = headborderDef;
                    textBorderName.text = headborderDef.m_name;
                    textDesc.text = headborderDef.m_desc;
                    isCanUseBorder = isUnLock;
                    UpdateBorder();


                    if (isCanUseBorder)
                    {
                        // Only unlocked frames report the click to the red-point manager.
                        BaseManager<RedPointsDataManager>.instance.Click(0, headborderDef.m_id, TrackPointType.HeadFrame);
                    }
                }
            });
        }

        /// <summary>
        /// Rebuilds the grid. Owned frames come first in ascending id order, then every other
        /// definition as locked. Example: owned [5,2] with definitions 1, 2 and 5 gives 2 and 5
        /// unlocked, then 1 locked.
        /// </summary>
        private void InitHeadBorder()
        {
            // Without an argument, GetComponentsInChildren returns only active toggles.
            var childs = gridLayoutGroup.GetComponentsInChildren<Toggle>();
            foreach (var item in childs)
            {
                // Destroy takes effect at the end of the frame.
                UnityEngine.Object.Destroy(item.gameObject);
            }
            autoRedPointCheck.ClearContainsKeyRed("Head_Border_");
            List<int> unlockList = BaseManager<PlayerManager>.instance.headFramesList;
            // Sorts PlayerManager's own list in place, because the local variable refers to the
            // same list.
            unlockList.Sort();
            foreach (var item in unlockList)
            {
                HeadborderDef borderDef = SingleInstance<HeadborderDefManager>.instance.GetDataByID(item);
                AddHeadBorderItem(borderDef, true);
            }
            foreach (var item in SingleInstance<HeadborderDefManager>.Instance.data.Values)
            {
                // Skips owned frames, since the first loop already added them as unlocked.
                if (BaseManager<PlayerManager>.instance.headFramesList.Contains(item.m_id))
                    continue;
                AddHeadBorderItem(item, false);
            }

            // Asks the red-point manager to re-evaluate frame dots now that the new items are
            // registered.
            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.HeadFrame);
        }

        /// <summary>
        /// Refreshes the custom-head tab. The frame overlay comes from the equipped HeadFrame. The
        /// portrait comes from the pending httpPath, otherwise the saved HeadUrl, otherwise a
        /// default sprite for career and sex.
        /// </summary>
        private void UpdateTouxiang()
        {
            //头像框
            Image imageB = imageTouxiang.transform.Find("ImageBorder").GetComponent<Image>();
            string headFrame = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadFrame;
            if (string.IsNullOrEmpty(headFrame))
                imageB.gameObject.SetActive(false);
            else
            {
                imageB.gameObject.SetActive(true);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(headFrame, (Sprite sprite) => {
                    imageB.sprite = sprite;
                });
            }

            //头像
            Image image = imageTouxiang.transform.Find("ImageIcon").GetComponent<Image>();
            // A pending upload enables delete and shows save, so the player can submit or discard
            // it.
            if (!string.IsNullOrEmpty(httpPath))
            {
                buttonDel.interactable = true;
                buttonSaveHead.gameObject.SetActive(true);
                textCheck.SetActive(true);

                AsyncImageDownload.Instance.SetAsyncImage(httpPath, image, false);
            }
            else
            {
                MainCharacterInfo cardData = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
                // With no pending upload, delete is enabled only if a saved custom head exists.
                buttonDel.interactable = !string.IsNullOrEmpty(cardData.HeadUrl);
                buttonSaveHead.gameObject.SetActive(false);
                textCheck.SetActive(false);

                if (string.IsNullOrEmpty(cardData.HeadUrl))
                {
                    // With no custom head, the built-in portrait is chosen by the character's
                    // career and sex.
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(cardData.m_career, cardData.m_sex), (Sprite sprite) => {
                        image.sprite = sprite;
                    });
                }
                else
                {
                    AsyncImageDownload.Instance.SetAsyncImage(cardData.HeadUrl, image, false);
                }
            }
        }

        /// <summary>
        /// Refreshes the frame tab. The overlay shows the selected frame, or the equipped one when
        /// nothing is selected. The portrait underneath uses only the saved HeadUrl, never a
        /// pending upload.
        /// </summary>
        private void UpdateBorder()
        {
            Image imageB = imageBorder.transform.Find("ImageBorder").GetComponent<Image>();
            if (selectBorderDef != null)
            {
                // Example: picking the frame whose icon equals the current HeadFrame hides the
                // button, since it is already equipped.
                buttonSaveBorder.gameObject.SetActive(isCanUseBorder && selectBorderDef.m_icon != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadFrame);

                if (!string.IsNullOrEmpty(selectBorderDef.m_icon))
                {
                    imageB.gameObject.SetActive(true);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(selectBorderDef.m_icon, (Sprite sprite) => {
                        imageB.sprite = sprite;
                    });
                }
                else
                    imageB.gameObject.SetActive(false);
            }
            else
            {
                buttonSaveBorder.gameObject.SetActive(false);
                string headFrame = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadFrame;
                if (!string.IsNullOrEmpty(headFrame))
                {
                    imageB.gameObject.SetActive(true);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(headFrame, (Sprite sprite) => {
                        imageB.sprite = sprite;
                    });
                }
                else
                    imageB.gameObject.SetActive(false);
            }

            // The portrait under the frame preview falls back to the career and sex default when
            // no custom head is saved.
            Image image = imageBorder.transform.Find("ImageIcon").GetComponent<Image>();
            string headUrl = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadUrl;
            if (string.IsNullOrEmpty(headUrl))
            {
                MainCharacterInfo cardData = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName(cardData.m_career, cardData.m_sex), (Sprite sprite) => {
                    image.sprite = sprite;
                });
            }
            else
            {
                AsyncImageDownload.Instance.SetAsyncImage(headUrl, image, false);
            }
        }


        private void Success(string path)
        {
            // The path is kept but not submitted; OnClickSaveHead sends it later.
            httpPath = path;
            UpdateTouxiang();
        }



        private void Fail(string msg)
        {
            // Only a tip is shown; httpPath keeps any earlier pending upload.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010059));
        }

        public void OnClickPick()
        {
            // This panel receives the outcome only through the Upload_Image events subscribed in
            // OnLoaded.
            UploadMangager.Instance.GoPickImage();
        }

        public void OnClickSaveHead()
        {
            // Without a pending upload, a tip is shown and nothing is sent.
            if (string.IsNullOrEmpty(httpPath))
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010060));
                return;
            }
            // httpPath stays set until Head_Check_Update arrives, so the preview keeps the pending
            // image meanwhile.
            BaseManager<PlayerManager>.Instance.ReqCheckHeadMessage(1, httpPath);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010061));
        }

        public void OnClickDel()
        {
            UITipsPanel.DoSimple(Helper.GetLanguage(50010062), true, (status) =>//"是否恢复成无头像状态？"
            {
                // A clear request goes out only when a custom head is saved. Local state is then
                // reset at once, without waiting for a server reply.
                if (!string.IsNullOrEmpty(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadUrl))
                    BaseManager<PlayerManager>.Instance.ReqCheckHeadMessage(1, string.Empty);
                httpPath = string.Empty;
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.HeadUrl = string.Empty;
                UpdateTouxiang();
            });
        }

        public void OnClickSaveBorder()
        {
            // A tip is shown when no frame has been picked since the last reset.
            if (selectBorderDef == null)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010063));
                return;
            }
            // Sends the frame's icon string, not its id; success returns through
            // Head_Border_Update.
            BaseManager<PlayerManager>.Instance.ReqHeadFrameChange(1, selectBorderDef.m_icon);
        }
    }
}
