/*
 * Rebuilds the refine-effect table once, in Awake. Any rows already under the layout are
 * destroyed. One row is then instantiated from the prefab for each entry the refine utility
 * returns, filling its child texts Value1, Value2 and Value3 with the entry key plus a level
 * suffix, a name, and an addition percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
namespace UI
{
    public class UIEquipRefinePanelTips :MonoBehaviour
    {
        /// <summary>
        /// 装备精炼效果详情垂直布局
        /// </summary>
        public VerticalLayoutGroup verticalLayoutGroup;

        /// <summary>
        /// 装备精炼效果详情垂直布局控件
        /// </summary>
        public GameObject verticalItemPrefab;

        void Awake()
        {
            //获取精炼条件
            var manager = EquipRefineUtils.Instance.GetRefineInfos();

            // Destroy is deferred to the end of the frame, so childCount and child indices stay
            // stable while this loop runs.
            for (int i = 0; i < verticalLayoutGroup.transform.childCount; i++)
            {
                Destroy(verticalLayoutGroup.transform.GetChild(i).gameObject);
            }
            foreach (var item in manager)
            {
                GameObject verticalItem = GameObject.Instantiate(verticalItemPrefab);
                verticalItem.transform.SetParent(verticalLayoutGroup.transform);
                // SetParent keeps the world transform by default, so scale is reset to keep rows
                // at their prefab size inside the layout.
                verticalItem.transform.localScale = Vector3.one;

                verticalItem.gameObject.SetActive(true);
                Text value1Text = verticalItem.transform.Find("Value1").GetComponent<Text>();
                Text value2Text = verticalItem.transform.Find("Value2").GetComponent<Text>();
                Text value3Text = verticalItem.transform.Find("Value3").GetComponent<Text>();

                value1Text.text = item.Key + Helper.GetLanguage(50020002);
                // Key 0 shows a fixed language text instead of the entry's name.
                if (item.Key == 0)
                {
                    value2Text.text = Helper.GetLanguage(50010255);
                }
                else
                {
                    value2Text.text = item.Value.name;
                }
                // Addition is shown as a raw number with "%", e.g. 5 becomes "5%".
                value3Text.text = Helper.GetLanguage(50010256) + "：" + item.Value.addition + "%";
            }
        }
    }
}
