/*
 * Shows one activity entry: Refresh sets the name text and loads the activity icon sprite from an
 * ActivityDef.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
public class DoubleActivityRow : MonoBehaviour
{
    [SerializeField]
    Text mName;
    [SerializeField]
    Image mBorder;
    [SerializeField]
    Image mItemIcon;
    [SerializeField]
    Image mSelect;
    [SerializeField]
    Image mLock;

    [SerializeField]
    Image mDoubleImg;
    [SerializeField]
    Text mLockText;

    [SerializeField]
    Image mRed;

    public int activityId;

    public void InitUI()
    {
    }

    public void Refresh(ActivityDef def)
    {
        mName.text = def.m_name;
        // The sprite is set inside the callback, so the icon may change after Refresh returns.
        Util.Resources.ResourceManager.Instance.LoadSpriteAsset(def.m_icon, _sprite => { mItemIcon.sprite = _sprite; }, false);
    }
}
