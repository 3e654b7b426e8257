/*
 * Holds inspector-assigned role materials and weapon objects; it has no behaviour of its own.
 */
using UnityEngine;

namespace UnitConfig
{
    public class RoleDefaultParam : MonoBehaviour
    {
        [Header("角色材质")]
        public Material mat_Hiding;
        public Material mat_Spirit;
        [Header("武器")]
        public GameObject weaponCikeNormal;
        public GameObject weaponCikePoison;
    }
}
