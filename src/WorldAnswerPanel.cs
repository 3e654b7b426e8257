/*
 * Runs the world quiz on top of AnswerQuestion. PreShow takes the list of question model IDs,
 * GetQustion turns an ID into text, options and an answer from the world question bank, and each
 * answer click sends a select request. The server's select response starts the base Result
 * coroutine, while the finish response is subscribed but does nothing. Closing before the end asks
 * for confirmation, and HideUI with true also closes the matching push entry in BattleManager.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using System.Linq;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.SingleInstance;

public partial class WorldAnswerPanel : AnswerQuestion
{
    protected override void OnAwake()
    {
        // With type World, HideUI's switch picks QUESTION_WORLD and the cancel dialog hides with
        // true.
        this.type = ImperialExamination_Panel.ExaminationType.World;
        LanguageDef questionReplyDef = SingleInstance<LanguageDefManager>.Instance.GetDataByID(1300002);
        if (questionReplyDef != null)
        {
            complete.GetComponent<Text>().text = questionReplyDef.m_chinese;
        }
        else
        {
            Debug.Log("1300002 not find this id in language.xls");
        }
    }
    private void OnEnable()
    {
        // Paired with the removals in OnDisable, so a hidden panel stops reacting to quiz
        // responses.
        SingleInstance<GameEventManager>.Instance.AddEvent<WorldQuestionSelectResponse>(GameEventEnum.WorldQuestionSelectResponse, SelectACK);
        SingleInstance<GameEventManager>.Instance.AddEvent<WorldQuestionFinishResponse>(GameEventEnum.WorldQuestionFinishRes, Finish);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<WorldQuestionSelectResponse>(GameEventEnum.WorldQuestionSelectResponse, SelectACK);
        SingleInstance<GameEventManager>.Instance.RemoveEvent<WorldQuestionFinishResponse>(GameEventEnum.WorldQuestionFinishRes, Finish);
    }

    private void Finish(WorldQuestionFinishResponse obj)
    {

    }

    private void SelectACK(WorldQuestionSelectResponse msg)
    {
        StartCoroutine(Result());
    }
   
    protected override void Show()
    {
        base.Show();
        // Shows a 1-based position with two digits each; currentIndex 0 of 10 questions reads
        // "01/10".
        progress.text =string.Format(Helper.GetLanguage(50010524), string.Format("<color=#F0DC58FF>{0:00}/{1:00}</color>", currentIndex+1, questions.Count));
    }

    public override void PreShow(UIBase _pre_ui , params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        // Without arguments, questions keeps the list from the previous showing.
        if (_args != null && _args.Length > 0)
        {
            questions = _args[0] as List<int>;
        }
        active.SetActive(true);
        complete.SetActive(false);
        currentIndex = 0;
        Show();
    }

    protected override Question GetQustion(int i)
    {
        Question question;
        question.desc = string.Empty;
        question.options = new List<string>();
        question.result = 0;

        // i must be below questions.Count. m_option is split on commas, so "A,B,C" gives three
        // options.
        int modelID = questions[i];
        World_question_bankDef worldQuestionDef = SingleInstance<World_question_bankDefManager>.Instance.GetDataByID(modelID);

        question.desc = worldQuestionDef.m_question;
        question.options = worldQuestionDef.m_option.Split(new char[] { ',' }).ToList();
        question.result = worldQuestionDef.m_result;
        return question;
    }

    protected override void OnClickAnswer(GameObject go)
    {
        base.OnClickAnswer(go);
        WorldQuestionSelectRequest request = new WorldQuestionSelectRequest();
        request.modelId = questions[currentIndex];
        // The clicked option's sibling index is sent as the answer index, so the option buttons
        // must sit under their parent in the same order as m_option.
        request.index = go.transform.GetSiblingIndex();
        SingleInstance<TCPConnection>.Instance.Send(MID.WorldQuestionSelectReq, request);
    }

    protected override void OnClickClose(GameObject obj)
    {
        // Once currentIndex has reached questions.Count, the quiz is over and the panel closes
        // without confirmation.
        if (currentIndex == questions.Count)
        {
            HideUI(true);
        }
        else
        {
            LanguageDef cancelDef = SingleInstance<LanguageDefManager>.instance.GetDataByID(1300003);
            // The confirm callback ignores its status argument and hides according to the panel's
            // type.
            UITipsPanel.DoSimple((cancelDef != null) ? cancelDef.m_chinese : "1300003 not find this id in language.xls",
                true,
                delegate(bool status){
                    if (type == ImperialExamination_Panel.ExaminationType.World)
                    {
                        HideUI(true);
                    }
                    else
                    {
                        HideUI(false);
                    }
                },
                null,
                false,
                string.Empty,
                string.Empty);
        }
    }

    /// <summary>
    /// With hide true, the exam type is mapped to its InhaulCableEnum key. If BattleManager has a
    /// sign for that key, its type is set to 2 and Close_Push is raised for it. The panel hides
    /// itself in every case.
    /// </summary>
    private void HideUI(bool hide)
    {

        if (hide)
        {
            InhaulCableEnum inhaulCable = InhaulCableEnum.QUESTION_WORLD;
            switch (type)
            {
                case ImperialExamination_Panel.ExaminationType.World:
                    inhaulCable = InhaulCableEnum.QUESTION_WORLD;
                    break;
                case ImperialExamination_Panel.ExaminationType.Examination:
                    inhaulCable = InhaulCableEnum.QUESTION_EXAM_METROPOLITAN;
                    break;
                case ImperialExamination_Panel.ExaminationType.FinalImperialExamination:
                    inhaulCable = InhaulCableEnum.QUESTION_EXAM_IMPERIAL;
                    break;
            }
            if (BattleManager.instance.battleSignDic.ContainsKey(inhaulCable))
            {
                var battleSignInfo = BattleManager.instance.battleSignDic[inhaulCable];
                battleSignInfo.type = 2;
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, inhaulCable);
            }
        }
        HideSelf();
    }



    public WorldAnswerPanel()
    {
    }

}
