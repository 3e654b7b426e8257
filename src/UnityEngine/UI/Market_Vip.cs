/*
 * Lists the market grid count for each VIP level in a scroll view. On first enable it builds one
 * formatted line for each recharge definition with a positive m_market_grid and caches the lines
 * in descList. Each enable then writes those lines into children of the scroll content and resizes
 * the scroll area.
 */
using System.Collections.Generic;
using Util;

namespace UnityEngine.UI
{
    public class Market_Vip : MonoBehaviour
    {
        private ScrollRect view;
        private GameObject close;

        private List<string> descList = new List<string>();

        private void Awake()
        {
            close = UITools.RecursionSearch(transform, "Close").gameObject;
            view = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        }

        private void Start()
        {
            UIEventListener.Get(close).OnClick = (GameObject GO) =>
            {
                gameObject.SetActive(false);
            };
        }

        private void OnEnable()
        {
            // The lines are built only once; later enables reuse the cached strings.
            if (descList.Count == 0)
            {
                Dictionary<int, Vip_rechargeDef> keyValues = Vip_rechargeDefManager.Instance.data;
                foreach (var item in keyValues)
                {
                    // Levels with no market grids are left out of the list.
                    if (item.Value.m_market_grid <= 0)
                        continue;

                    string str = string.Format("<color=#3ba8e6>VIP{0}:   </color>" + Helper.GetLanguage(50010377),
                        item.Value.m_vipLevel, item.Value.m_market_grid);

                    descList.Add(str);
                }
            }

            int index = 0;
            foreach (var item in descList)
            {
                // Line i goes into the child obtained for index i under the content, which is
                // activated and given the text.
                Transform tran = UITools.InstantiateChild(index, view.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<Text>().text = item;
                index++;
            }
            UITools.SetScrollViewArea(view);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }
    }
}
