/*
 * Carries a selected transformation's id, definition and activation flag to the panel.
 */
using UnityEngine;
using Util;
using Util.Network;
using UIFrameWork;
using ProtoBuf;

public class FabaoIllusionPanelPOD
{
    public bool isActivity;//是否激活
    public int transformId;
    public Fa_bao_transformDef def;
}
