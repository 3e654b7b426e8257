/*
 * A list of mentor candidates taken from MentorManager.MessageData.mentorRecordList. Each record
 * is shown as a row and, when the SwitchModel toggle is on, also as a 3D model lined up under
 * ModelPoint. Show forces an OnEnable refresh, which rebuilds rows and models and hides the
 * loading indicator. Switch shows the indicator and sends an update request. Entry walks the
 * player to a fixed NPC and opens its dialog. Loaded models are cached by pid across refreshes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;
using ProtoMessage;
using UIFrameWork;

public class Mentor_Select : MonoBehaviour {

    GameObject entry;
    Transform grid;
    GameObject switchOnce;
    Toggle switchModel;
    Transform modelPoint;
    int type;
    GameObject playerRaw, empty;
    /// <summary>
    /// Maps a record pid to its loaded model. It is kept across refreshes so models are reused, and
    /// SetModel destroys the ones whose pid is gone.
    /// </summary>
    Dictionary<long, GameObject> dic = new Dictionary<long, GameObject>();

    private void Awake()
    {
        entry = UITools.RecursionSearch(transform, "Entry").gameObject;
        grid = UITools.RecursionSearch(transform, "Content");
        switchOnce = UITools.RecursionSearch(transform, "Switch").gameObject;
        playerRaw = UITools.RecursionSearch(transform, "PlayerRaw").gameObject;
        switchModel = UITools.RecursionSearch(transform, "SwitchModel").GetComponent<Toggle>();
        modelPoint = UITools.RecursionSearch(transform, "ModelPoint");
        empty = UITools.RecursionSearch(transform, "Empty").gameObject;
    }

    /// <summary>
    /// 根据打开类型，刷新界面
    /// </summary>
    /// <param name="type"></param>
    public void Show(int type)
    {
        this.type = type;
        // Toggling off and on makes OnEnable run even when the panel is already visible.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        entry.transform.GetChild(0).GetComponent<Text>().text = type == 2 ? Helper.GetLanguage(50010388) : Helper.GetLanguage(50010389);
    }

    void Start ()
    {
        UIEventListener.Get(entry).OnClick = OnClickEntry;
        UIEventListener.Get(switchOnce).OnClick = OnClickSwitch;
        switchModel.onValueChanged.AddListener(OnToggle);
    }

    void OnClickSwitch(GameObject obj)
    {
        //先请求切换师徒      收到返回后再请求列表
        Util.BaseManager<MentorManager>.Instance.WaitLoading.SetActive(true);//菊花转开始
        BaseManager<MentorManager>.Instance.SendMentorgUpdateREQ(type, false);
    }

    void OnDisable()
    {
        // When only this component is disabled, this also deactivates the whole panel.
        gameObject.SetActive(false);
    }

    void OnToggle(bool isOn)
    {
        // The list is refreshed too because rows hide their portrait icon while models are shown.
        UpdateList(isOn);
        UpdateModel(isOn);
    }

    void UpdateModel(bool isOn)
    {

        // Turning models off only hides PlayerRaw; cached models stay in dic.
        playerRaw.SetActive(isOn);
        if (isOn)
        {
            SetModel();
        }
    }

    void OnClickEntry(GameObject obj)
    {
        //判断 主角在 师徒NPC 身边
        int npcID = 902006;
        // FindNpc is given a 3f distance; its callback opens the NPC tip panel only if the NPC
        // character is found. This panel closes right away without waiting for the callback.
        BaseManager<AI.MainCharacterAIHelper>.instance.FindNpc(npcID, 3f, delegate ()
        {
            //跳转npc对话
            SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
            if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
            {
                UIManager.Instance.ShowUI("ui_npc_tip_panel");
            }
        }, null, false);
        gameObject.SetActive(false);
        UIManager.Instance.HideUI("ui_friend_panel");
    }

    void OnEnable()
    {
        UpdateList(switchModel.isOn);
        UpdateModel(switchModel.isOn);
        Util.BaseManager<MentorManager>.Instance.WaitLoading.SetActive(false);//接受后关闭菊花。

    }
    void UpdateList(bool isOn)
    {
        List<Mentor> list = BaseManager<MentorManager>.instance.MessageData.mentorRecordList;
        if (list != null)
        {
            int i = 0;
            // The empty marker shows only for an empty list; a null list leaves rows and marker
            // unchanged.
            empty.SetActive(list.Count == 0);
            foreach (Mentor data in list)
            {
                Transform child = UITools.InstantiateChild(i, grid);
                child.gameObject.SetActive(true);
                // The toggle state is passed so each row hides its portrait while models are
                // shown.
                child.gameObject.GetComponent<Mentor_SelectItem>().Show(data, switchModel.isOn, type);
                i++;
            }
            for (int j = i; j < grid.childCount; j++)
            {
                grid.GetChild(j).gameObject.SetActive(false);
            }
        }
    }

    void SetModel()
    {
        List<Mentor> list = BaseManager<MentorManager>.instance.MessageData.mentorRecordList;
        List<long> pidList = new List<long>();  //判断活动中剩下的
        int idx = 0;
        if (list != null)
        {
            foreach (var data in list)
            {
                pidList.Add(data.pid);
                if (dic.ContainsKey(data.pid))
                {
                    GameObject go = dic[data.pid];
                    go.transform.SetSiblingIndex(idx);
                    // Models sit 1.37 units apart leftward by slot; for example, the third record
                    // (idx 2) goes to x = -2.74.
                    go.transform.localPosition = Vector3.left * (idx * 1.37f);
                    go.SetActive(true);
                    idx++;
                }
                else
                {
                    // Loading is asynchronous: the callback uses its own copy of the index, so a
                    // model that finishes after the loop ends still takes its own slot.
                    int slot = idx;
                    GameDefine.GetCharacterMesh((Career_Type)data.job, (Sex_Type)data.sex, data.weaponUpLevel,
                            data.IntensifyAwaken, LayerMask.NameToLayer("UIModelLayer"), data.fashionId, data.WeaponId, 0, delegate (GameObject go)
                            {
                                // A pid that repeats before its load finishes keeps only the
                                // first loaded model, because the key is only added here.
                                if (dic.ContainsKey(data.pid))
                                {
                                    Destroy(go);
                                    return;
                                }
                                UITools.AddChild(go, modelPoint);
                                go.transform.localPosition = Vector3.left * (slot * 1.37f);
                                go.SetActive(true);
                                UITools.AddModelShaderAdapter(go);
                                dic.Add(data.pid, go);
                            });
                    // idx advances before the load completes, so later records keep their own
                    // slots whatever order loads finish in.
                    idx++;
                }
            }
            // Keys are copied to an array so entries can be removed from dic inside the loop.
            foreach (var item in dic.Keys.ToArray())        //去掉活动里面没有的
            {
                if (!pidList.Contains(item))
                {
                    Destroy(dic[item]);
                    dic.Remove(item);
                }
            }
            pidList.Clear();
        }

    }
}
