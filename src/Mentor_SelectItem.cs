/*
 * One row in the candidate list. Show stores the record and open type, then fills portrait, career
 * icon, online state, level, name and declaration. The Call button sends a contact check for the
 * stored record, with code 1 when type is 2 and 2 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using ProtoMessage;
using UI;
using Util;
using UIFrameWork;
using Util.Resources;

public class Mentor_SelectItem : MonoBehaviour {

    Image icon, job;
    Text state, level, name, message;
    GameObject call ;
    Mentor data;
    int type;

    private void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        job = UITools.RecursionSearch(transform, "Job").GetComponent<Image>();
        state = UITools.RecursionSearch(transform, "State").GetComponent<Text>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        message = UITools.RecursionSearch(transform, "Message").GetComponent<Text>();
        call = UITools.RecursionSearch(transform, "Call").gameObject;
    }

    // Use this for initialization
    void Start () {
        // The handler reads data and type when clicked, so it uses whatever the latest Show call
        // stored.
        UIEventListener.Get(call).OnClick = delegate(GameObject o) {
            //联系
            BaseManager<MentorManager>.instance.SendMentorgContactCheckREQ(data, type == 2 ? 1 : 2);
        };
	}

    public void Show(Mentor data, bool isModel, int type)
    {
        this.type = type;
        this.data = data;
        // The portrait is hidden when the list shows 3D models instead.
        icon.gameObject.SetActive(!isModel);
        string head = GameDefine.GetCareerPainting((Career_Type)data.job, (Sex_Type)data.sex);
        // Both sprites load asynchronously and are assigned whenever their callbacks run.
        ResourceManager.Instance.LoadSpriteAsset(head, delegate (Sprite s) {
            icon.sprite = s;
        });
        string jobName = GameDefine.GetCareerIconName2((Career_Type)data.job);
        ResourceManager.Instance.LoadSpriteAsset(jobName, delegate(Sprite s) {
            job.sprite = s;
        });
        state.text = data.isLogin ? Helper.GetLanguage(50010390) : Helper.GetLanguage(50010391);
        // Online players get a green label; offline players get white.
        state.color = data.isLogin ? new Color(0.101960786f, 1, 0) : Color.white;
        level.text = data.level + Helper.GetLanguage(50020002);
        name.text = data.pname;
        message.text = data.declaration;
    }
}
