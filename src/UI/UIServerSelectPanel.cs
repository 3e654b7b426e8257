/*
 * Shows the login server picker as three scroll views: last-login servers, recommended servers,
 * and the servers of one page group. Only one view is visible at a time. Page toggles are built
 * from LoginSystem's total server count in groups of ten. Picking a page stores its index in
 * m_cur_selected_group and refills the all-servers view from LoginSystem.GetServerByIndex. OnShow
 * fills every list and subscribes to server-list updates, and OnHide removes that subscription.
 * Each refill takes children from UITools.InstantiateChild by position and deactivates any
 * children beyond the ones it filled.
 */
using System;
using DG.Tweening;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using UnityObject = UnityEngine.Object;
using Game;
using Util;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// 登录服务器选择界面
    /// </summary>
    public class UIServerSelectPanel : UIBase
    {
        [SerializeField] private ScrollRect m_scroll_page_servers;  //分页滚动
        [SerializeField] private ScrollRect m_scroll_last_server;   //上次登录区服
        [SerializeField] private ScrollRect m_scroll_recommend_servers;//推荐登录区服
        [SerializeField] private ScrollRect m_scroll_all_servers;   //所有登录区服
        [SerializeField] private Image m_image_close;   //关闭
        [SerializeField] private Toggle m_toggle_last;  //上次登录
        [SerializeField] private Toggle m_toggle_recommend; //推荐登录区服

        /// <summary>
        /// Zero-based page index; it is read on every all-servers refill, including the refill
        /// triggered by a server-list update message.
        /// </summary>
        private int m_cur_selected_group;   //当前选中区服组
        private int m_max_server_count = 30;
        /// <summary>
        /// Registers the listeners when the panel loads. The SelectServer event calls the close
        /// handler with null, which works because that handler never reads its argument.
        /// </summary>
        public override void OnLoaded()
        {
            // SDK登录情况下 不允许关闭界面
            if(!AppConst.IsOpenSDKLogin)
                AddEventTrigger(m_image_close.gameObject,EventTriggerType.PointerClick,_onCloseButtonClick);
            // Both toggle handlers act only when the toggle turns on, so events from a toggle
            // turning off change nothing.
            m_toggle_last.onValueChanged.AddListener((bool _selected)=>_onLastGroupClick(_selected));
            m_toggle_recommend.onValueChanged.AddListener((bool _selected)=>_onRecommendGroupClick(_selected));
            //选中服务器后，关闭界面
            GameEventManager.instance.AddEvent(GameEventEnum.SelectServer,()=> { _onCloseButtonClick(null);});
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            
        }
            
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            // Page toggles are built first because selecting the first page can already switch to
            // the all-servers view; the recommend toggle is set last.
            base.OnShow(_pre_ui, _args);
            _updateLastLoginServer();
            _updateRecommendServer();
            _updateServerGroup();
            _updateAllServer(m_cur_selected_group);
            // Added on every show and removed in OnHide, so the handler is registered only while
            // the panel is visible.
            GameEventManager.instance.AddEvent<Login_ResGameListMessage>(GameEventEnum.Update_Login_ResServerList,UpdateLoginResServerList);
            // When this turns on, its listener hides the all-servers view that selecting the first
            // page may have just shown, leaving the recommended list visible. If it is already on,
            // no change event fires.
            m_toggle_recommend.isOn = true;
        }
        
        public override void OnHide(UIBase _next_ui)
        {
            GameEventManager.instance.RemoveEvent<Login_ResGameListMessage>(GameEventEnum.Update_Login_ResServerList,UpdateLoginResServerList);
        }

        /// <summary>
        /// The message body is not read; both lists are reloaded from LoginSystem. The recommended
        /// list is not refreshed here.
        /// </summary>
        private void UpdateLoginResServerList(Login_ResGameListMessage msg)
        {
            _updateAllServer(m_cur_selected_group);
            _updateLastLoginServer();
        }
        
        //更新所有服务器组 翻页
        private void _updateServerGroup()
        {
            int serverC = LoginSystem.Instance.GetAllServerCount();
            // Number of pages of ten, rounded up; for example 23 servers gives CeilToInt(2.3) = 3
            // pages.
            int serverN = Mathf.CeilToInt(serverC / 10.0f);
            // Counts the toggles placed so far. After the loop it marks where the surplus children
            // start.
            int i = 0;
            for (int i_server_group = 0; i_server_group < serverN; i_server_group++)
            {
                Transform _transform =
                    UITools.InstantiateChild(i, m_scroll_page_servers.content); //克隆组Toggle
                _transform.gameObject.SetActive(true);
                // Clears listeners so a child kept from an earlier build does not also fire its
                // old group handler.
                _transform.GetComponent<Toggle>().onValueChanged
                    .RemoveAllListeners();
                // Copied into a local so each lambda captures its own page number rather than the
                // shared loop variable.
                int groupID = i_server_group;
                _transform.GetComponent<Toggle>().onValueChanged.AddListener(
                    (bool state) => { OnToggleServerGroup(groupID); }); //监听组toggle 显示选中组区服列表
                // Labels a full page by its range; for example page 1 reads "11-20" followed by
                // the localized suffix.
                _transform.Find("Text").GetComponent<Text>().text =
                    string.Format((i_server_group * 10 + 1) + "-" + (i_server_group + 1) * 10 +
                                  Helper.GetLanguage(50020027));
                i++;
                // True only on the last page when the total is not a multiple of ten. With 23
                // servers, page 2 is relabelled "21-23" because 10*2 + 23%10 = 23.
                if (i == serverN && serverC % 10 != 0)
                {
                    //最后一组不足十个的处理、
                    _transform.Find("Text").GetComponent<Text>().text =
                        string.Format((i_server_group * 10 + 1) + "-" + (10 * i_server_group + serverC % 10) + Helper.GetLanguage(50020027));
                }
            }
            //克隆之外的都隐藏
            for (int j = i; j < m_scroll_page_servers.content.childCount; j++) {
                m_scroll_page_servers.content.GetChild(j).gameObject.SetActive(false);
            }
            //刷新布局
            GridLayoutGroup grid =m_scroll_page_servers.content.GetComponent<GridLayoutGroup>();
            // Turning the grid off and on again makes it lay out the toggles that were just
            // activated or hidden.
            grid.enabled = false;
            grid.enabled = true;
            // Selects the first page toggle, which can fire its listener for group 0.
            m_scroll_page_servers.content.GetChild(0).GetComponent<Toggle>().isOn = true;
            // Scrolling is enabled only when more than five page toggles exist.
            m_scroll_page_servers.enabled = i>5? true:false;
        }

        /// <summary>
        /// Called with the bound page index whatever the toggle's new value. It shows the
        /// all-servers view and reloads it for that page.
        /// </summary>
        private void OnToggleServerGroup(int index)
        {
            m_cur_selected_group = index;
            m_scroll_last_server.gameObject.SetActive(false);
            m_scroll_recommend_servers.gameObject.SetActive(false);
            m_scroll_all_servers.gameObject.SetActive(true);
            _updateAllServer(m_cur_selected_group);
        }

        /// <summary>
        /// Fills the last-login view from LoginSystem.GetLastServer and deactivates the leftover
        /// entries.
        /// </summary>
        private void _updateLastLoginServer()
        {
            List<ServerInfo> _servers = LoginSystem.Instance.GetLastServer();
            int cnt = 0;
            foreach (var _server in _servers)
            {
                Transform _transform=UITools.InstantiateChild(cnt,m_scroll_last_server.content);
                _transform.gameObject.SetActive(true);
                _transform.GetComponent<UIServerSelectItem>().UpdateServerInfo(_server);
                cnt++;
            }
            for (int i = cnt; i < m_scroll_last_server.content.childCount; i++) {
                m_scroll_last_server.content.GetChild(i).gameObject.SetActive(false);
            }
        }

        private void _updateRecommendServer()
        {
            List<ServerInfo> recommend = LoginSystem.Instance.GetRecommendServer();
            int cnt = 0;
            foreach (var server in recommend)
            {
                Transform _transform=UITools.InstantiateChild(cnt,m_scroll_recommend_servers.content);
                _transform.gameObject.SetActive(true);
                _transform.GetComponent<UIServerSelectItem>().UpdateServerInfo(server);
                cnt++;
            }
            for (int i = cnt; i < m_scroll_recommend_servers.content.childCount; i++) {
                m_scroll_recommend_servers.content.GetChild(i).gameObject.SetActive(false);
            }
        }

        private void _updateAllServer(int index)
        {
            // The page index is passed straight through; LoginSystem decides which servers belong
            // to that page.
            List<ServerInfo> _servers = LoginSystem.Instance.GetServerByIndex(index);
            int cnt = 0;
            foreach (var _server in _servers)
            {
                Transform _transform=UITools.InstantiateChild(cnt,m_scroll_all_servers.content);
                _transform.gameObject.SetActive(true);
                _transform.GetComponent<UIServerSelectItem>().UpdateServerInfo(_server);
                cnt++;
            }
            for (int i = cnt; i < m_scroll_all_servers.content.childCount; i++) {
                m_scroll_all_servers.content.GetChild(i).gameObject.SetActive(false);
            }
        }

        private void _onRecommendGroupClick(bool _selected)
        {
            if (_selected)
            {
                m_scroll_last_server.gameObject.SetActive(false);
                m_scroll_recommend_servers.gameObject.SetActive(true);
                m_scroll_all_servers.gameObject.SetActive(false);
                _updateRecommendServer();
            }
        }

        private void _onLastGroupClick(bool _selected)
        {
            if (_selected)
            {
                m_scroll_last_server.gameObject.SetActive(true);
                m_scroll_recommend_servers.gameObject.SetActive(false);
                m_scroll_all_servers.gameObject.SetActive(false);
                _updateLastLoginServer();
            }
        }
        
        private void _onServerGroupClick(bool _selected,Transform _tf)
        {
            if (_selected)
            {
                m_scroll_last_server.gameObject.SetActive(false);
                m_scroll_recommend_servers.gameObject.SetActive(false);
                m_scroll_all_servers.gameObject.SetActive(true);
                m_cur_selected_group = _tf.GetSiblingIndex();
                _updateAllServer(m_cur_selected_group);
            }
        }
        
        /// <summary>
        /// Hides the panel, resets the login panel's state, and reopens its server-select
        /// sub-window.
        /// </summary>
        public  void Hide()
        {
            HideSelf();
            UILoginPanel.ResetLogin();
            UILoginPanel.instance.OpenSubWindow(UILoginPanel.SubType.SelectSever);
        }

        private void _onCloseButtonClick(BaseEventData _data)
        {
            // Clears LoginSystem's show flag before hiding the panel.
            LoginSystem.instance.bShowServerPanel = false;
            HideSelf();
        }
    }
} 
