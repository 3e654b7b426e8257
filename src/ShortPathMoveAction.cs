/*
 * Names the action tied to a short-path move: none or attacking the target.
 */
using UnityEngine;

public enum ShortPathMoveAction
{
    None,
    AttackTarget
}
