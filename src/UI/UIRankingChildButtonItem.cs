/*
 * One sub-category button in a ranking list: it shows the second-level name of a RankingDef and
 * keeps its sub type, which the parent button matches against its remembered selection.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class UIRankingChildButtonItem : MonoBehaviour
	{
		public Toggle toggle;

		public Text text;

		[HideInInspector]
		public int m_sub_type;

		public void UpdateUI(RankingDef rankingDef)
		{
			this.text.text = rankingDef.m_type_name2;
			this.m_sub_type = rankingDef.m_sub_type;
		}
	}
}
