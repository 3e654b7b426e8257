/*
 * Sets up one battle-type toggle: UpdateItem names the object Toggle_ plus the type number and
 * picks the label text for Life, Flag or Sky; other types keep the current label.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;


namespace UI
{
    public class UIBattlefieldItem : MonoBehaviour
    {

        Text textName;
        bool bInit;
        private void Init()
        {
            // Runs once, on the first UpdateItem, and starts the toggle off.
            textName = UITools.RecursionSearch(transform, "Label").GetComponent<Text>();
            GetComponent<Toggle>().isOn = false;
        }
        public void UpdateItem(int type)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // e.g. type 2 gives the name Toggle_2.
            name = "Toggle_"+type;
            switch ((BattleType)type)
            {
                case BattleType.Life:
                    textName.text = Helper.GetLanguage(50010186);
                    break;
                case BattleType.Flag:
                    textName.text = Helper.GetLanguage(50010187);
                    break;
                case BattleType.Sky:
                    textName.text = Helper.GetLanguage(50010188);
                    break;
                default:
                    break;
            }
        }
    }
}
