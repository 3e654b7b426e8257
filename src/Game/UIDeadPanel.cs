/*
 * Runs the death and revive panel. OnShow reads the scene type, the battle type and a five-flag
 * revive string from SceneManager. From these it picks which buttons appear, whether a countdown
 * starts and which sprite the free-revive button gets. Update ticks that countdown. The button
 * handlers send a ReqPlayerReliveMessage with a numeric type over the TCP connection, or leave the
 * battle field or map instance. OnShow hides the map-instance info panel in copy maps and OnHide
 * shows it again, so the two stay paired. OnClose, OnWait and OnReviveMainButton switch between
 * the full panel and a collapsed single button.
 */
using UnityEngine;
using UIFrameWork;
using ProtoMessage;
using ProtoBuf;
using Util.Network;

namespace Game
{
    public class UIDeadPanel : UIBase
    {
        [SerializeField]
        private GameObject m_root = null;

        [SerializeField]
        private GameObject m_reviveMainButton = null;

        [SerializeField]
        private UnityEngine.UI.Text m_textlabel = null;

        [SerializeField]
        private UnityEngine.UI.Text m_reviveCountText = null;
        
        [SerializeField]
        private UnityEngine.UI.Text textMedicine = null;

        [SerializeField]
        private GameObject btnMedicine;

        [SerializeField]
        private GameObject btnReturnCity;

        [SerializeField]
        private GameObject btnFree;

        [SerializeField]
        private GameObject btnWaiting;

        /// <summary>
        /// Item id parsed in OnShow. OnClickMedicine reuses it, so it is only meaningful once
        /// OnShow has run.
        /// </summary>
        private int medicineId = 0;
        /// <summary>
        /// Non-null only while a countdown runs. Update sets it back to null on expiry, so the
        /// expiry branch fires once.
        /// </summary>
        private FloatTimeCounter m_countDown = null;
        /// <summary>
        /// These two flags are only overwritten when the revive string has exactly five fields.
        /// Otherwise they keep their values from the previous show, starting at false.
        /// </summary>
        private bool bReviveCountDown = false;
        private bool bReviveNow = false;

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // In copy maps the instance info panel is hidden here, and OnHide shows it again.
            switch (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType)
            {
                case Map_Type.Normal_Map://野外怪物死亡
                    break;
                case Map_Type.Copy_Map://在迷宫怪物死亡
                    if (UIManager.Instance.IsShowPanel("ui_mapInstance_info"))
                    {
                        UIManager.Instance.HideUI("ui_mapInstance_info", false);
                    }
                    break;
                default:
                    break;
            }
            

            // Only the first comma-separated field of this global value is used, parsed as the
            // medicine item id. int.Parse throws if that field is not numeric.
            string medicine = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(53).m_value;
            string[] medicineArr = medicine.Split(',');
            medicineId = int.Parse(medicineArr[0]);

            int count = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(medicineId, Bag_Type.Bag);
            // Green means at least one medicine is in the bag, red means none.
            textMedicine.color = count > 0 ? Color.green : Color.red; 

            // Full-panel state: background image on, collapsed button off, root on.
            // OnReviveMainButton sets the same state.
            transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
            m_reviveMainButton.gameObject.SetActive(false);
            m_root.gameObject.SetActive(true);

            // Each field counts as on only when it is "1". The fields are, in order: wait button,
            // medicine button, free button (which also sets bReviveNow), return-city button,
            // countdown. For example "1,0,1,1,0" shows wait, free and return-city, with no
            // countdown.
            string[] btnGroup = Util.SingleInstance.SingleInstance<SceneManager>.instance.Revive.Split(',');
            if(btnGroup.Length == 5)
            {
                btnWaiting.SetActive(btnGroup[0] == "1" ? true : false);
                btnMedicine.SetActive(btnGroup[1] == "1" ? true : false);
                btnFree.SetActive(btnGroup[2] == "1" ? true : false);
                bReviveNow = btnGroup[2] == "1" ? true : false;
                btnReturnCity.SetActive(btnGroup[3] == "1" ? true : false);
                bReviveCountDown = btnGroup[4] == "1" ? true : false;
            }
           
            if (bReviveNow)
            {
                // Life battles hide the revive count. Other battles fill text 506 with the current
                // and maximum revive counts.
                if(Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Life)
                {
                    m_reviveCountText.enabled = false;
                }
                else
                {
                    string reviveCountTip = Util.Helper.GetLanguage(506);
                    m_reviveCountText.enabled = true;
                    m_reviveCountText.text = string.Format(reviveCountTip, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_reviveCount, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_maxReviveCount);
                }
            }
            else
            {
                m_reviveCountText.enabled = false;
            }

            if (bReviveCountDown)
            {
                // A fresh counter starts timing from this show. Without it, the label shows the
                // fixed text 510 instead.
                m_countDown = new FloatTimeCounter();
            }
            else
            {
                m_textlabel.text = Util.Helper.GetLanguage(510);
            }

            // Life and Simulation_Field always get "anniu01_lan". Other battles get "anniu01_hui"
            // when the revive count is zero or less, and "anniu01_lan" otherwise. Loading is
            // asynchronous, so the callback applies the sprite.
            if (Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Life || Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Simulation_Field)
            {              
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset("anniu01_lan", (Sprite sprite) =>
                {
                    btnFree.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
                }, true);
            }
            else if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_reviveCount <= 0)
            {
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                {
                    btnFree.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
                }, true);
            }
            else
            {
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset("anniu01_lan", (Sprite sprite) =>
                {
                    btnFree.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
                }, true);
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
            {
                UIManager.Instance.ShowUI("ui_mapInstance_info");
            }
        }

        private void Update()
        {
            // The countdown only advances while both the counter exists and the flag from the
            // revive string is on.
            if (null != m_countDown && bReviveCountDown)
            {
                // In multi-player instances the label is cleared every frame and the return skips
                // expiry, so this countdown never ends here.
                if (Util.BaseManager<MapInstanceData>.instance.IsMultiMapinstance())
                {
                    m_textlabel.text = string.Empty;
                    return;
                }
                string labelString = Util.Helper.GetLanguage(505);
                float passTime = m_countDown.GetPassTime();
                // Outside Fight_Map the limit is 60 s. The label shows 60 minus whole seconds
                // passed, so after 12.7 s it reads 48. Inside Fight_Map only Guild_Chanllenge
                // counts, with 15 s.
                float totalTime = 60;

                if (Util.SingleInstance.SingleInstance<SceneManager>.Instance.CurSceneType == Map_Type.Fight_Map)
                {
                    if(Util.BaseManager<BattleManager>.Instance.CurBattleType == BattleType.Guild_Chanllenge)
                    {
                        totalTime = 15;
                        labelString = Util.Helper.GetLanguage(50010350);
                        m_textlabel.text = string.Format(labelString, totalTime - (int)passTime);

                        // Expiry compares the float time, so it triggers just after 15.0 s, when
                        // the truncated label has reached 0. This path hides the panel without
                        // sending any relive request.
                        if (totalTime - passTime < 0f)
                        {
                            m_countDown = null;
                            HideSelf();
                        }
                    }
                }
                else
                {
                    m_textlabel.text = string.Format(labelString, totalTime - (int)passTime);
                    if (totalTime - passTime < 0f)
                    {
                        // Relive type 4 is sent on timeout. The counter is cleared before HideSelf
                        // so later frames cannot resend it.
                        ReqPlayerRelive(4);
                        m_countDown = null;
                        HideSelf();
                    }
                }
            }            
        }

        public void OnStrong()
        {

        }

        public void OnEquip()
        {

        }

        public void OnPet()
        {

        }

        public void OnSkill()
        {

        }

        public void OnWait()
        {            
            // Collapses the panel to the single revive button and re-enables the UI background,
            // the same as OnClose.
            m_root.gameObject.SetActive(false);
            m_reviveMainButton.gameObject.SetActive(true);
            transform.GetComponent<UnityEngine.UI.Image>().enabled = false;

            UIManager.Instance.EnableBackGround();
        }

        public void OnClickFree()
        {
            // Life and Simulation_Field send relive type 5; every other battle type sends type 2.
            if(Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Life || Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Simulation_Field)
            {
                ReqPlayerRelive(5);
            }
            else
            {
                ReqPlayerRelive(2);
            }            
        }

        public void OnLeave()
        {
            // Only Fight_Map and Copy_Map act; other scene types ignore this click.
            if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map)
            {
                Util.BaseManager<BattleManager>.instance.ReqLeaveBattleField();
            }
            else if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
            {
                Util.BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
            }
        }

        public void OnClickReturnCity()
        {
            // Copy maps other than TianMo first show confirmation text 513. ReturnCity runs from
            // its callback, which ignores the bool it receives.
            if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map
                && Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType != MapInstanceType.TianMo)
            {
                UI.UITipsPanel.DoSimple(Util.Helper.GetLanguage(513), true, (bool state) => {
                    this.ReturnCity();
                });
                return;
            }
            ReturnCity();
        }

        private void ReturnCity()
        {
            // In a copy map, leaving the instance is requested first. LianXianLu and DiSha_Star
            // then send relive type 7 and stop. Every other case, including non-copy scenes, sends
            // type 1.
            if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
            {
                Util.BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
                if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.LianXianLu ||
                    Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.DiSha_Star)
                {
                    this.ReqPlayerRelive(7);
                    return;
                }
            }

            ReqPlayerRelive(1);
        }

        private void ReqPlayerRelive(int type)
        {
            // Builds the request and sends it with its own msgID through the TCPConnection
            // singleton. No reply is handled in this class.
            ReqPlayerReliveMessage req = new ReqPlayerReliveMessage();
            req.type = type;
            Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(req.msgID, req);
        }

        public void OnClickMedicine()
        {
            // The count is read again at click time because the bag may have changed since OnShow.
            // An empty bag opens the get-ways panel for that item instead of reviving; otherwise
            // relive type 3 is sent.
            int count = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(medicineId, Bag_Type.Bag);
            if (count == 0)
            {
                UIManager.Instance.ShowUI("ui_get_ways_panel", medicineId);
            }
            else
            {
                ReqPlayerReliveMessage req = new ReqPlayerReliveMessage();
                req.type = 3;
                Util.SingleInstance.SingleInstance<TCPConnection>.instance.Send(req.msgID, req);
            }
        }

        //点收起按钮
        public void OnClose()
        {
            // Collapsing hides root and the backdrop image and gives the UI background back.
            m_root.gameObject.SetActive(false);
            m_reviveMainButton.gameObject.SetActive(true);
            transform.GetComponent<UnityEngine.UI.Image>().enabled = false;

            UIManager.Instance.EnableBackGround();
        }

        public void OnReviveMainButton()
        {
            // Reverses OnClose: the background is disabled again and the full panel returns.
            UIManager.Instance.DisableBackGround();
            m_root.gameObject.SetActive(true);
            transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
            m_reviveMainButton.gameObject.SetActive(false);
        }

        // 原地复活
        private void Revive()
        {
            // Sends relive type 4 and, in copy maps, restores the instance info panel that OnShow
            // hid.
            ReqPlayerRelive(4);

            if (Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Copy_Map)
            {
                UIManager.Instance.ShowUI("ui_mapInstance_info");
            }
        }

        private void BattleFieldRevive()
        {
            // Sends relive type 5 and opens the battle field info panel.
            ReqPlayerRelive(5);
            UIManager.Instance.ShowUI("ui_battle_field_info");
        }
    }
}
