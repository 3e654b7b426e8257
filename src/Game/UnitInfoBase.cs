/*
 * Holds a unit's id, its direction, and a speed that defaults to 10.
 */
using UnityEngine;

namespace Game
{
    public class UnitInfoBase
    {
        public long id { get; set; }
        public float speed { get; set; } = 10f;
        public Vector3 dir;
    }
}
