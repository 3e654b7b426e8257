/*
 * Tags a scene collider as grass, so the base Awake keeps it as a trigger instead of removing it.
 */
using UnityEngine;

namespace Game
{
    public class GrassSceneCollider : SceneColliderBase
    {
        public override SceneColliderType Type
        {
            get
            {
                return SceneColliderType.Grass;
            }
        }
    }
}
