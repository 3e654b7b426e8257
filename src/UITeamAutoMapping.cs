/*
 * Shows or hides the GameObject it sits on as the player's own team changes, listening to team
 * update and team quit events from Awake until OnDestroy. A Square-type panel hides once the
 * player's team has any related members, and shows again when the team is gone or empty. A null
 * team after a quit shows the panel for either type.
 */
using System;
using Game;
using UnityEngine;
using Util.SingleInstance;

/// <summary>
///     放在任意面板上，根据组类型， 在不显示队伍信息界面时，自动弹出。
/// </summary>
public class UITeamAutoMapping : MonoBehaviour
{
    /// <summary>
    ///     要显示的队伍信息类型
    /// </summary>
    [SerializeField] private UITeamAutoMapping.Type type;

    private void Awake()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.TeamSelf_Update, OnMyTeamUpdate);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Team_Quit, OnTeamQuit);
    }

    // Destroy
    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.TeamSelf_Update, OnMyTeamUpdate);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Team_Quit, OnTeamQuit);
    }

    private void OnMyTeamUpdate()
    {
        ProtoMessage.TeamInfo info = TeamInfoManager.Instance.GetSelfTeamInfo();
        // Only Square panels react to updates; MyTeam panels are left as they are.
        if (info != null && info.relationObjects.Count != 0 && type == UITeamAutoMapping.Type.Square)
        {
            // 自动退出
            gameObject.SetActive(false);
        }
    }

    private void OnTeamQuit()
    {
        ProtoMessage.TeamInfo info = TeamInfoManager.Instance.GetSelfTeamInfo();
        if (info == null || (info.relationObjects.Count == 0 && type == UITeamAutoMapping.Type.Square))
        {
            // 自动加载队伍面板
            gameObject.SetActive(true);
        }
    }

    private enum Type
    {
        Square = 0,
        MyTeam = 1
    }
}
