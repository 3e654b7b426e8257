/*
 * Small popup for a player picked in the world. It shows the player's head icon and a shortened
 * name, and its button closes the popup and opens the interactive panel for that target. PreShow
 * closes it at once unless it gets a PlayerSelectOpenParam for a target that is not a mercenary,
 * and a left press closes it unless the open button is selected.
 */
using Game;
using System;
using DG.Tweening;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI {
    /// <summary>
    /// Arguments for the popup; filterType is forwarded to the interactive panel and defaults to
    /// the scene filter.
    /// </summary>
    public class PlayerSelectOpenParam {
        public string nickName;

        public long targetId;

        public string headIcon;

        public Int32 filterType = GameDefine.INTERACTIVE_FILTER.Scene;
    }

    public class UIPlayerSelectPanel : UIBase {

        public PlayerSelectOpenParam playerParam;

        private Image imageHead;

        private Text textName;

        private Button buttonOpenInteractivePanel;

        
        /// <summary>
        /// Looks up child widgets by fixed paths, so renaming them in the prefab breaks loading.
        /// </summary>
        public override void OnLoaded () {
            imageHead = transform.Find ("ButtonAnchor/Button/ImageHead").GetComponent<Image> ();
            textName = transform.Find ("ButtonAnchor/Button/TextName").GetComponent<Text> ();
            buttonOpenInteractivePanel = transform.Find ("ButtonAnchor/Button").GetComponent<Button> ();

            buttonOpenInteractivePanel.onClick.AddListener (() => {
                OnOpenInteractivePanel ();
            });
        }

        

        public override void PreShow (UIBase _pre_ui, params object[] _args) {
            base.PreShow (_pre_ui, _args);
            if (_args.Length <= 0) {
                HideSelf ();
                return;
            }
            playerParam = _args[0] as PlayerSelectOpenParam;
            if (playerParam == null) {
                HideSelf ();
                return;
            }
            if (BaseManager<MercenaryManager>.Instance.IsMercenary (playerParam.targetId)) {
                HideSelf ();
                return;
            }

            SingleInstance<ResourceManager>.instance.LoadSpriteAsset (playerParam.headIcon, sprite => {
                imageHead.sprite = sprite;
            });
            var name = playerParam.nickName;
            // Names over four characters keep the first four and gain "...", so Alexander becomes
            // Alex...
            if (name.Length > 4)
            {
                name = name.Remove(4, name.Length - 4);
                name += "...";
            }
            textName.text = name;

            PlayShow ();
        }
        
        void OnOpenInteractivePanel()
        {
            HideSelf();
            UIManager.Instance.ShowUI("ui_interactive_panel", playerParam.targetId,playerParam.filterType);
        }


        private void Update()
        {
            // A left press closes the popup unless the open button is the event system's currently
            // selected object.
            if (Input.GetMouseButtonDown(0) && EventSystem.current.currentSelectedGameObject != buttonOpenInteractivePanel.gameObject)
            {
                HideSelf();
            }
        }

        private void PlayShow()
        {
            // Restarts every DOTween animation under the panel so the show effect replays each
            // time it opens.
            DOTweenAnimation[] tweenargs =  GetComponentsInChildren<DOTweenAnimation>();
            foreach (var arg in tweenargs)
                arg.DORestart(false);

        }

    }
}
