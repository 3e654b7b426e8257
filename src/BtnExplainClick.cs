/*
 * Loads an explanation string by language ID once in Awake. On each pointer release it opens the
 * explanation panel with that string, logging first if the string is empty.
 */
using UnityEngine;
using Util;
using UnityEngine.EventSystems;

public class BtnExplainClick : MonoBehaviour, IPointerUpHandler
{

    [SerializeField]
    //说明ID
    private int m_languageID;
    string content;

    void Awake()
    {
        //读说明语言
        content = Helper.GetLanguage(m_languageID);
    }



    public void OnPointerUp(PointerEventData eventData)
    {
        if (string.IsNullOrEmpty(content))
        {
            Debug.Log("说明为空");
        }
        UIFrameWork.UIManager.Instance.ShowUI("ui_explain_panel", new object[] { content });
    }
}
