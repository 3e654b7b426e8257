/*
 * Fills a reward cell from a goods id: it loads the quality and icon sprites asynchronously, shows
 * the count text exactly as given, and wires the frame's Toggle to run a caller-supplied action.
 */
using System;
using System.Runtime.CompilerServices;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    public class UIVipGoodItem:MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text  textCount;
        
        public void UpdateUI(int itemId,string num,Action action)
        {
            var goodDef = GoodsDefManager.Instance.GetDataByID(itemId);
            
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodDef.m_quality), delegate(Sprite _sprite) { imageQuality.sprite = _sprite; },false);
            ResourceManager.Instance.LoadSpriteAsset(goodDef.m_icon, delegate(Sprite _sprite) { imageIcon.sprite = _sprite; },false);
            
            textCount.text = num;   
            // Runtime listeners are cleared on every UpdateUI call, so a reused cell invokes only
            // the current action.
            imageQuality.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
            // The action runs only when the toggle turns on, not when it turns off, and a null
            // action is skipped.
            imageQuality.GetComponent<Toggle>().onValueChanged.AddListener(value =>
            {
                if(value)action?.Invoke();
            });
        }
    }
}
