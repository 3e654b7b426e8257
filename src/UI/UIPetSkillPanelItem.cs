/*
 * Holds references to a left and a right child object of a pet skill panel row.
 */
using UnityEngine;

namespace UI
{
	public class UIPetSkillPanelItem : MonoBehaviour
	{
		public GameObject leftItem;

		public GameObject rightItem;
	}
}
