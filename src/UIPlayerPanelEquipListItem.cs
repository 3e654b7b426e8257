/*
 * Widget references for one equipment list row, including equip and unequip buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIPlayerPanelEquipListItem : MonoBehaviour
{
	public GameObject btnUnequip;
	public GameObject btnEquip;
	public Text textFight;
	public Text textName;
	public Image imageIcon;
	public Image imageQuality;
	public Image imageUp;
}
