/*
 * Shows the player's current mentor or apprentice relation, read from MentorManager's
 * alreadyMentor record. Show stores the relation type and restarts the object so that OnEnable
 * fills in the partner's name, level, guild, declaration, job icon, online mark, experience texts,
 * condition list and 3D model. The condition pass sets _progress and targetCount, which
 * OnClickEntry later checks before it walks the player to an NPC. Entry and Break send server
 * requests through MentorManager, with request codes chosen from the stored type.
 */
using ProtoMessage;
using System.Collections.Generic;
using UI;
using Util;
using Util.Resources;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

public class Mentor_Infomation : MonoBehaviour
{
    int type; //关系类型 3.师傅信息  4.徒弟信息

    Text name, level, guild, message;
    GameObject help, entry, _break;
    GameObject tag1, tag2;// 1:师傅信息 , 2徒弟信息
    Transform modelPoint;
    Text progress, desc1, desc2;
    Transform grid;
    GameObject helpView;
    Image job;
    GameObject online;

    /// <summary>
    /// Both are set by SetConditionList. targetCount comes from global def 100 and _progress counts
    /// conditions whose alreadyCount equals totalCount; OnClickEntry compares the two.
    /// </summary>
    private int targetCount;
    private int _progress;

    /// <summary>
    /// pid of the model now under modelPoint, so SetModel can skip reloading when the same partner
    /// is shown again.
    /// </summary>
    long playerId;


    /// <summary>
    /// Name and Progress are looked up with Find, so they must be direct children. HelpView, Tag1
    /// and Tag2 are searched from the parent, so they sit outside this panel's own subtree.
    /// </summary>
    void Awake()
    {
        name = transform.Find("Name").GetComponent<Text>();
        level = UITools.RecursionSearch(this.transform, "Level").GetComponent<Text>();
        guild = UITools.RecursionSearch(this.transform, "Guild").GetComponent<Text>();
        message = UITools.RecursionSearch(this.transform, "Message").GetComponent<Text>();
        progress = transform.Find("Progress").GetComponent<Text>();
        job = UITools.RecursionSearch(this.transform, "Job").GetComponent<Image>();
        online = UITools.RecursionSearch(this.transform, "Online").gameObject;

        help = UITools.RecursionSearch(this.transform, "Help").gameObject;
        entry = UITools.RecursionSearch(this.transform, "Entry").gameObject;
        _break = UITools.RecursionSearch(this.transform, "Break").gameObject;

        helpView = UITools.RecursionSearch(this.transform.parent, "HelpView").gameObject;

        tag1 = UITools.RecursionSearch(this.transform.parent, "Tag1").gameObject;
        tag2 = UITools.RecursionSearch(this.transform.parent, "Tag2").gameObject;

        modelPoint = UITools.RecursionSearch(this.transform, "ModelPoint");

        grid = UITools.RecursionSearch(this.transform, "Content");
        desc1 = UITools.RecursionSearch(this.transform, "Desc1").GetComponent<Text>();
        desc2 = UITools.RecursionSearch(this.transform, "Desc2").GetComponent<Text>();
    }

    /// <summary>
    /// Handlers are bound once, in Start; each click reads type and the manager data at the time of
    /// the click.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(help).OnClick = OnClickHelpView;
        UIEventListener.Get(entry).OnClick = OnClickEntry;
        UIEventListener.Get(_break).OnClick = OnClickBreak;
    }

    /// <summary>
    /// 新手帮助
    /// </summary>
    void OnClickHelpView(GameObject obj)
    {
        helpView.SetActive(true);
    }

    /// <summary>
    /// 进入组队
    /// </summary>
    void OnClickEntry(GameObject obj)
    {
        //埋点
        RedPointsDataManager.Instance.Click(0, 0, TrackPointType.Formally);

        // Once the relation has graduated (isOutMaster), the completion check below is skipped and
        // the player gets a confirm dialog instead.
        if (MentorManager.instance.MessageData.alreadyMentor.isOutMaster)
        {
            UITipsPanel.DoSimple(string.Format(Util.Helper.GetLanguage(1370048)), true, (bool b) =>
            {
                // Type 3 sends code 1 and any other type sends 2; the break request below uses the
                // opposite mapping.
                MentorManager.Instance.SendMentorgAutoRequest(type == 3 ? 1 : 2);
            }, null);
            return;
        }

        // Example: with 3 of 4 conditions complete and targetCount 4, this shows the move tip and
        // stops.
        if (_progress < targetCount)
        {
            Game.GameEventManager.instance.OnEvent<string>(Game.GameEventEnum.MoveTips, Util.Helper.GetLanguage(1370013));
            return;
        }

        int npcID = 902006;
        // Pathfinds to the NPC; on arrival the NPC is selected and its tip panel opens only if a
        // character with that config ID is found.
        AI.MainCharacterAIHelper.instance.FindNpc(npcID, 3, new System.Action(() =>
            {
                Game.GameGlobalData.instance.SelectCharacter = Game.CharacterManager.instance.GetNPCByConfigID(npcID);
                if (Game.GameGlobalData.instance.SelectCharacter != null)
                {
                    UIFrameWork.UIManager.Instance.ShowUI("ui_npc_tip_panel");
                }
            }), null, false);

        // Both this panel and the friend panel are hidden right away, before pathfinding finishes.
        gameObject.SetActive(false);
        UIFrameWork.UIManager.Instance.HideUI("ui_friend_panel", false);
    }

    /// <summary>
    /// 解除
    /// </summary>
    void OnClickBreak(GameObject obj)
    {
        if (MentorManager.instance.MessageData.alreadyMentor.isOutMaster)
        {
            UITipsPanel.DoSimple(string.Format(Util.Helper.GetLanguage(1370047)), true, (bool b) =>
              {
                  // Type 3 sends 2 and any other type sends 1, the reverse of the auto request in
                  // OnClickEntry.
                  MentorManager.Instance.SendMentorgDisengagementRequest(type == 3 ? 2 : 1);
              }, null);
        }
        else
        {
            // The message takes the second comma-separated field of global def 97, so that value
            // needs at least two fields or Split(',')[1] throws, plus the value of def 33.
            UITipsPanel.DoSimple(string.Format(Util.Helper.GetLanguage(1370030), Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(97).m_value.Split(',')[1], Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(33).m_value), true, (bool b) =>
            {
                MentorManager.Instance.SendMentorgDisengagementRequest(type == 3 ? 2 : 1);
            }, null);
        }
    }

    void OnEnable()
    {
        // A missing relation hides the panel at once, so none of the fields below are filled.
        AlreadyMentor data = MentorManager.instance.MessageData.alreadyMentor;

        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }

        online.SetActive(data.Mentor.isLogin);

        name.text = data.Mentor.pname;
        // The def 42 value is scaled by 100 for display, e.g. "0.2" gives "20".
        string rate = (float.Parse(Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(42).m_value) * 100).ToString();
        // At zero remainingExp, text 1370044 is filled from def 99 for type 3 or def 98 otherwise;
        // above zero, text 1370042 gets the scaled rate.
        desc1.text = string.Format(Helper.GetLanguage(data.remainingExp == 0 ? 1370044 : 1370042), data.remainingExp == 0 ? Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(type == 3 ? 99 : 98).m_value : rate);
        if (data.remainingExp == 0)
        {
            desc2.text = Helper.GetLanguage(1370045);
        }
        else
        {
            desc2.text = string.Format(Helper.GetLanguage(1370043), data.remainingExp);
        }

        level.text = data.Mentor.level + Util.Helper.GetLanguage(50020002);
        guild.text = (Util.Helper.GetLanguage(60001169) + ":" + data.Mentor.guildName) == string.Empty ? Util.Helper.GetLanguage(50020020) : data.Mentor.guildName;
        message.text = data.Mentor.declaration;

        string spriteName = GameDefine.GetCareerIconName2((Career_Type)data.Mentor.job);
        Util.SingleInstance.SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(spriteName, (s) =>
        {
            job.sprite = s;
        }, true);

        // This must run before any click on Entry, since it sets the values OnClickEntry checks.
        SetConditionList(data.conditionList);

        // Only the first child's Text is relabelled; the two tags switch so that exactly one of
        // them shows, according to type.
        entry.transform.GetChild(0).GetComponent<Text>().text = type == 3 ? Util.Helper.GetLanguage(50010379) : Util.Helper.GetLanguage(50010380);
        tag2.gameObject.SetActive(type != 3);
        tag1.gameObject.SetActive(type == 3);
        SetModel(data.Mentor);
    }

    /// <summary>
    /// 设置条件
    /// </summary>
    void SetConditionList(List<Condition> list)
    {
        // int.Parse throws if def 100 is not an integer; the target is read again on every
        // refresh.
        targetCount = int.Parse(Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(100).m_value);
        _progress = 0;

        if (list != null)
        {
            int i = 0;
            foreach (var item in list)
            {
                // Grid children are reused by index, so item i always goes into the i-th child.
                var child = UITools.InstantiateChild(i, grid);
                child.gameObject.SetActive(true);
                SetConditionItem(child, item);
                // Only an exact match counts as done; alreadyCount above totalCount does not raise
                // _progress.
                if (item.alreadyCount == item.totalCount)
                {
                    ++_progress;
                }
                ++i;
            }

            // Leftover children from a longer earlier list are hidden. If list is null, this is
            // skipped and the old rows stay as they were.
            for (int j = i; j < grid.childCount; j++)
            {
                grid.GetChild(j).gameObject.SetActive(false);
            }
        }

        // The denominator is the number of conditions, not targetCount, so 2 of 5 done against a
        // target of 3 shows "2/5" in red.
        progress.text = string.Format("{0}/{1}", _progress, list != null ? list.Count : 0);
        // Green (40,140,56) once the completed count reaches the target, red otherwise.
        progress.color = _progress >= targetCount ? new Color(40f / 255, 140f / 255, 56f / 255) : Color.red;
    }

    /// <summary>
    /// 设置某一条件
    /// </summary>
    void SetConditionItem(Transform t, Condition data)
    {
        // The condition def is looked up by cid and its m_languge text is used, so every cid sent
        // needs a matching def.
        MentorConditionDef conditionData = MentorConditionDefManager.instance.GetDataByID(data.cid);

        t.Find("Name").GetComponent<Text>().text = Helper.GetLanguage(conditionData.m_languge);
        Text progress = t.Find("Progress").GetComponent<Text>();
        progress.text = string.Format("{0}/{1}", data.alreadyCount, data.totalCount);
        // A finished condition shows its check image and hides its count text; an unfinished one
        // does the opposite.
        t.Find("Image").gameObject.SetActive(data.alreadyCount == data.totalCount);
        progress.gameObject.SetActive(!(data.alreadyCount == data.totalCount));
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="type"></param>
    public void Show(int type)
    {
        // Deactivating and then reactivating forces OnEnable to run again with the new type, even
        // if the panel is already open.
        this.type = type;
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置展示形象
    /// </summary>
    void SetModel(Mentor data)
    {
        // Showing the same partner again keeps the existing model and skips the mesh load.
        if (playerId == data.pid)
        {
            return;
        }

        // Only child 0 is destroyed, so modelPoint is expected to hold at most one model.
        if (modelPoint.childCount > 0)
        {
            GameObject.Destroy(modelPoint.GetChild(0).gameObject);
        }

        playerId = data.pid;

        // The mesh loads asynchronously; the callback parents it under modelPoint at the local
        // origin on the UI model layer.
        GameDefine.GetCharacterMesh((Career_Type)data.job, (Sex_Type)data.sex, data.weaponUpLevel, data.IntensifyAwaken, LayerMask.NameToLayer("UIModelLayer"), data.fashionId, data.WeaponId, 0, isRes =>
        {
            {
                GameObject go = isRes;
                UITools.AddChild(go, modelPoint);
                go.transform.localPosition = Vector3.zero;
                go.SetActive(true);
                UITools.AddModelShaderAdapter(go);
            }
        });
    }
}
