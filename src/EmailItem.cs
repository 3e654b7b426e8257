/*
 * Shows one mail row in a toggle list. UpdateItem binds the child UI elements on its first call,
 * then fills in the title, the open-state icon, the attachment marker and the send time from a
 * MailDataItem. OnEnable stops the row from coming back selected while another toggle is already
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.DebugTools;
using Util.Resources;
using Util.Network;
using Util.SingleInstance;
using ProtoMessage;
using Util;
using Game;
using UIFrameWork;

public class EmailItem : MonoBehaviour
{
    public Image redPoint;
    private Image recieveState;

    private Image imageAttach;
    private Text textTitle;
    private Text textState;
    private Text textTime;

    private bool isHaveAttach;
    private bool bInit;

    /// <summary>
    /// Looks up children by fixed names, so each child must exist or GetComponent throws on the
    /// missing result.
    /// </summary>
    void Init()
    {
        redPoint = transform.Find("RedPoint").GetComponent<Image>();
        recieveState = transform.Find("ImageState").GetComponent<Image>();
        imageAttach = transform.Find("ImageAttach").GetComponent<Image>();
        textTitle = transform.Find("TextTitle").GetComponent<Text>();
        textState = transform.Find("TextState").GetComponent<Text>();
        textTime = transform.Find("TextTime").GetComponent<Text>();
    }

    /// <summary>
    /// Requires a Toggle with a group on this object. ActiveToggles yields only toggles that are
    /// on, so when this row and another are both on, this row turns itself off.
    /// </summary>
    private void OnEnable()
    {
        Toggle tog = GetComponent<Toggle>();
        //轮询所有的toggle成员
        var activeToggles = tog.group.ActiveToggles();
        foreach (var t in activeToggles)
        {
            if (tog == t)
                continue;
            //是否有其他的toggle被选择
            if (tog.isOn && t.isOn)
            {
                tog.isOn = false;
            }
        }
    }

    public void UpdateItem(MailDataItem mailData)
    {
        if (!bInit)
        {
            Init();
        }
        bInit = true;
        this.gameObject.SetActive(true);
        textTitle.text = mailData.title;
        // State 0 picks the first sprite and any other value picks the second. The load is
        // asynchronous, so the icon changes only when the callback runs.
        string appSprite = mailData.state == 0 ? "icon_youjian" : "icon_youjian_kaiqi";
        ResourceManager.Instance.LoadSpriteAsset(appSprite, (Sprite _sprite) =>
        {
            recieveState.sprite = _sprite;
        }, true);

        // An attachmentState of 0 shows the attachment image; any other value hides it.
        isHaveAttach = mailData.attachmentState == 0 ? true : false;
        imageAttach.gameObject.SetActive(isHaveAttach);
        textTime.text = TimeHelper.GetUTCTime(mailData.sendTime).ToString();
    }

    public void DeleteItem()
    {
        this.gameObject.SetActive(false);
    }
}
