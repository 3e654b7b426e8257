/*
 * Exposes an inspector-assigned array of RectTransforms on a scene component.
 */
using UnityEngine;


namespace ConfigEditor
{
    public class SkillTalentSceneItem : MonoBehaviour
    {
        public RectTransform[] skillTalents;
    }
}
