/*
 * Tags a GameObject with an integer shop type set in the inspector.
 */
using UnityEngine;

namespace UI
{
    public class UIShopType : MonoBehaviour
    {
        public int type;
    }
}
