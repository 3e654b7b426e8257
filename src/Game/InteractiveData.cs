/*
 * Keeps the last person-panel response and helps build that panel's interaction buttons.
 * SortWeightList puts button types in a fixed display order and drops any button whose weight is
 * already taken. GetTypeForCN_ZH turns a button type into display text through a language-table
 * id. FilterList keeps only the buttons named in a comma-separated list from an Interactive_filter
 * config row. The three helpers share no state with each other or with the stored message, and
 * Init, Dispose and Free do nothing.
 */
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UnityEngine;
using System.Linq;
using System;
namespace Game
{
    //互动数据
    public class InteractiveData : BaseManager<InteractiveData>
    {
        //当前消息数据
        private PersonPanelInfoResponse msg;

        public InteractiveData()
        {

        }

        /// <summary>
        /// A plain get/set wrapper over msg; nothing in this class reads the stored response.
        /// </summary>
        public PersonPanelInfoResponse MessageData
        {
            get { return msg; }
            set { msg = value; }
        }

        public override void Init()
        {

        }

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }

        //排序权重
        public List<Person_Button_Type> SortWeightList(List<Person_Button_Type> list)
        {
            // Weights are used as dictionary keys, so each weight can hold only one button; the
            // first one with a given weight wins.
            List<Person_Button_Type> newList = new List<Person_Button_Type>();
            Dictionary<int, Person_Button_Type> dic = new Dictionary<int, Person_Button_Type>();
            foreach (var item in list)
            {
                // Any type not named in the switch, such as Team_Become_Leader, keeps -1 and so
                // sorts before every other button. Only one such button survives.
                int weight = -1;
                switch (item)
                {
                    case Person_Button_Type.Common_View_Equip:
                        weight = 1;
                        break;
                    case Person_Button_Type.Common_Send_Message:
                        weight = 2;
                        break;
                    case Person_Button_Type.Common_Give_Gift:
                        weight = 3;
                        break;
                    case Person_Button_Type.Guild_Invite:
                    case Person_Button_Type.Guild_Apply:
                        weight = 4;
                        break;
                    case Person_Button_Type.Team_Apply:
                    case Person_Button_Type.Team_Join:
                    case Person_Button_Type.Team_Follow_Captain:
                    case Person_Button_Type.Team_Follow_Cancel:
                    case Person_Button_Type.Team_Follow_Invite:
                        weight = 5;
                        break;
                    case Person_Button_Type.Team_Ban:
                        weight = 7;
                        break;
                    case Person_Button_Type.Team_Leader_Change:
                        weight = 8;
                        break;
                    case Person_Button_Type.Friend_Add:
                    case Person_Button_Type.Friend_Delete:
                        weight = 9;
                        break;
                    case Person_Button_Type.Deal_Show_Stall:
                        weight = 10;
                        break;
                    case Person_Button_Type.Deal_Target:
                        weight = 11;
                        break;
                    case Person_Button_Type.Black_Join:
                    case Person_Button_Type.Black_Remove:
                        weight = 12;
                        break;
                    case Person_Button_Type.Common_Player_Report:
                        weight = 13;
                        break;
                    case Person_Button_Type.Duel_Target:
                        weight = 14;
                        break;
                    case Person_Button_Type.Melt_Yuan:
                        weight = 15;
                        break;
                }
                // Buttons that share a weight drop out. For example, [Friend_Add,
                // Common_View_Equip, Friend_Delete] gives weights 9, 1, 9. Friend_Delete is logged
                // and dropped, and the result is [Common_View_Equip, Friend_Add].
                if (!dic.ContainsKey(weight))
                {
                    dic.Add(weight, item);
                }
                else
                {
                    Debug.Log(string.Format("权重列表重复=AlreadyExistance:{0}|NewAdd:{1}", dic[weight], item));
                }
            }
            // The pairs are copied out because a Dictionary keeps no order; sorting by key gives
            // an ascending weight order.
            List<KeyValuePair<int, Person_Button_Type>> sortList = new List<KeyValuePair<int, Person_Button_Type>>(dic);
            sortList.Sort(Compare);
            foreach (KeyValuePair<int, Person_Button_Type> item in sortList)
            {
                newList.Add(item.Value);
            }
            dic.Clear();
            sortList.Clear();
            return newList;
        }

        /// <summary>
        /// Sorts in ascending order of weight. The keys only range from -1 to 15, so the
        /// subtraction cannot overflow.
        /// </summary>
        private int Compare(KeyValuePair<int, Person_Button_Type> x, KeyValuePair<int, Person_Button_Type> y)
        {
            return x.Key - y.Key;
        }

        //获取类型对应中文();
        public string GetTypeForCN_ZH(Person_Button_Type t)
        {
            // A type not in the switch keeps -1, which is then looked up like any other id.
            int id = -1;
            switch (t)
            {
                case Person_Button_Type.Common_View_Equip:
                    id = 6010101;
                    break;
                case Person_Button_Type.Common_Send_Message:
                    id = 6010102;
                    break;
                case Person_Button_Type.Common_Give_Gift:
                    id = 6010103;
                    break;
                case Person_Button_Type.Guild_Invite:
                    id = 6010104;
                    break;
                case Person_Button_Type.Guild_Apply:
                    id = 6010105;
                    break;
                case Person_Button_Type.Team_Ban:
                    id = 6010126;
                    break;
                case Person_Button_Type.Team_Leader_Change:
                    id = 6010127;
                    break;
                case Person_Button_Type.Team_Apply:
                    id = 6010106;
                    break;
                case Person_Button_Type.Team_Join:
                    id = 6010107;
                    break;
                case Person_Button_Type.Team_Follow_Captain:
                    id = 6010108;
                    break;
                case Person_Button_Type.Team_Follow_Cancel:
                    id = 6010109;
                    break;
                case Person_Button_Type.Team_Follow_Invite:
                    id = 6010110;
                    break;
                case Person_Button_Type.Friend_Add:
                    id = 6010111;
                    break;
                case Person_Button_Type.Friend_Delete:
                    id = 6010112;
                    break;
                case Person_Button_Type.Deal_Show_Stall:
                    id = 6010113;
                    break;
                case Person_Button_Type.Deal_Target:
                    id = 6010114;
                    break;
                case Person_Button_Type.Black_Join:
                    id = 6010115;
                    break;
                case Person_Button_Type.Black_Remove:
                    id = 6010116;
                    break;
                case Person_Button_Type.Common_Player_Report:
                    id = 6010117;
                    break;
                case Person_Button_Type.Duel_Target:
	                    id = 6010129;
	                    break;
                case Person_Button_Type.Melt_Yuan:
	                    id = 6010130;
	                    break;
                case Person_Button_Type.Team_Become_Leader:
                    id = 6010132;
                    break;
            }
            // If the id has no language row, the id itself is returned as text, for example
            // "6010101" or "-1", so the button still shows something.
            LanguageDef def = SingleInstance<LanguageDefManager>.instance.GetDataByID(id);
            if (def == null)
            {
                Debug.Log(id + "not find in language.xls");
                return id.ToString();
            }
            return def.m_chinese;
        }


        //查出列表里和过滤列表中相同的项
        public List<Person_Button_Type> FilterList(List<Person_Button_Type> list, int filterType)
        {
            // The config row must exist and every comma-separated entry must be an integer;
            // otherwise the lookup result is null or Int32.Parse throws.
            Interactive_filterDef def = SingleInstance<Interactive_filterDefManager>.Instance.GetDataByID(filterType);
            List<string> filterList = def.m_filterList.Split(',').ToList<string>();
            List<Person_Button_Type> newList = new List<Person_Button_Type>();
            // The output follows the order of the config list, not the input list. For example,
            // the filter "3,1" and the input [1,2,3] give [3,1]. An input type listed twice
            // appears twice.
            foreach (string item in filterList)
            {
                int typeId = System.Int32.Parse(item);
                foreach (Person_Button_Type buttonType in list)
                {
                    if (typeId == (int)buttonType)
                        newList.Add(buttonType);
                }
            }
            return newList;
        }
    }
}
