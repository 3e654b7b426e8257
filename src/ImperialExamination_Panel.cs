/*
 * Runs a quiz-style exam panel on top of AnswerQuestion. PreShow takes the exam type from its
 * first argument, keeps the canvas off and asks the server for the question list; QuestionACK then
 * reveals the panel and stores the question ids. Each answer click sends a select request, and
 * SelectACK updates score, correct count and experience and starts the base Result coroutine,
 * while a finish response shows the completion view. The type, npcID and questions fields are
 * shared by all handlers, so PreShow must run before any response arrives. Replies reach the panel
 * only while it is enabled, through the subscriptions made in OnEnable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ImperialExamination_Panel : AnswerQuestion
{
    /// <summary>
    /// The exam type selects the activity id, title and completion behaviour; World has no case in
    /// GetActiveID or GetTitle, so it yields activity id 0 and an empty title.
    /// </summary>
    public enum ExaminationType
    {
        /// <summary>
        /// 乡试
        /// </summary>
        LocalExamination,
        /// <summary>
        /// 殿试
        /// </summary>
        Examination,
        /// <summary>
        /// 终试
        /// </summary>
        FinalImperialExamination,
        /// <summary>
        /// 天下官员考试
        /// </summary>
        World
    }


    Text score;
    Text title;
    Text rightCount;
    Text totalExp;

    /// <summary>
    /// NPC id sent with requests; it stays 0 unless an Examination PreShow received a second
    /// argument, and IsComplete compares it with the last entry of npcIDs.
    /// </summary>
    int npcID;
    /// <summary>
    /// Comma-separated NPC ids read from row 1 of the exam question table and kept as strings; only
    /// the last entry is consulted, in IsComplete.
    /// </summary>
    List<string> npcIDs;

    Transform background;
    protected override void OnAwake()
    {
        background = transform.Find("background");
        score = UITools.RecursionSearch(this.transform, "Score").GetComponent<Text>();
        title = UITools.RecursionSearch(this.transform, "Title").GetComponent<Text>();
        rightCount = UITools.RecursionSearch(this.transform, "RightCount").GetComponent<Text>();
        totalExp = UITools.RecursionSearch(this.transform, "TotalExp").GetComponent<Text>();
        npcIDs = Exam_questionDefManager.Instance.GetDataByID(1).m_npc.Split(',').ToList<string>();
        // The answer area stays hidden until a non-empty question list has arrived.
        active.SetActive(false);
    }

    /// <summary>
    /// Kept across shows: if PreShow gets no arguments, the type from the previous show is reused.
    /// </summary>
    ExaminationType type;
    public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        // The canvas stays off until QuestionACK receives real questions, so an empty list closes
        // the panel without it ever becoming visible.
        GetComponent<Canvas>().enabled = false;
        if (_args.Length > 0)
        {
            // The argument is parsed from its string form, so an int or a numeric string both
            // work, e.g. "1" gives Examination.
            type = (ExaminationType)int.Parse(_args[0].ToString());
        }

        ProtoMessage.ExamQuestionListRequest msg = new ProtoMessage.ExamQuestionListRequest();
        msg.activityId = GetActiveID();
        if (type == ExaminationType.Examination)
        {
            // Only the Examination type reads a second argument: the NPC whose tip panel is hidden
            // and whose id goes into the request.
            if (_args.Length > 1)
            {
                UIFrameWork.UIManager.Instance.HideUI("ui_npc_tip_panel", false);
                npcID = int.Parse(_args[1].ToString());
                msg.npcId = npcID;
            }
            else
            {
                Debug.Log("NPC表里没有配置打开UI参数:npcid");
            }


        }
        else if (type == ExaminationType.FinalImperialExamination)
        {
            UIFrameWork.UIManager.Instance.HideUI("ui_npc_tip_panel", false);
        }
        else
        {
            // LocalExamination and World start with the background and answer area hidden;
            // QuestionACK switches both back on.
            background.gameObject.SetActive(false);
            active.SetActive(false);
        }
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.ExamQuestionListReq, msg);
    }
    public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        mask.SetActive(false);
    }

    /// <summary>
    /// Maps the exam type to the activity id sent with both list and select requests; a type
    /// without a case, such as World, gives 0.
    /// </summary>
    int GetActiveID()
    {
        switch (type)
        {
            case ExaminationType.LocalExamination:
                return 1008;
            case ExaminationType.Examination:
                return 1010;
            case ExaminationType.FinalImperialExamination:
                return 1011;
        }
        return 0;
    }
    /// <summary>
    /// Handlers are added on enable and removed with the same delegates on disable, so hiding and
    /// showing the panel again does not deliver each response twice.
    /// </summary>
    void OnEnable()
    {
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ExamQuestionSelectResponse>(Game.GameEventEnum.ExamQuestionSelectRes, SelectACK);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ExamQuestionListResponse>(Game.GameEventEnum.ExamQuestionListRes, QuestionACK);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ExamQuestionFinishResponse>(Game.GameEventEnum.ExamQuestionFinishRes, Finish);
    }
    void OnDisable()
    {
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ExamQuestionSelectResponse>(Game.GameEventEnum.ExamQuestionSelectRes, SelectACK);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ExamQuestionListResponse>(Game.GameEventEnum.ExamQuestionListRes, QuestionACK);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ExamQuestionFinishResponse>(Game.GameEventEnum.ExamQuestionFinishRes, Finish);
    }
    void Finish(ProtoMessage.ExamQuestionFinishResponse obj)
    {
        ShowComplete();
    }

    void QuestionACK(ProtoMessage.ExamQuestionListResponse obj)
    {

        // An empty question list closes the panel at once through the same path as the close
        // button.
        if (obj.question.Count == 0)
        {
            OnClickClose(close);
            return;
        }
        GetComponent<Canvas>().enabled = true;
        // Broadcasts that the exam is on screen; OnClickClose sends the matching false.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent<bool>(Game.GameEventEnum.ExamQuestionShow, true);

        // The activity panel is hidden while answering; only closing a LocalExamination turns it
        // back on.
        UIFrameWork.UIBase panel = UIFrameWork.UIManager.Instance.GetPanel("ui_activity_panel");
        if (panel != null)
        {
            panel.gameObject.SetActive(false);
        }
        background.gameObject.SetActive(true);
        active.SetActive(true);

        #region 正确显示数据


        questions = new List<int>();
        // The server's index lets an exam resume partway, e.g. index 3 starts on the fourth
        // question.
        currentIndex = obj.index;
        foreach (ProtoMessage.ExamQuestion item in obj.question)
        {
            // Only model ids are kept; GetQustion looks up text, options and answer in the
            // question bank table when a question is needed.
            questions.Add(item.modelId);
        }

        title.text = GetTitle();
        active.SetActive(true);
        complete.SetActive(false);
        score.text = obj.point.ToString();
        rightCount.text = string.Format("{0}", obj.rightCount);
        totalExp.text = obj.exp.ToString();
        Show();
        #endregion
    }

    protected override void OnClickAnswer(GameObject go)
    {
        base.OnClickAnswer(go);

        ProtoMessage.ExamQuestionSelectRequest msg = new ProtoMessage.ExamQuestionSelectRequest();
        msg.activityId = GetActiveID();
        msg.modelId = questions[currentIndex];
        // The chosen option is identified by the clicked button's position among its siblings, so
        // option buttons must be in the same order as the options from the table.
        msg.index = go.transform.GetSiblingIndex();
        msg.npcId = npcID;

        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.ExamQuestionSelectReq, msg);



    }

    string GetTitle()
    {
        switch (type)
        {
            case ExaminationType.LocalExamination:
                return Util.Helper.GetLanguage(50010297);
            case ExaminationType.Examination:
                return Util.Helper.GetLanguage(50010298);
            case ExaminationType.FinalImperialExamination:
                return Util.Helper.GetLanguage(50010299);
        }

        return string.Empty;
    }


    void SelectACK(ProtoMessage.ExamQuestionSelectResponse msg)
    {
        // Stores the new total in the base field _score before starting the base Result coroutine.
        _score = msg.point;
        StartCoroutine(Result());
        score.text = string.Format("{0}", msg.point);
        rightCount.text = string.Format("{0}", msg.rightCount);
        totalExp.text = msg.exp.ToString();
    }
    protected override void Show()
    {
        base.Show();
        // Progress is one-based: currentIndex 2 with 10 questions passes 3 and 10 to the format
        // string.
        progress.text = string.Format(Util.Helper.GetLanguage(50010300), currentIndex + 1, questions.Count);
    }
    /// <summary>
    /// An Examination at the last NPC in npcIDs raises ExamChangeNext and returns true;
    /// LocalExamination and FinalImperialExamination return true; any other case, such as an
    /// Examination at an earlier NPC or World, raises ExamChangeNext, hides the panel and returns
    /// false.
    /// </summary>
    protected override bool IsComplete()
    {
        if (npcIDs[npcIDs.Count - 1] == npcID.ToString() && type == ExaminationType.Examination)
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.ExamChangeNext);
            return true;
        }
        else
        {
            if (type == ExaminationType.LocalExamination || type == ExaminationType.FinalImperialExamination)
            {
                return true;
            }
            else
            {
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.ExamChangeNext);
                HideSelf();
                return false;
            }
        }
    }

    protected override void SetCompleteText(int score)
    {
        Text text = complete.GetComponent<Text>();
        int id = 0;
        // Picks a language row by score band: below 60, 60 to 79, 80 to 99, and 100 or more; e.g.
        // 75 selects 1310002, and the score fills the {0} slot of that row's text.
        if (score < 60)
        {
            id = 1310001;
        }
        else if (score < 80)
        {
            id = 1310002;
        }
        else if (score < 100)
        {
            id = 1310003;
        }
        else
        {
            id = 1310004;
        }
        // If the row is missing, the completion text is left unchanged and only a log line is
        // written.
        if (Util.SingleInstance.SingleInstance<LanguageDefManager>.Instance.GetDataByID(id) == null)
        {
            Debug.Log("语言表ID没有配置:" + id);
        }
        else
        {
            text.text = string.Format(Util.SingleInstance.SingleInstance<LanguageDefManager>.Instance.GetDataByID(id).m_chinese, score);
        }
    }
    /// <summary>
    /// Builds a question from the bank entry for the model id at index, splitting m_option on
    /// commas into options; an id missing from the table yields an empty Question plus a log line.
    /// </summary>
    protected override Question GetQustion(int index)
    {
        Question question = new Question();
        int id = questions[index];
        Exam_question_bankDef def = Exam_question_bankDefManager.Instance.GetDataByID(id);
        if (def != null)
        {
            question.desc = def.m_question;
            question.options = def.m_option.Split(',').ToList<string>();
            question.result = def.m_result;
        }
        else
        {
            Debug.Log(string.Format("id:{0} no existence in exam_question excel!!!", id));
        }
        return question;
    }
    protected override void OnClickClose(GameObject obj)
    {
        // Tells listeners the exam is off screen, pairing the true sent in QuestionACK.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent<bool>(Game.GameEventEnum.ExamQuestionShow, false);
        if (type == ExaminationType.LocalExamination)
        {
            UIFrameWork.UIBase panel = UIFrameWork.UIManager.Instance.GetPanel("ui_activity_panel");
            if (panel != null)
            {
                panel.gameObject.SetActive(true);
            }
        }
        HideSelf();
    }
}
