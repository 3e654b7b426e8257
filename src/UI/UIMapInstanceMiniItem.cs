/*
 * Fills one row of the instance target list from a ConditionInfo. It looks up the monster
 * definition by key, writes the coloured name with progress and a state label, and binds the
 * toggle. Selecting the row then either moves the main character toward that monster or lets
 * TriggerManager pick the next target.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;
using AI;

namespace UI
{
    public class UIMapInstanceMiniItem : MonoBehaviour
    {
        /// <summary>
        /// 目标
        /// </summary>
        private Text textName;
        /// <summary>
        /// 是否存活
        /// </summary>
        private Text textBlood;

        private Toggle toggle;
        private bool bInit = false;

        /// <summary>
        /// Looks up the child widgets by name; the first UpdateItem call runs this once.
        /// </summary>
        private void Init()
        {
            textName = transform.Find("TextName").GetComponent<Text>();
            textBlood = transform.Find("TextBlood").GetComponent<Text>();
            toggle = transform.GetComponent<Toggle>();
        }

        private int curKey;
        private int curState;
        public void UpdateItem(ConditionInfo info)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;

            MonsterDef config = SingleInstance<MonsterDefManager>.instance.GetDataByID(info.key);
            // When the key has no monster definition, the GameObject name is cleared, and the
            // texts and toggle keep their previous values.
            if (config == null)
            {
                name = string.Empty;
                return;
            }

            name = string.Format("<color=#02E5F3>{0}</color>", config.m_name);
            // States 0 and 1 show plain progress such as (2/5); state 2 also colours the progress.
            // Any other state leaves both texts unchanged.
            switch (info.state)
            {
                
                case 0:
                    textBlood.text = Helper.GetLanguage(820);
                    textName.text = name + string.Format("({0}/{1})", info.curValue, info.value);
                    break;
                case 1:
                    curKey = info.key;
                    textBlood.text = Helper.GetLanguage(821);
                    textName.text = name + string.Format("({0}/{1})", info.curValue, info.value);
                    break;
                case 2:
                    textBlood.text = Helper.GetLanguage(822);
                    textName.text = name + string.Format("<color=#EC933DFF>({0}/{1})</color>", info.curValue, info.value);
                    break;
            }
            // curState is saved for the toggle handler, which chooses its action from it.
            curState = info.state;
            int configid = config.m_id;
            // Removing the old listeners first keeps one handler per row when UpdateItem is called
            // again. The lambda captures this call's config id.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener((state) => { if (state) OnClickValueChanged(configid); });

            GetComponent<RectTransform>().sizeDelta = new Vector2(210f, 23f);
        }

        /// <summary>
        /// States 0 and 2 hand target choice to TriggerManager. State 1 looks up a monster with
        /// this config id. If one is found, the main character moves to its position and fights,
        /// with 3f passed as the second argument. If none is found, TriggerManager picks the next
        /// target.
        /// </summary>
        private void OnClickValueChanged(int configid)
        {
            if (curState == 0)
            {
                TriggerManager.instance.AutoFindNextTarget();
            }
            else if (curState == 2)
            {
                TriggerManager.instance.AutoFindNextTarget();
            }
            else if (curState == 1)
            {
                
                Monster m = BaseManager<CharacterManager>.instance.GetMonsterByConfig(configid);
                if (m == null)
                {
                    TriggerManager.instance.AutoFindNextTarget();
                }else{
                    BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPosAndFight(m.transform.position, 3f);
                } 
            }
        }
    }
}
