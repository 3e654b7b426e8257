/*
 * Holds inspector-assigned references to the texts and images of one equipment list entry, with no
 * behavior of its own.
 */
using Game;
using UIFrameWork;
using Util;
using Util.Resources;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipListPanelItem : MonoBehaviour
{
    public UnityEngine.UI.Text textFight;
    public UnityEngine.UI.Text textName;
    public UnityEngine.UI.Image imageIcon;
    public UnityEngine.UI.Image imageQuality;
    public UnityEngine.UI.Image imageXuanzhe;
}
