/*
 * Shows one team member's row in a damage summary: a career icon, the name, and damage, hit and
 * revive counts as text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Game;

public class TeamDamageInfoLabel : MonoBehaviour
{
    [SerializeField]
    private Image m_image;
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_damage;
    [SerializeField]
    private Text m_hit;
    [SerializeField]
    private Text m_revive;

    private int m_damageValue;
    private int m_hitValue;
    private int m_reviveValue;

    public void SetPlayer(Career_Type type, string name, int damage, int hit, int revive)
    {
        // The icon loads asynchronously. The callback sets the sprite and resizes the image to the
        // sprite's own size, so the icon can appear after the text does.
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerIconName2(type), (s) => { m_image.sprite = s; m_image.SetNativeSize(); }, true);
        m_name.text = name;
        SetInfo(damage, hit, revive);
    }

    public void SetInfo(int damage, int hit, int revive)
    {
        m_damage.text = damage + "";
        m_hit.text = hit + "";
        m_revive.text = revive + "";
    }
}
