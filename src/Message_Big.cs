/*
 * Fills one chat message bubble with the sender's head, job, level, camp, name and captain mark,
 * then sizes the background frame around the rich-text content. Awake caches child references by
 * name, along with the content's starting x and width. Show must come after Awake and sizes
 * everything from the content's measured text size. For the local player's own messages it also
 * moves the content left by the measured text width. A message without a sender is shown as a
 * system message, marked by job -1.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using UI;
using Util;
using Util.Resources;
using Util.SingleInstance;
using UIFrameWork;

public class Message_Big : MonoBehaviour
{
    Image headIcon;
    Image headBorder;
    Image job;
    Text level;
    Image camp;
    Text name;
    public RectTransform messageFrame;
    public ImageTextControl _ITC;
    [Header("边框偏移")]
    [Range(0, 40)]
    public float offset_width = 3.91f;
    [Header("边框偏移")]
    [Range(0, 40)]
    public float offset_Height = 21.853f;

    /// <summary>
    /// Captured once in Awake, before any Show resizes the content. They serve as the content's
    /// starting x and its maximum width.
    /// </summary>
    float initPos;
    float initMaxWidth;

    public ChatBase.MessageData msg;

    Transform voice;
    GameObject voiceButton;
    Text voiceSeconds;
    Image voiceLaba;
    Transform loading;

    public Sprite[] icons;
    GameObject captain;
    Coroutine checkDown;
    public string KEY;

    void Awake()
    {
        headIcon = UITools.RecursionSearch(transform, "HeadIcon").GetComponent<Image>();
        headBorder = UITools.RecursionSearch(transform, "ImageBorder").GetComponent<Image>();
        job = UITools.RecursionSearch(transform, "Job").GetComponent<Image>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        camp = UITools.RecursionSearch(transform, "Camp").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        voice = UITools.RecursionSearch(transform, "Voice");
        voiceButton = UITools.RecursionSearch(voice, "Button").gameObject;
        captain = UITools.RecursionSearch(transform, "Captain").gameObject;
        voiceLaba = UITools.RecursionSearch(voice, "Laba").GetComponent<Image>();
        voiceSeconds = UITools.RecursionSearch(voice, "Sconds").GetComponent<Text>();
        loading = UITools.RecursionSearch(voice, "Loading");
        messageFrame = UITools.RecursionSearch(transform, "MessageBg").GetComponent<RectTransform>();
        _ITC = UITools.RecursionSearch(transform, "Content").GetComponent<ImageTextControl>();
        // Read here so that later resizing in Show cannot change these reference values.
        initPos = _ITC.GetComponent<RectTransform>().anchoredPosition.x;
        initMaxWidth = _ITC.GetComponent<RectTransform>().sizeDelta.x;
        UIEventListener.Get(headIcon.gameObject).OnClick = OnClickHead;
    }

    public int GetHeadIconId()
    {
        if (headIcon != null)
        {
            return headIcon.GetInstanceID();
        }
        return 0;
    }

    public void Show(ChatBase.MessageData msg)
    {
        // A placeholder sender with job -1 makes the rest of Show treat the message as a system
        // message.
        if (msg.sender == null)
        {
            msg.sender = new ProtoMessage.PersonInfo();
            msg.sender.job = -1;
        }

        this.msg = msg;
        voice.gameObject.SetActive(msg.isVoice);

        if (msg.sender.job == -1)
        {
            // System messages load their icon asynchronously and hide the head border.
            ResourceManager.Instance.LoadSpriteAsset("head_icon_system", (Sprite s) =>
            {
                headIcon.sprite = s;
            }, true);
            headBorder.gameObject.SetActive(false);
        }
        else
        {
            UIHelper.UpdateHeadAndBorder(headBorder, headIcon, msg.sender.headFrame, msg.sender.headUrl, (Career_Type)msg.sender.job, (Sex_Type)msg.sender.sex);
        }

        if (msg.sender.job != -1)
        {
            job.sprite = GetSprite(GameDefine.GetCareerIconName((Career_Type)msg.sender.job) + "02");
        }
        // The level and job containers are hidden for system messages.
        level.transform.parent.gameObject.SetActive(msg.sender.job != -1);
        job.transform.parent.gameObject.SetActive(msg.sender.job != -1);

        level.text = msg.sender.level.ToString();
        // The camp sprite name is built from the campId, so campId 2 looks up "_camp2".
        camp.sprite = GetSprite("_camp" + msg.sender.campId);
        name.text = msg.sender.name;
        // The captain mark shows only in the team channel.
        captain.SetActive(msg.channel == Protos_ChatType.TEAM && msg.sender.isCaptain);

        float width = GetWidth(msg);

        var sizeDelta = _ITC.GetComponent<RectTransform>();

        // SetContentPosition reads this.msg, so it must follow the assignment above.
        SetContentPosition(sizeDelta, msg.isVoice);

        float height = ChatBase.GetRealHeight(sizeDelta);

        var position = sizeDelta.anchoredPosition;
        // With a height of 40 and a parent y of 10, y becomes -(20 + 10) = -30. Voice messages
        // drop 30 more.
        position.y = -(height / 2 + ((RectTransform)sizeDelta.parent).GetComponent<RectTransform>().anchoredPosition.y);
        position.y -= msg.isVoice ? 30 : 0;
        // The frame width adds offset_width, plus 10 more once the width reaches initMaxWidth. The
        // height adds offset_Height, plus 25 for voice.
        messageFrame.sizeDelta = new Vector2(width < initMaxWidth ? width + offset_width : width + offset_width + 10, height + offset_Height + (msg.isVoice ? 25 : 0));

        // Voice frames are at least 178 wide.
        if (msg.isVoice)
        {
            Vector2 size = messageFrame.sizeDelta;
            if (size.x < 178)
            {
                size.x = 178;
                messageFrame.sizeDelta = size;
            }
        }

        SetVoice(msg);

        Vector2 size2 = sizeDelta.sizeDelta;
        size2.y = height;
        // The ContentSizeFitter is disabled while the height is written, then enabled again.
        sizeDelta.GetComponent<ContentSizeFitter>().enabled = false;
        sizeDelta.sizeDelta = size2;
        sizeDelta.GetComponent<ContentSizeFitter>().enabled = true;
        sizeDelta.anchoredPosition = position;
    }

    void SetVoice(ChatBase.MessageData msg)
    {
    }

    Sprite GetSprite(string iconName)
    {
        foreach (var sprite in icons)
        {
            if (sprite.name == iconName)
            {
                return sprite;
            }
        }
        return null;
    }

    void SetContentPosition(RectTransform rt, bool isVoice)
    {
        MainCharacterInfo mInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        // Only the local player's own messages are moved.
        if (mInfo.ID != msg.sender.id)
        {
            return;
        }
        Vector2 position = rt.anchoredPosition;
        float realWidth = _ITC._ImageText.GetRealSize().x;
        realWidth = realWidth < initMaxWidth ? realWidth : initMaxWidth;
        // With initPos 300, initMaxWidth 400 and a text width of 120, x becomes 300 - 120 + 0.5 =
        // 180.5. A text wider than 400 is clamped, giving 300 - 400 + 7.5 = -92.5.
        position.x = initPos - realWidth + (realWidth < initMaxWidth ? 0.5f : 7.5f);
        rt.anchoredPosition = position;
    }

    public float GetHeight()
    {
        // Returns the negative of the frame height plus half this bubble's own height.
        return -(messageFrame.sizeDelta.y + GetComponent<RectTransform>().sizeDelta.y / 2);
    }

    void OnClickHead(GameObject obj)
    {
        // Clicks on a system message's head or on the player's own head do nothing.
        if (msg.sender.job == -1)
        {
            return;
        }
        MainCharacterInfo mInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        if (mInfo.ID == msg.sender.id)
        {
            return;
        }
        UIManager.Instance.ShowUI("ui_interactive_panel", msg.sender.id, GameDefine.INTERACTIVE_FILTER.Chat);
    }

    float GetWidth(ChatBase.MessageData msg)
    {
        var rt = _ITC.GetComponent<RectTransform>();
        float width = rt.sizeDelta.x;
        float textWidth = _ITC._ImageText.GetRealSize().x;
        // With a content width of 400, a text width of 120 gives 143, and a text width of 500
        // gives 405.
        if (textWidth < width)
        {
            return textWidth + 23; ;
        }
        return width + 5;
    }

    void bcb(Sprite s)
    {
        headIcon.sprite = s;
    }
}
