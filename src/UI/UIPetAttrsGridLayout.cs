/*
 * Rebuilds the grid with one UIPetAttrItem per attribute, cloned from attrItem. Each update first
 * destroys every active attribute row under this object, then makes, fills and shows a new one for
 * each entry.
 */
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIPetAttrsGridLayout : MonoBehaviour
    {
        public UIPetAttrItem attrItem;

        public void UpdateUI(List<BaseAttribute> attrs)
        {
            foreach (var item in GetComponentsInChildren<UIPetAttrItem>())
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            foreach (var item in attrs)
            {
                UIPetAttrItem comp = UIPetAttrItem.Instantiate(attrItem);
                Helper.AddChild(this.transform, comp.transform);
                comp.UpdateUI(item);
                comp.gameObject.SetActive(true);
            }
        }
    }
}
