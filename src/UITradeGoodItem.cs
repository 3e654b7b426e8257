/*
 * Trade slot that shows either a bag item or a goods definition, with a quality frame, an icon and
 * a count, or an empty-frame sprite when given null. The bag-item overload can attach a selection
 * callback that receives the item ID when the toggle turns on. AddNum keeps a running count that
 * only the bag-item overload resets.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Util;

public class UITradeGoodItem : MonoBehaviour
{
	public UnityEngine.UI.Toggle toggle;
	public UnityEngine.UI.Image frame;
	public UnityEngine.UI.Image icon;
	public UnityEngine.UI.Text textNum;
	public UnityEngine.UI.Image mask;
	private bool bInit;

	/// <summary>
	/// Clears old listeners and resets lastNum first, so a reused slot neither fires an earlier
	/// callback nor continues an earlier count.
	/// </summary>
	public void UpdateItem(Game.Item item,Action<long> action)
	{
		toggle.onValueChanged.RemoveAllListeners();
		lastNum = 0;

		if(item != null)
		{
			icon.enabled = true;
			
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality),(sprite) => 
			{
				frame.sprite = sprite;
			} ,true);

			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(item.m_defInfo.m_icon,(sprite) => 
			{
				icon.sprite = sprite;
			} ,true);
		}
		else
		{
			this.toggle.isOn = false;
			icon.enabled = false;
			textNum.text = string.Empty;

			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset("zhuangbeilan_wzb",(sprite) => 
			{
				frame.sprite = sprite;
			} ,true);
		}

		// Without an action, the toggle and mask are disabled, so the slot is display-only.
		if (action != null) 
		{
			toggle.enabled = true;
			mask.enabled = true;
			toggle.onValueChanged.AddListener((state)=>
			{
				// item may be null here, in which case switching the toggle on selects nothing.
				if(state && item != null)
					OnSelectItem(item.ID, action);
			});
		}
		else 
		{
			toggle.enabled = false;
			mask.enabled = false;
		}
	}

	/// <summary>
	/// Display-only overload. A count is shown only when num is above 1, so 1 or less shows
	/// nothing. Listeners and lastNum are left unchanged.
	/// </summary>
	public void UpdateItem(GoodsDef item,int num)
	{
		if(item != null)
		{
			toggle.enabled = false;
			mask.enabled = false;
			icon.enabled = true;
			textNum.text = num>1? num.ToString():string.Empty;
			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(item.m_quality),(sprite) => 
			{
				frame.sprite = sprite;
			} ,true);

			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(item.m_icon,(sprite) => 
			{
				icon.sprite = sprite;
			} ,true);
		}
		else
		{
			this.toggle.isOn = false;
			icon.enabled = false;
			textNum.text = string.Empty;

			Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset("zhuangbeilan_wzb",(sprite) => 
			{
				frame.sprite = sprite;
			} ,true);
		}
	}

	/// <summary>
	/// Calls the action only if the toggle is still on when this runs.
	/// </summary>
	private void OnSelectItem(long itemid, Action<long> action)
	{
		if (toggle.isOn)
		{
			action(itemid);
		}
	}

	/// <summary>
	/// Running total for AddNum. Example: AddNum(2) then AddNum(3) shows "5".
	/// </summary>
	private int lastNum = 0;

	public void AddNum(int num)
	{
		var _num = lastNum + num;
		textNum.text = _num.ToString();
		lastNum = _num;
	}

	/// <summary>
	/// Sets the text directly and leaves lastNum unchanged, so a later AddNum continues from the
	/// old total.
	/// </summary>
	public void UpdateNum(int num)
	{
		textNum.text = num>1? num.ToString():string.Empty;
	}
}
