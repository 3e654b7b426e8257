/*
 * Face picker tied to an input field. Each time it is enabled, it places one button per face
 * definition under the scroll view, reuses child slots by index and hides any left over. Clicking
 * a button appends that face's shortcut word to the input. A one-frame coroutine then moves the
 * caret to the end and releases focus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Game;
using Util;
using Util.SingleInstance;

/// <summary>
/// 表情面板
/// </summary>
public class ChatFacePanel : MonoBehaviour
{
	public InputField inputField;

	private ScrollRect view;
    private Transform tabGrid;

    public Sprite[] faceList;

    void Awake()
    {
        view = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
		tabGrid = UITools.RecursionSearch (transform, "TabGrid");
    }

    void OnEnable()
    {    
        Show();
    }

    private void Show()
    {
        int i = 0;
        var dict = SingleInstance<ChatFaceDefManager>.instance.data;
        foreach (var item in dict)
        {
            Transform go = UITools.InstantiateChild(i, view.content, true);
            go.gameObject.SetActive(true);
            go.GetComponent<Image>().sprite = GetIcon(item.Value.m_iconName);
            // The definition key becomes the button name, and OnClickFace reads it back with
            // int.Parse, so the key must print as an integer.
            go.name = item.Key.ToString();
            UIEventListener.Get(go.gameObject).OnClick = OnClickFace;
            i++;
        }

        // Slots left from a longer earlier list are hidden, not removed. For example, 12 slots and
        // 9 faces hides indices 9 to 11.
        for (int j = i; j < view.content.childCount; j++)
        {
            view.content.GetChild(j).gameObject.SetActive(false);
        }

        UITools.SetScrollViewArea(view, i);
    }

    private void OnClickFace(GameObject obj)
    {
        // cooling blocks new clicks until Wait has run, so the caret handling for one click ends
        // before the next append.
        if (cooling)
        {
            return;
        }
        cooling = true;
        int id = int.Parse(obj.name);
        
        inputField.text += SingleInstance<ChatFaceDefManager>.instance.GetDataByID(id).m_shortcutWord;
        if (!inputField.isFocused)
        {
            inputField.ActivateInputField();
        }

        StartCoroutine(Wait());
    }

    private bool cooling;

    IEnumerator Wait()
    {
        yield return new WaitForEndOfFrame();

        inputField.MoveTextEnd(true);
        inputField.DeactivateInputField();
        cooling = false;
    }

    private Sprite GetIcon(string name)
    {
        for (int i = 0; i < faceList.Length; i++)
        {
            if (faceList[i].name == name)
            {
                return faceList[i];
            }
        }
        // Returns null when no sprite in faceList has the given name.
        return null;
    }
}
