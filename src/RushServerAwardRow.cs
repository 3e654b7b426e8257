/*
 * Holds serialized references for one award cell's border, icon, mask, claim mark and red point,
 * and InitUI does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class RushServerAwardRow:MonoBehaviour {
    [SerializeField] Image mBorder;//物品背景
    [SerializeField] Image mItemIcon;//物品icon
    [SerializeField] Image mMask;//遮罩
    [SerializeField] Image mGou;//领取状态
    [SerializeField] Image mRedPoint;//红点
    public void InitUI() { 
    
    }
}
