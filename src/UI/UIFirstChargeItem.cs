/*
 * Holds references to a grid layout and an item template, and has no logic.
 */
using System.Runtime.CompilerServices;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    public class UIFirstChargeItem:MonoBehaviour
    {
        public GridLayoutGroup gridLayoutGroup;
        public GameObject gridItem;
    }
}
