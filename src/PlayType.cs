/*
 * Names five play modes, numbered 0 to 4 in declaration order.
 */
using UnityEngine;

public enum PlayType
{        //normal播放普通动画，Bind随着目标角色移动
    Normal,
    Bind,
    BindPosition,
    Track,
    Motion,
}
