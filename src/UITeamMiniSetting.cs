/*
 * Handles the two team buttons of the compact team panel. Awake finds ApplyTakeTeam and
 * TeamSetting by name, and Start, which runs after Awake, binds their clicks. The apply button
 * requests the captain role unless the player already is captain, in which case a tip shows; the
 * settings panel opens only for the captain, and anyone else gets a tip.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;

public class UITeamMiniSetting : MonoBehaviour
{
    private GameObject applyTakeTeam;
    private GameObject teamSetting;

	// Use this for initialization
	void Awake ()
	{
	    applyTakeTeam = UITools.RecursionSearch(transform, "ApplyTakeTeam").gameObject;
	    teamSetting = UITools.RecursionSearch(transform,"TeamSetting").gameObject;
	}
    private void Start()
    {
        UIEventListener.Get(applyTakeTeam).OnClick = OnClickApply;
        UIEventListener.Get(teamSetting).OnClick = OnClickSetting;
    }

    private void OnClickApply(GameObject obj)
    {
        if (BaseManager<TeamInfoManager>.Instance.IsCaptain())
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1394003));
        }
        else
        {
            BaseManager<TeamInfoManager>.Instance.RequestBecomeCaptain();
        }
    }

    private void OnClickSetting(GameObject obj)
    {
        if (BaseManager<TeamInfoManager>.Instance.IsCaptain())
        {
            UIManager.Instance.ShowUI("ui_team_setting_panel");
        }
        else
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1394004));
        }
    }
}
