/*
 * References for one detail row: active/inactive backgrounds and grade, property and value texts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI {
	public class UISlotAwakenDetailItem : MonoBehaviour {

		public GameObject bgBoardActive;

		public GameObject bgBoardInactive;
	
		public Text textGrade;

		public Text textProperty;

		public Text textValue;
	}
}
