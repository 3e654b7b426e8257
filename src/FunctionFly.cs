/*
 * Animates an unlocked function's icon flying from a source image to a point on screen, then
 * shrinking it away and, for skill targets, raising an end event and replaying a particle effect.
 * Play copies the source image into a local icon and tweens it to the position GetPoint resolves
 * from the definition's point type. After the shrink, CheckSkillPlayEffect runs. The mask is
 * active only during the flight. Target transforms and renderers are assigned in the inspector.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class FunctionFly : MonoBehaviour
{
    /// <summary>
    /// Integer point types from the definitions are cast straight to this enum, so member order
    /// fixes the mapping: 0 is Right, 1 to 4 are Skill1 to Skill4, and 5 is LeftTop.
    /// </summary>
    public enum PointType
    {
        Right,
        Skill1,
        Skill2,
        Skill3,
        Skill4,
        LeftTop
    }

    private Image icon;
    private GameObject mask;
    public Renderer[] _Renderers;
    private float animTime = 0.5f;
    private GameObject effect;
    
    
    private void Awake()
    {
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        mask = UITools.RecursionSearch(transform, "Mask").gameObject;
        effect = UITools.RecursionSearch(transform,"Effect").gameObject;
    }

    /// <summary>
    /// Hides the effect on every enable, so an earlier burst stays hidden until
    /// CheckSkillPlayEffect restarts it.
    /// </summary>
    private void OnEnable()
    {
        effect.SetActive(false);
    }

    private void OnDestroy()
    {
        
    }

    private void Start()
    {
        foreach (var renderer in _Renderers)
        {
            // Draws these renderers one order above the parent Canvas, e.g. canvas order 10 gives
            // 11; the parent must carry a Canvas.
            renderer.sortingOrder = transform.parent.GetComponent<Canvas>().sortingOrder + 1;
        }
    }

    private void Play(Image orginal, Function_openDef def)
    {
        mask.SetActive(true);
        var parent = orginal.rectTransform.parent;
        // Moving the original under the icon's parent first lets its anchored position be read in
        // the icon's coordinate space; it is put back two steps later.
        orginal.rectTransform.SetParent(icon.rectTransform.parent);
        icon.rectTransform.anchoredPosition3D = orginal.rectTransform.anchoredPosition3D;
        icon.rectTransform.sizeDelta = orginal.rectTransform.sizeDelta;
        icon.sprite = orginal.sprite;
        orginal.rectTransform.SetParent(parent);
        icon.rectTransform.localScale = Vector3.one;
        icon.gameObject.SetActive(true);
        orginal.gameObject.SetActive(false);
        var pos = GetPoint(def.m_pointType);
        // SetUpdate(true) lets both tweens run regardless of Time.timeScale; the shrink lasts half
        // the flight time, 0.25 s.
        icon.transform.DOMove(pos, animTime).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            mask.SetActive(false);
            icon.rectTransform.DOScale(0f, animTime / 2).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                CheckSkillPlayEffect(def, pos);
            }).SetUpdate(true);
        }).SetUpdate(true);
    }

    private void CheckSkillPlayEffect(Function_openDef def, Vector2 pos)
    {
        var type = (PointType)def.m_pointType;
        if (type == PointType.Skill1 || type == PointType.Skill2 || type == PointType.Skill3 ||
            type == PointType.Skill4)
        {
            effect.transform.position = pos;
            GameEventManager.Instance.OnEvent( GameEventEnum.FunctionFly_Over, type);
            // Turning the effect off and then on restarts its playback even if it was already
            // active.
            effect.SetActive(false);
            effect.SetActive(true);
        }
    }

    private Vector3 GetPoint(int typeIdx)
    {
        var type = (PointType) typeIdx;
        switch (type)
        {
            case PointType.Right:
                return right.position;
            case PointType.LeftTop:
                return leftTop.position;
            case PointType.Skill2:
                return skills[0].position;
            case PointType.Skill3:
                 return skills[1].position;
            case PointType.Skill4:
                 return skills[2].position;
            default:
                Debug.Log("not find function fly point:" + typeIdx);
                return Vector2.zero;
        }
    }

    public Transform[] skills;
    public Transform leftTop;
    public Transform right;
}
