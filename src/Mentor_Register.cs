/*
 * A questionnaire panel for registering in the mentor system. Show stores the open type and
 * activates the panel. OnEnable restarts at step 0 and builds the first question page. Each option
 * click records an answer, advances the step, and builds the next page after a short delay; from
 * step 3 on, a free-text message page is shown instead. Submit sends the two recorded sex choices,
 * the type and the typed message to MentorManager. The handler for Mentor events is registered
 * only while the panel is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using Game;
using UnityEngine.UI;
using ProtoMessage;

public class Mentor_Register : MonoBehaviour
{    
    /// <summary>
    /// Open type set by Show. A value of 1 picks a different tag text and question set 1; any other
    /// value uses set 0. It is also passed to RegisterREQ.
    /// </summary>
    int type;
    GameObject general, message;
    Text tag, title, messageTitle;
    InputField input;
    GameObject submit, close;
    Transform questionGrid, tabGrid;
    GameObject root;
    /// <summary>
    /// Current page: 0 to 2 are question pages, 3 or more is the message page. It also indexes the
    /// tabGrid child that is shown.
    /// </summary>
    int step;
    /// <summary>
    /// Filled from the clicked option's position on steps 0 and 1; they are not reset when the
    /// panel reopens.
    /// </summary>
    Sex_Type self, target;
    GameObject currentTab;
    GameObject mentorStart;
    /// <summary>
    /// Non-null while the delayed page change is pending; OnClickQuestion ignores clicks then, so
    /// one click advances exactly one step.
    /// </summary>
    Coroutine wait;

    void Awake ()
    {
        general = UITools.RecursionSearch(transform, "General").gameObject;
        message = UITools.RecursionSearch(transform, "Message").gameObject;
        submit = UITools.RecursionSearch(transform, "Submit").gameObject;
        // StartPanel is searched under the parent and Root under the grandparent, so these lookups
        // depend on the panel's place in the hierarchy.
        mentorStart = UITools.RecursionSearch(transform.parent, "StartPanel").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        root = UITools.RecursionSearch(transform.parent.parent, "Root").gameObject;
        tag = UITools.RecursionSearch(transform, "Tag").GetComponent<Text>();
        title = UITools.RecursionSearch(transform, "Title").GetComponent<Text>();
        messageTitle = UITools.RecursionSearch(transform, "MessageTitle").GetComponent<Text>();
        input = UITools.RecursionSearch(transform, "InputField").GetComponent<InputField>();
        questionGrid = UITools.RecursionSearch(transform, "Grid");
        tabGrid = UITools.RecursionSearch(transform, "TabGrid");
    }

    // Use this for initialization
    void Start () {
        // Closing deactivates the panel, which runs OnDisable and restores Root, then sends a
        // mentor request.
        UIEventListener.Get(close).OnClick = delegate (GameObject go) {
            gameObject.SetActive(false);
            Util.BaseManager<MentorManager>.instance.SendMentorRequest();
        };
        UIEventListener.Get(submit).OnClick = OnSubmit;
    }

    void OnEnable()
    {
        step = 0;
        root.SetActive(false);
        general.SetActive(true);
        tag.text = type != 1 ? Helper.GetLanguage(50010381) : Helper.GetLanguage(50010382);
        SetQuesetion(step);
        // Paired with RemoveEvent in OnDisable, so the handler is attached once per opening and
        // never outlives the panel.
        SingleInstance<GameEventManager>.instance.AddEvent<MentorgRespons>(GameEventEnum.Mentor, OnEntryMentor);
    }

    private void OnEntryMentor(MentorgRespons obj)
    {
        // Only response types 2 and 5 close the panel; every other type is ignored.
        if(obj.type == 2 || obj.type == 5)
        {
            gameObject.SetActive(false);
        }
    }

    void SetQuesetion(int step)
    {
        general.SetActive(step < 3);
        message.SetActive(!general.activeSelf);
        if (step < 3)
        {
            // The first entry of the returned list is the title text id and the rest are option
            // text ids. For example, [t, a, b] gives title t and two option rows. A null list
            // leaves the previous rows on screen.
            List<int> questions = Util.BaseManager<MentorManager>.instance.GetQuestions(type == 1 ? 1 : 0, step);
            if (questions != null)
            {
                title.text = Util.Helper.GetLanguage(questions[0]);
                questions.RemoveAt(0);
                int i = 0;
                foreach (int item in questions)
                {
                    Transform child = UITools.InstantiateChild(i, questionGrid);
                    child.gameObject.SetActive(true);
                    SetQuesetionItem(child, item);
                    i++;
                }
                // Rows left over from a longer earlier question are hidden, so only the current
                // options show.
                for (int j = i; j < questionGrid.childCount; j++)
                {
                    questionGrid.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            input.characterLimit = 50;
        }

        if(currentTab != null)
        {
            currentTab.SetActive(false);
        }
        // tabGrid needs a child for every step reached, including the message step at index 3;
        // otherwise GetChild throws.
        currentTab = tabGrid.GetChild(step).gameObject;
        currentTab.SetActive(true);
    }

    void SetQuesetionItem(Transform t, int id)
    {
        t.Find("Content").GetComponent<Text>().text = Util.Helper.GetLanguage(id);
        UIEventListener.Get(t.gameObject).OnClick = OnClickQuestion;
        // Rows are reused across pages, so the selection mark is cleared each time a row is
        // filled.
        t.Find("Select").gameObject.SetActive(false);
    }

    void OnClickQuestion(GameObject obj)
    {
        if(wait != null)
        {
            return;
        }
        switch (step)
        {
            case 0:
                // The row's position becomes the Sex_Type value: the first row gives 1 and the
                // second gives 2. A third or later row only logs and leaves the field unchanged.
                int value = obj.transform.GetSiblingIndex() + 1;
                if (value > 2)
                {
                    Debug.Log("mentorRegister.xlsx define error!!!");
                }
                else
                {
                    self = (Sex_Type)value;
                }
                break;
            case 1:
                int valuex = obj.transform.GetSiblingIndex() + 1;
                if (valuex > 2)
                {
                    Debug.Log("mentorRegister.xlsx define error!!!");
                }
                else
                {
                    target = (Sex_Type)valuex;
                }
                break;
            default:
                break;
        }
        // The step advances whether or not the value was valid; a click on step 2 only marks the
        // row and moves on.
        obj.transform.Find("Select").gameObject.SetActive(true);
        step++;
        wait = StartCoroutine(WaitTime());
    }
    IEnumerator WaitTime()
    {
        // The pause keeps the selection mark visible before the next page replaces it.
        yield return new WaitForSeconds(0.35f);//设置成0.35秒  方便玩家体验
        SetQuesetion(step);
        wait = null;
    }

    private void OnDisable()
    {
        root.SetActive(true);
        // Unity stops coroutines when the object is deactivated, so WaitTime never clears this
        // itself. Resetting it here keeps clicks working the next time the panel opens.
        wait = null;
        SingleInstance<GameEventManager>.instance.RemoveEvent<MentorgRespons>(GameEventEnum.Mentor, OnEntryMentor);
    }

    public void Show(int type)
    {
        // type must be set before activation because OnEnable reads it.
        this.type = type;
        gameObject.SetActive(true);
    }

    void OnSubmit(GameObject obj)
    {
        mentorStart.SetActive(false);
        gameObject.SetActive(false);
        // The panels are hidden before the request is sent, so the request goes out even though
        // this panel is no longer shown.
        Util.BaseManager<MentorManager>.Instance.RegisterREQ(self, target, type, input.text);
    }
}
