/*
 * Shows the details and 3D model of the mentor record chosen in the list. While enabled it listens
 * for Mentor_Select, raised by row clicks and by MentorListPanel with null for an empty list. A
 * record fills the texts and model and makes the view visible through the CanvasGroup alpha; null
 * hides it. The call button sends a contact check, whose reply opens a private chat.
 */
using Game;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class MentorSelectView : MonoBehaviour
{
    private Text name;
    private Text level;
    private Text motto;
    private GameObject call;
    private Transform modelPoint;
    private long playerId;
    private CanvasGroup cg;
    private Mentor data;
    private int tabIndex;

    private void Awake()
    {
        modelPoint = UITools.RecursionSearch(transform, "ModelPoint");
        call = UITools.RecursionSearch(transform, "Call").gameObject;
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        level = UITools.RecursionSearch(transform, "Level").GetComponent<Text>();
        motto = UITools.RecursionSearch(transform, "Motto").GetComponent<Text>();
        cg = GetComponent<CanvasGroup>();
    }

    private void Start()
    {
        UIEventListener.Get(call).OnClick = OnClickCall;
    }

    private void OnEnable()
    {
        // Stays invisible until the first selection arrives.
        cg.alpha = 0;
        SingleInstance<GameEventManager>.Instance.AddEvent<Mentor, int>(GameEventEnum.Mentor_Select, OnSelect);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<Mentor, int>(GameEventEnum.Mentor_Select, OnSelect);
    }

    private void OnClickCall(GameObject obj)
    {
        // Uses the record and tab from the last non-null selection.
        BaseManager<MentorManager>.Instance.SendMentorgContactCheckREQ(data,tabIndex);
    }

    private void OnSelect(Mentor data, int tabIndex)
    {
        if (data == null)
        {
            Empty();
            return;
        }
        
        this.tabIndex = tabIndex;
        this.data = data;
        // 显示模型
        cg.alpha = 1;
        level.text = data.level + Helper.GetLanguage(50020002);
        name.text = data.pname;
        motto.text = data.declaration;

        SetModel(data);
    }

    private void Empty()
    {
        cg.alpha = 0;
    }

    private void SetModel(Mentor data)
    {
        // Skips reloading when this player is already shown. Empty only hides the view, so
        // selecting the same player again reuses the existing model.
        if (playerId == data.pid)
        {
            return;
        }

        if (modelPoint.childCount > 0)
        {
            Destroy(modelPoint.GetChild(0).gameObject);
        }
        // The id is recorded before the mesh request, so later selections of this player do not
        // request it again.
        playerId = data.pid;
        GameDefine.GetCharacterMesh((Career_Type) data.job, (Sex_Type) data.sex, data.weaponUpLevel,data.IntensifyAwaken, 
            LayerMask.NameToLayer("UIModelLayer"),data.fashionId,data.WeaponId, 0, 
            (go) =>
            {
                // The model is placed at ModelPoint's origin, on the UIModelLayer passed above.
                UITools.AddChild(go, modelPoint, true);
                go.transform.localPosition = Vector3.zero;
                go.SetActive(true);
                UITools.AddModelShaderAdapter(go);
            });
    }
}
