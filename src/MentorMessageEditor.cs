/*
 * Edits the player's motto in a popup. Show stores the title, mentor type and a character limit
 * from config 82, then activates the object. OnEnable applies these values, subscribes to
 * Mentor_MottoCommit, and fills the placeholder from MentorManager.MessageData or a configured
 * default. Commit only sends the request; the popup closes and the cached motto changes once the
 * commit event arrives.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Resources;

public class MentorMessageEditor : MonoBehaviour
{
    private Text title;
    private Text desc;
    private InputField input;
    private Text remaining;
    private GameObject close;
    private GameObject commit;

    private int mentorType;
    private int limit;
    private string titleContent;

    private void Awake()
    {
        title = UITools.RecursionSearch(transform, "Title").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        remaining = UITools.RecursionSearch(transform, "Remaining").GetComponent<Text>();
        input= UITools.RecursionSearch(transform, "InputField").GetComponent<InputField>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        commit = UITools.RecursionSearch(transform, "Commit").gameObject;

        input.onValueChange.AddListener(OnInputFieldChange);
    }

    private void OnInputFieldChange(string value)
    {
        // Label followed by characters left: a limit of 30 with 12 typed shows 18.
        remaining.text = Helper.GetLanguage(50010118) + (limit - value.Length);
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Mentor_MottoCommit, OnCommitResult);
        title.text = titleContent;
        // The LanguageByText content is the format string, filled with two language strings chosen
        // by mentor type.
        desc.text = string.Format(desc.GetComponent<LanguageByText>().content,
            mentorType == 1 ? Helper.GetLanguage(50010400) : Helper.GetLanguage(50010401),
            mentorType == 1 ? Helper.GetLanguage(50010402) : Helper.GetLanguage(50010403));
        input.characterLimit = limit;
        // MessageData must already be set, since its motto is read here. An empty motto falls back
        // to config 86 for mentor type 1, else 85.
        input.placeholder.GetComponent<Text>().text = string.IsNullOrEmpty(BaseManager<MentorManager>.Instance.MessageData.motto)
            ? SingleInstance<GlobalDefManager>.Instance.GetDataByID(mentorType == 1 ? 86 : 85).m_value
            : BaseManager<MentorManager>.Instance.MessageData.motto;
        remaining.text = Helper.GetLanguage(50010118) + (limit - input.text.Length);
    }

    private void Start()
    {
        UIEventListener.Get(commit).OnClick = OnClickCommit;
        UIEventListener.Get(close).OnClick = go => gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Mentor_MottoCommit, OnCommitResult);
    }

    private void OnCommitResult()
    {
        // Updating the cache lets the next opening show the new motto as the placeholder.
        BaseManager<MentorManager>.Instance.MessageData.motto = input.text;
        gameObject.SetActive(false);
    }

    private void OnClickCommit(GameObject obj)
    {
        BaseManager<MentorManager>.Instance.SendMentorgCommitMottoRequest(input.text);
    }

    public void Show(int mentorType,string title)
    {
        this.titleContent = title;
        this.mentorType = mentorType;
        limit = int.Parse(SingleInstance<GlobalDefManager>.instance.GetDataByID(82).m_value);
        // The fields are set before activation because OnEnable reads them. If the object is
        // already active, Unity does not call OnEnable again, so the new values are not applied.
        gameObject.SetActive(true);
    }
}
