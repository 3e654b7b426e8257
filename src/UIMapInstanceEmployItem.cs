/*
 * One row in the robot hire list. It shows a robot's relationship label, name, level, career,
 * power and cost, and its toggle adds or removes the robot's config id in MapInstanceData's
 * selection. UpdateItem finds the child widgets once, on first use, and rebinds the toggle on each
 * call so the row reports the id of its latest robot.
 */
using UnityEngine.UI;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Game;

public class UIMapInstanceEmployItem: MonoBehaviour
{
    private Toggle toggle;


    private Text textRelationship;

    private Text textPlayerName;
    private Text textLevel;
    private Text textJob;
    private Text textFight;
    private Text textCost;

    private bool bInit;

    void Init()
    {
        textRelationship = transform.Find("TextRelationship").GetComponent<Text>();
        textPlayerName = transform.Find("TextPlayerName").GetComponent<Text>();
        textLevel = transform.Find("TextLevel").GetComponent<Text>();
        textJob = transform.Find("TextJob").GetComponent<Text>();
        textFight = transform.Find("TextFight").GetComponent<Text>();
        textCost = transform.Find("ImageCost/TextNum").GetComponent<Text>();
        toggle = transform.Find("ImageCost/Toggle").GetComponent<Toggle>();
        toggle.isOn = false;

    }

    /// <summary>
    /// Before the first UpdateItem the toggle has not been found yet, so this call changes nothing.
    /// </summary>
    public void SetToggle(bool btoggle)
    {
        if(toggle != null)
            toggle.isOn = btoggle;
    }


    public void UpdateItem(ProtoMessage.RobotPanelInfo info)
    {
        if(!bInit)
        {
            Init();
        }
        bInit = true;
        int id = info.configId;
        name = "Item_" + info.configId;

        // Old listeners are removed because the row is reused for other robots; otherwise a click
        // would also report earlier ids.
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener((state) => { OnToggleItem(id);});

        textRelationship.text = Helper.GetLanguage(50010356);
        textPlayerName.text = info.name.ToString();
        textLevel.text = info.level.ToString();
        textJob.text = SingleInstance<StringMananger>.instance.GetCareerName((ProtoMessage.Career_Type)info.job);
        textFight.text = info.fight.ToString();
        textCost.text = info.cost.ToString();
    }

    private void OnToggleItem(int id)
    {
        if(toggle.isOn)
        {
            // At most maxPlayers - 1 robots may be picked. For example, with maxPlayers 3 and two
            // robots already selected, the next pick shows a tip and its toggle is switched back
            // off.
            if(BaseManager<MapInstanceData>.Instance.employRobotIds.Count >= BaseManager<MapInstanceData>.Instance.maxPlayers - 1)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010357));
                toggle.isOn = false;
                return;
            }
            BaseManager<MapInstanceData>.instance.AddEmployId(id);
        }
        else
        {
            BaseManager<MapInstanceData>.instance.RemoveEmployId(id);
        }
    }
}
