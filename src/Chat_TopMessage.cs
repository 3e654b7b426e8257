using ProtoMessage;
using UnityEngine;

/// <summary>
/// The strip above the big chat that shows the latest world horn message for showTime seconds.
/// </summary>
public class Chat_TopMessage : MonoBehaviour
{
    public float showTime = 5f;
    private float hideTime;

    public void Show(ChatBase.MessageData msg, Protos_ChatType currentTag)
    {
        ImageTextControl itc = GetComponentInChildren<ImageTextControl>(true);
        if (itc != null)
        {
            itc.Text = msg.content;
        }
        gameObject.SetActive(true);
        hideTime = Time.time + showTime;
    }

    private void Update()
    {
        if (Time.time >= hideTime)
        {
            gameObject.SetActive(false);
        }
    }
}
