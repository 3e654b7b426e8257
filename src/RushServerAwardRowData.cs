/*
 * Plain data row pairing an award item ID with an integer state.
 */
using Game;
using ProtoMessage;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;


public class RushServerAwardRowData
{
    public int itemId;
    public int state;
}
