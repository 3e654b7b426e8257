/*
 * Base panel for a multiple-choice quiz: subclasses supply questions through GetQustion, and this
 * class draws each one, records the clicked option, marks it right or wrong and moves on. OnLoaded
 * caches the child objects and binds the clicks, then OnAwake lets a subclass set up, and Show
 * fills the option rows for the question at currentIndex. A click raises the mask and stores the
 * row's sibling index in currentSelect. The Result coroutine then shows the verdict, advances
 * currentIndex, waits two seconds and shows the next question, the completion view or closes the
 * panel.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using ProtoMessage;
using UIFrameWork;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class AnswerQuestion : UIBase
{
    /// <summary>
    /// One quiz item; result is the zero-based index of the correct entry in options, which is also
    /// the sibling index of its row in answerGrid.
    /// </summary>
    public struct Question
    {
        public string desc;
        public List<string> options;
        // 0, a
        // 1, b
        // 2, c
        // 3, d
        public int result;
    }

    protected GameObject close;
    protected GameObject mask;
    protected Text progress;
    protected Text desc;
    protected Transform answerGrid;

    /// <summary>
    /// Only its Count is read here, to decide whether another question follows, and it is cleared
    /// when the run completes.
    /// </summary>
    protected List<int> questions;
    /// <summary>
    /// Zero-based position in questions; ShowResult reads it before Result increments it.
    /// </summary>
    protected int currentIndex = 0;
    /// <summary>
    /// Sibling index of the last clicked row, compared against Question.result.
    /// </summary>
    protected int currentSelect = 0;

    protected GameObject active;
    protected GameObject complete;

    protected int _score = 0;
    protected ImperialExamination_Panel.ExaminationType type;
    public Sprite[] icons;

    public override void OnLoaded()
    {
        base.OnLoaded();
        close = UITools.RecursionSearch(this.transform, "Close").gameObject;
        mask = UITools.RecursionSearch(this.transform, "Mask").gameObject;
        progress = UITools.RecursionSearch(this.transform, "Title_Progress").GetComponent<Text>();
        desc = UITools.RecursionSearch(this.transform, "QuestionDescribe").GetComponent<Text>();
        active = UITools.RecursionSearch(this.transform, "Active").gameObject;
        complete = UITools.RecursionSearch(this.transform, "Complete").gameObject;

        answerGrid = UITools.RecursionSearch(this.transform, "AnswerGrid");

        UIEventListener.Get(close).OnClick = OnClickClose;
        // Every direct child of answerGrid is an option row, and all rows share one handler that
        // tells them apart by sibling index.
        foreach (var item in answerGrid)
            UIEventListener.Get(((Transform)item).gameObject).OnClick = OnClickAnswer;

        OnAwake();
    }

    protected virtual void OnAwake()
    { }

    protected virtual void OnClickAnswer(GameObject go)
    {
        // The mask stays up until Result finishes or ShowComplete lowers it.
        mask.SetActive(true);
        var index = go.transform.GetSiblingIndex();
        currentSelect = index;
        go.GetComponent<Image>().sprite = GetIcon("kj_datidiban01");
        var iconName = GetOptionIconName(true, currentSelect);
        // The chosen row's letter icon switches to the highlighted variant; for example, the third
        // row (index 2) gets the sprite named by GetOptionIconName(true, 2).
        UITools.RecursionSearch(answerGrid.GetChild(currentSelect), "Option_Image").GetComponent<Image>().sprite = GetIcon(iconName);
    }

    Sprite GetIcon(string name)
    {
        foreach (var item in icons)
        {
            if (item.name == name)
                return item;
        }

        return null;
    }

    protected string GetOptionIconName(bool result, int idx)
    {
        // Builds names such as huang_c or lan_a: the prefix picks the highlighted or plain style,
        // and idx + 97 is the ASCII code of the lowercase letter, so 0 gives a and 3 gives d.
        var pre = result ? "huang" : "lan";
        var suffix = idx + 97;
        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
        byte[] byteArray = new byte[] { (byte)suffix };
        return $"{pre}_{asciiEncoding.GetString(byteArray)}";
    }

    /// <summary>
    /// Run as a coroutine after a choice: the verdict is shown for the current question before
    /// currentIndex advances, and the two-second wait keeps the marks visible.
    /// </summary>
    protected IEnumerator Result()
    {
        ShowResult();

        currentIndex++;
        yield return new WaitForSeconds(2);

        // With 5 questions, answering index 4 makes currentIndex 5, so the run ends and IsComplete
        // chooses between the completion view and closing with the event.
        if (currentIndex < questions.Count)
            Show();
        else if (IsComplete())
            ShowComplete();
        else
        {
            GameEventManager.Instance.OnEvent(GameEventEnum.ExamQuestionShow, false);
            HideSelf();
        }

        mask.SetActive(false);
    }

    protected void ShowComplete()
    {
        // World examinations skip the completion view and simply close.
        if (type == ImperialExamination_Panel.ExaminationType.World)
        {
            HideSelf();
            return;
        }

        this.StopAllCoroutines();
        SetCompleteText(_score);
        complete.SetActive(true);
        active.SetActive(false);
        mask.SetActive(false);

        // Resetting the list and the index prepares the panel for a fresh run.
        questions.Clear();
        currentIndex = 0;

        GameEventManager.Instance.OnEvent(GameEventEnum.ExamFinish);
    }

    protected virtual void SetCompleteText(int score)
    {
    }

    protected virtual bool IsComplete()
    {
        return true;
    }

    protected void ShowResult()
    {
        var info = GetQustion(currentIndex);
        // On a wrong pick two rows are marked: Wrong on the chosen row and Right on the correct
        // row.
        if (info.result == currentSelect)
        {
            UITools.RecursionSearch(answerGrid.GetChild(currentSelect), "Right").gameObject.SetActive(true);
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.科举答题成功);
        }
        else
        {
            UITools.RecursionSearch(answerGrid.GetChild(currentSelect), "Wrong").gameObject.SetActive(true);
            UITools.RecursionSearch(answerGrid.GetChild(info.result), "Right").gameObject.SetActive(true);
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.科举答题失败);
        }
    }

    protected virtual void Show()
    {
        var info = GetQustion(currentIndex);
        desc.text = info.desc;

        // Every row and its marks are reset first, so rows from a longer previous question don't
        // stay visible.
        foreach (Transform item in answerGrid)
        {
            item.gameObject.SetActive(false);
            UITools.RecursionSearch(item, "Right").gameObject.SetActive(false);
            UITools.RecursionSearch(item, "Wrong").gameObject.SetActive(false);
        }

        for (int i = 0; i < info.options.Count; i++)
        {
            // Options beyond the number of rows are not shown.
            if (i < answerGrid.childCount)
            {
                var item = answerGrid.GetChild(i);
                var labelText = UITools.RecursionSearch(item, "AnswerLabel").GetComponent<Text>();
                labelText.text = $"{info.options[i]}";
                item.gameObject.SetActive(true);
            }
        }

        // This pass also covers hidden rows and restores the plain letter icon and background that
        // OnClickAnswer replaced.
        foreach (var item in answerGrid)
        {
            var iconName = GetOptionIconName(false, ((Transform)item).GetSiblingIndex());
            UITools.RecursionSearch(((Transform)item), "Option_Image").GetComponent<Image>().sprite = GetIcon(iconName);
            ((Transform)item).GetComponent<Image>().sprite = GetIcon("kj_datidiban02");
        }
    }

    string IntToABC(int index)
    {
        // 65 is the ASCII code for A, so 0 gives A and 2 gives C.
        var suffix = index + 65;
        ASCIIEncoding asciiEncoding = new ASCIIEncoding();
        byte[] byteArray = new byte[] { (byte)suffix };
        return asciiEncoding.GetString(byteArray);
    }

    /// <summary>
    /// Subclasses override this; the base returns an empty Question.
    /// </summary>
    protected virtual Question GetQustion(int index)
    {
        return default(Question);
    }

    protected virtual void OnClickClose(GameObject obj)
    {
    }
}
