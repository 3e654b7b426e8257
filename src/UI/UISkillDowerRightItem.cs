/*
 * Drag-and-drop for a skill icon. Beginning a drag greys the icon and clones this object under
 * container as a floating copy with a gravity-free Rigidbody2D and a CircleCollider2D, so 2D
 * trigger callbacks fire against UISkillItemCollider slots. Trigger entry records the slot
 * position and trigger exit clears it. Dragging moves the copy to the pointer, ending the drag
 * destroys it, and a drop with a recorded position asks MainCharacterSkillManager to equip itemId
 * there.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UISkillDowerRightItem : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IDropHandler
    { 
        public RawImage imageIcon;
        [SerializeField] private RectTransform container;
        private GameObject dragIcon;
        [HideInInspector]
        public long itemId;
        [HideInInspector]
        public int configId;
        /// <summary>
        /// A value of -1 means no slot is overlapped, and OnDrop does nothing in that case.
        /// </summary>
        private int position = -1;

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 pos;
            // The mouse position is converted into container's local space so the copy's
            // localPosition follows the pointer.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(container, Input.mousePosition, eventData.enterEventCamera, out pos);
            dragIcon.GetComponent<RectTransform>().localPosition =pos;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            imageIcon.color = Color.grey;
            // Instantiate copies the whole object, including this component and its fields.
            dragIcon = Instantiate(gameObject);
            dragIcon.transform.SetParent(container);
            dragIcon.transform.localScale = Vector3.one;
            Rigidbody2D m_Rigidbody = dragIcon.AddComponent<Rigidbody2D>();
            m_Rigidbody.gravityScale = 0;
            CircleCollider2D c = dragIcon.AddComponent<CircleCollider2D>();
            c.radius = 5f;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            imageIcon.color = Color.white;
            Destroy(dragIcon);
        }

        public void OnDrop(PointerEventData eventData)
        {
            if (position != -1)
            {
                Util.BaseManager<Game.MainCharacterSkillManager>.Instance.RequestEquipSkill(position,itemId);
            }
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            UISkillItemCollider c = collision.GetComponent<UISkillItemCollider>();
            if (c != null)
            {
                position = c.position;
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            // Any trigger exit clears the slot, even when another slot collider is still
            // overlapped.
            position = -1;
        }
    }
}
