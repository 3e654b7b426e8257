/*
 * Carries the slot position that UISkillDowerRightItem reads on trigger entry.
 */
using UnityEngine;

namespace UI
{
    public class UISkillItemCollider : MonoBehaviour
    {
        public int position;
    }
}
