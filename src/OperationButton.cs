/*
 * A button view: Content sets its label text, action stores a callback, and OnClick invokes the
 * stored callback when one is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperationButton : MonoBehaviour
{ 
    [SerializeField]
    private Image m_image;

    [SerializeField]
    private Text m_text;

    private System.Action m_action;
    public string Content
    {
        set
        {
            m_text.text = value;
        }
    }

    public string ImageName
    {
        set
        {
        }
    }

    public System.Action action
    {
        set
        {
            m_action = value;
        }
    }

   public void OnClick()
    {
        m_action?.Invoke();
    }
}
