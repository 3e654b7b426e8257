/*
 * Drives the offer-reward task panel. On show it asks TasksManager to accept the activity task and
 * subscribes to the offer-list refresh and backpack-change events; OnHide removes both
 * subscriptions. Each refresh message stores the needed item count in curTime, redraws the
 * owned/needed counter and button sprite, fills up to four task nodes and loads up to four preview
 * models into modelPoints. Backpack changes rerun the counter against the stored curTime.
 * TaskOfferCountRefresh chooses a cost type for a refresh request and sends it either at once or
 * after a confirmation tip.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using UI;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

namespace Game
{
    public class UIOfferTaskPanel : UIBase
    {
        [SerializeField]
        OfferTaskNode[] m_nodes;
        [SerializeField]
        Text m_count;

        [SerializeField]
        Text textRefresh;

        [SerializeField]
        Image good;

        [SerializeField]
        Transform[] modelPoints;

        /// <summary>
        /// One request object is reused for every send; its taskType and costType are overwritten
        /// just before each Send.
        /// </summary>
        private ReqRefreshMessage m_msg = new ReqRefreshMessage();

        [SerializeField]
        Button btnAdd;

        [SerializeField]
        Text textNum;

        [SerializeField]
        Image btnState;

        Color m_awakeColor;

        /// <summary>
        /// Item amount needed, taken from the last message's xsToken; it stays 0 until the first
        /// Refresh, so before then any owned count passes the &gt;= check.
        /// </summary>
        int curTime;
        /// <summary>
        /// Item whose bag count is compared with curTime and whose icon is shown in good.
        /// </summary>
        int goodID = 3000004;

        private bool bGuide;

        void Awake()
        {
            m_awakeColor = m_count.color;
            // The goods definition for goodID must exist, because its m_icon is read directly; the
            // icon object becomes visible only when the sprite arrives.
            GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(goodID);
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(def.m_icon, (Sprite sprite) =>
            {
                good.gameObject.SetActive(true);
                good.sprite = sprite;
            }, true);

			// btnAdd starts hidden until a counter update decides whether it is needed.
			btnAdd.gameObject.SetActive(false);
		}

        public void OnEnable()
        {
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // A single argument marks guide mode, which changes task ordering in Refresh.
            if (_args.Length == 1)
            {
                bGuide = true;
            }
            // If TasksManager refuses to open the panel, it hides itself; otherwise the accept
            // request is sent.
            if (!TasksManager.instance.CanOpenOfferTaskPanel())
            {
                HideSelf();
            }
            else
            {
                TasksManager.instance.ReqAccpetActivityTask(Sub_Task_Type.OFFERREWARD);
            }
            int _num = ItemBagPack.instance.GetItemNumber(goodID, Bag_Type.Bag);

            // This subscription is made in PreShow and removed in OnHide, so those two calls must
            // pair up.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, BackPackUIUpdateItem);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            if (_args.Length == 1)
            {
                bGuide = true;
            }
            // Refresh is driven only by this event; nothing else in the panel redraws the task
            // nodes.
            SingleInstance<GameEventManager>.instance.AddEvent<ProtoMessage.ResOfferRewardListMessage>(GameEventEnum.Task_OfferRefresh, Refresh);
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent<ResOfferRewardListMessage>(GameEventEnum.Task_OfferRefresh, Refresh);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, BackPackUIUpdateItem);
            // Guide mode is reset so that a later opening without an argument uses the normal
            // order.
            bGuide = false;
        }

        private void BackPackUIUpdateItem()
        {
            int number = ItemBagPack.instance.GetItemNumber(goodID, Bag_Type.Bag);
            // Applies the same counter rule as Refresh, using the curTime saved there. For
            // example, 3 owned with curTime 2 shows "3/2", hides btnAdd and loads the first
            // sprite; 1 owned shows the owned number in red, shows btnAdd and loads the other
            // sprite.
            if (number >= curTime)
            {
                textNum.text = string.Format("<color=#1C2A3AFF>{0}</color><color=#1C2A3AFF>/{1}</color>", number, curTime);
                btnAdd.gameObject.SetActive(false);

                ResourceManager.Instance.LoadSpriteAsset("anniu01_huang", (Sprite sprite) =>
                {
                    btnState.sprite = sprite;
                }, true);
            }
            else
            {
                textNum.text = string.Format("<color=#FF0000FF>{0}</color><color=#1C2A3AFF>/{1}</color>", number, curTime);
                btnAdd.gameObject.SetActive(true);

                ResourceManager.Instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                {
                    btnState.sprite = sprite;
                }, true);
            }
        }

        void Refresh(ResOfferRewardListMessage msg)
        {
            // curTime is stored first so that later backpack events compare against this message's
            // xsToken.
            curTime = msg.xsToken;
            int number = ItemBagPack.instance.GetItemNumber(goodID, Bag_Type.Bag);
            if (number >= msg.xsToken)
            {
                textNum.text = string.Format("<color=#1C2A3AFF>{0}</color><color=#1C2A3AFF>/{1}</color>", number, msg.xsToken);
                btnAdd.gameObject.SetActive(false);

                ResourceManager.Instance.LoadSpriteAsset("anniu01_huang", (Sprite sprite) =>
                {
                    btnState.sprite = sprite;
                }, true);
            }
            else
            {
                textNum.text = string.Format("<color=#FF0000FF>{0}</color><color=#1C2A3AFF>/{1}</color>", number, msg.xsToken);
                btnAdd.gameObject.SetActive(true);

                ResourceManager.Instance.LoadSpriteAsset("anniu01_hui", (Sprite sprite) =>
                {
                    btnState.sprite = sprite;
                }, true);
            }

            m_count.text = string.Format(Helper.GetLanguage(50010464), msg.xsToken);

            // textRefresh uses a different language string when xsToken is 0.
            textRefresh.text = msg.xsToken == 0 ? Helper.GetLanguage(50010465) : Helper.GetLanguage(10020218);
            List<TaskDef> list = TasksManager.instance.OfferList;
            // At most four nodes are filled, fewer if OfferList is shorter; m_nodes must hold at
            // least that many.
            int count = Mathf.Min(list.Count, 4);
            if (bGuide)
            {
                // Guide mode sorts a copy of OfferList by descending quality.
                list = new List<TaskDef>(list);
                list.Sort((TaskDef x, TaskDef y) =>
                {
                    // Negating CompareTo gives descending m_qualitys. Only the copy is sorted, so
                    // TasksManager.OfferList keeps the order the state lookup below depends on.
                    return -x.m_qualitys.CompareTo(y.m_qualitys);
                });
            }
            for (int i = 0; i < count; i++)
            {
                // Each task's state is found by its position in the unsorted OfferList, so
                // msg.taskList must be indexed like OfferList. In guide mode this still pairs each
                // node with its own task's state.
                m_nodes[i].SetInfo(list[i], msg.taskList[TasksManager.instance.OfferList.IndexOf(list[i])].state);
            }


            int idx = 0;


            foreach (TaskDef task in list)
            {
                // m_conditions splits by comma into a type at index 0 and a config id at index 1.
                // Type 2 uses a monster mesh name, type 4 uses a collectable mesh name, and any
                // other type leaves modelname empty; for example, "2,1001" loads monster 1001's
                // mesh.
                string[] s = Helper.SplitConfigStringByComma(task.m_conditions);
                int configid = int.Parse(s[1]);
                int type = int.Parse(s[0]);
                string modelname = string.Empty;
                if (type == 2)
                {
                    MonsterDef def = SingleInstance<MonsterDefManager>.instance.GetDataByID(configid);
                    modelname = def.m_meshName;
                }
                else if (type == 4)
                {
                    CollectDef def = SingleInstance<CollectDefManager>.instance.GetDataByID(configid);
                    modelname = def.m_meshName;
                }
                // Ends the whole method once four models have been started; this check follows the
                // table lookups, so a fifth task's lookups still run.
                if (idx >= 4)
                {
                    return;
                }
                // Each load is given its own preview point before it starts; each load clears that
                // point's old children first.
                int point = idx;
                idx++;
                SingleInstance<ResourceManager>.Instance.LoadGameObject(modelname, (go) =>
                {
                    // Old children are destroyed immediately rather than at frame end, so the new
                    // model is the point's only child once it is parented.
                    List<Transform> transChildList = Helper.GetChildTransform(modelPoints[point]);
                    foreach (Transform target in transChildList)
                    {
                        DestroyImmediate(target.gameObject);
                    }
                    GameObject model = GameObject.Instantiate<GameObject>(go);
                    // A null instance only logs the mesh name, and the point stays empty because
                    // its old children are already gone.
                    if (model == null)
                    {
                        Debug.Log("模型名字： " + modelname + " res not have ");
                        return;
                    }
                    if (point >= modelPoints.Length || modelPoints[point] == null)
                    {
                        return;
                    }

                    model.transform.SetParent(modelPoints[point]);
                    // Placement comes from OfferuimodelDef under the same configid: the rotation
                    // and position strings are parsed by Helper.StringToVecter3 and m_scale scales
                    // all axes equally. Without an entry the model sits at zero rotation and
                    // position with unit scale.
                    OfferuimodelDef md = SingleInstance<OfferuimodelDefManager>.instance.GetDataByID(configid);
                    if (md != null)
                    {
                        model.transform.localEulerAngles = Helper.StringToVecter3(md.m_rotation);
                        model.transform.localPosition = Helper.StringToVecter3(md.m_position);
                        model.transform.localScale = Vector3.one * md.m_scale;
                    }
                    else
                    {
                        model.transform.localEulerAngles = Vector3.zero;
                        model.transform.localPosition = Vector3.zero;
                        model.transform.localScale = Vector3.one;
                    }

                    model.name = modelname;
                    // Every transform in the model, the root included, is moved to layer 29.
                    Transform[] transList = model.GetComponentsInChildren<Transform>();
                    foreach (Transform target in transList)
                    {
                        target.gameObject.layer = 29;
                    }
                },true);
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        public void OnCloseButton()
        {
            UIManager.Instance.HideUI("ui_offerTask_panel");
        }


        public void TaskOfferCountRefresh(int count)
        {
            // A positive count asks for confirmation and then sends costType 1.
            if (count > 0)
            {
                string desc = string.Format(Helper.GetLanguage(1350166), count);
                UITipsPanel.DoSimple(desc, true, (bool b) =>
                {
                    m_msg.taskType = 1;
                    m_msg.costType = 1;
                    TCPConnection.instance.Send(m_msg.msgID, m_msg);
                });
            }
            else
            {
                // Reads the bag count of the same item id as goodID, and the two ingot balances
                // compared below.
                int itemNum = ItemBagPack.GetInstance().GetItemNumber(3000004, Bag_Type.Bag);
                int alertValue = GameDefine.offerTaskCostIngot;
                int alertValue2 = GameDefine.offerTaskCostBindIngot;
                long ingot = CurrencyManager.instance.GetCurrencyByType(Currency_Type.Ingot);
                long bindingot = CurrencyManager.instance.GetCurrencyByType(Currency_Type.IngotBindValue);

                // Order of choice: holding at least one item sends costType 0 without asking;
                // otherwise enough bound ingots confirms costType 1; otherwise enough ingots
                // confirms costType 2; otherwise a notice shows and nothing is sent. For example,
                // 0 items, bound ingots below offerTaskCostBindIngot and ingots at or above
                // offerTaskCostIngot leads to costType 2.
                if (itemNum < 1)
                {
                    if (bindingot < alertValue2)
                    {
                        if (ingot < alertValue)
                        {
                            UITipsPanel.DoSimple(Helper.GetLanguage(1310014), false, (bool b) => { });
                        }
                        else
                        {
                            string content2 = string.Format(Helper.GetLanguage(1310012), alertValue);
                            UITipsPanel.DoSimple(content2, true, (bool b) =>
                            {
                                m_msg.taskType = 1;
                                m_msg.costType = 2;
                                TCPConnection.instance.Send(m_msg.msgID, m_msg);
                            });
                        }
                    }
                    else
                    {
                        string content1 = string.Format(Helper.GetLanguage(1310013), alertValue2);
                        UITipsPanel.DoSimple(content1, true, (bool b) =>
                        {
                            m_msg.taskType = 1;
                            m_msg.costType = 1;
                            TCPConnection.instance.Send(m_msg.msgID, m_msg);
                        });
                    }
                }
                else
                {
                    m_msg.taskType = 1;
                    m_msg.costType = 0;
                    TCPConnection.instance.Send(m_msg.msgID, m_msg);
                }
            }

        }

        public void OnRefreshButton()
        {
            // Sends the request only; the display changes when Refresh next runs.
            TasksManager.instance.ReqRefreshTask(0, 1);
            Debug.Log("请求刷新次数");
        }

        public void BtnAddGood()
        {
            // Opens the get-ways panel with goodID as its argument.
            UIManager.Instance.ShowUI("ui_get_ways_panel", goodID);
        }
    }
}
