/*
 * Shows which NPC the player should visit next in the examination activity, shows a running
 * elapsed-time clock, and walks the player to that NPC when clicked. Awake caches the child
 * widgets and reads the NPC id list from exam question record 1 as comma-separated strings. Show
 * takes a join response for activity 1010, picks the NPC index and restarts the timer.
 * ExamChangeNext then advances through the list until it runs out. The event handlers are added in
 * OnEnable and removed in OnDisable, so the panel only reacts to exam events while it is active.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class ExaminationEntry : MonoBehaviour
{
    private Text content;

    private Text time;

    /// <summary>
    /// Ids stay as strings from the config split; GetNPCID compares them as text and int.Parse runs
    /// only when one is used.
    /// </summary>
    List<string> npcIDs;

    GameObject button;

    int npcID;
    /// <summary>
    /// Position in npcIDs shared by GetNPCID, ExamChangeNext and Show; it starts at 0, so with no
    /// match the first id is used.
    /// </summary>
    int npcIndex;
    /// <summary>
    /// Layout position captured in Awake, restored by QuestionACK when it receives false.
    /// </summary>
    private Vector3 pos;
    private Coroutine timeC;

    private void Awake()
    {
        content = UITools.RecursionSearch(transform, "Label").GetComponent<Text>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
        button = UITools.RecursionSearch(transform, "Button").gameObject;
        npcIDs = SingleInstance<Exam_questionDefManager>.Instance.GetDataByID(1).m_npc.Split(',').ToList();
        pos = GetComponent<RectTransform>().anchoredPosition;
    }

    private void Start()
    {
        UIEventListener.Get(button).OnClick = OnClick;
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<bool>(GameEventEnum.ExamQuestionShow, QuestionACK);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.ExamChangeNext, ExamChangeNext);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.ExamFinish, ExamFinish);
        SingleInstance<GameEventManager>.Instance.AddEvent<ExamQuestionFinishResponse>(GameEventEnum.ExamQuestionFinishRes, OnFinish);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.ExamNPCNav, OnNavigationNPC);
    }

    private void OnDisable()
    {
        // Deactivating the GameObject stops its coroutines, so the handle is cleared to keep Show
        // from stopping a coroutine that is no longer running.
        timeC = null;
        SingleInstance<GameEventManager>.Instance.RemoveEvent<bool>(GameEventEnum.ExamQuestionShow, QuestionACK);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.ExamChangeNext, ExamChangeNext);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.ExamFinish, ExamFinish);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<ExamQuestionFinishResponse>(GameEventEnum.ExamQuestionFinishRes,OnFinish);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.ExamNPCNav, OnNavigationNPC);
    }

    void OnNavigationNPC()
    {
        // Same path as a button press, so the event navigates to whichever NPC is current.
        OnClick(button);
    }

    void OnFinish(ExamQuestionFinishResponse obj)
    {
        ExamFinish();
    }

    void QuestionACK(bool obj)
    {
        // True moves the panel to a fixed spot; false puts it back where Awake found it.
        GetComponent<RectTransform>().anchoredPosition = obj ? new Vector3(-548, 310) : pos;
    }

    void ExamFinish()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    void ExamChangeNext()
    {
        // Example: with three ids and index 2, the index becomes 3, which fails the bound check,
        // so the panel hides.
        npcIndex++;
        if (npcIndex < npcIDs.Count)
        {
            npcID = int.Parse(npcIDs[npcIndex]);
            content.text = string.Format(Helper.GetLanguage(50010248), SingleInstance<NpcDefManager>.Instance.GetDataByID(npcID).m_name);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnClick(GameObject go)
    {
        // The callback reads the npcID field when it runs, so an ExamChangeNext during the walk
        // changes which NPC gets selected.
        BaseManager<AI.MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
        {
            SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
            if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                UIManager.Instance.ShowUI("ui_npc_tip_panel");
        });
    }

    public void Show(ExamQuestionJoinResponse msg)
    {
        // Join responses for other activities leave the panel unchanged.
        if(msg.activityId != 1010)
        {
            return;
        }
        npcID = GetNPCID(msg.npcId);
        content.text = string.Format(Helper.GetLanguage(50010248), SingleInstance<NpcDefManager>.Instance.GetDataByID(npcID).m_name);
        // Stops any earlier clock so that repeated Show calls don't run two coroutines writing the
        // same Text.
        if (timeC != null)
            StopCoroutine(timeC);
        timeC = StartCoroutine(Timer(msg.time));
    }

    int GetNPCID(int msgNpcId)
    {
        // Zero, or an id not in the list, keeps the current npcIndex. Example: list "101,102" and
        // msgNpcId 102 set index 1 and return 102.
        if (msgNpcId != 0)
        {
            for (int i = 0; i < npcIDs.Count; i++)
            {
                if (npcIDs[i] == msgNpcId.ToString())
                {
                    npcIndex = i;
                    break;
                }
            }
        }
        return int.Parse(npcIDs[npcIndex]);
    }

    IEnumerator Timer(long msgTime)
    {
        // Converts milliseconds to whole seconds and counts up without end. Example: 65000 shows
        // "01:05"; 3725 seconds shows "01:02:05".
        int second = (int)(msgTime / 1000.0f);
        while (true)
        {
            System.TimeSpan ts = new System.TimeSpan(0, 0, second);
            if (second < 3600)
                time.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            else
                time.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);

            yield return new WaitForSeconds(1.0f);
            second++;
        }
    }
}
