// Stand-in for the OrbCreationExtensions helper library (not served by a registry): finding a child by name.
using UnityEngine;

namespace OrbCreationExtensions
{
    public static class TransformExtensions
    {
        /// <summary>The first descendant called name, searched depth first; null if there is none.</summary>
        public static Transform FindFirstChildWithName(this Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                if (child.name == name) return child;
                var found = child.FindFirstChildWithName(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public static class GameObjectExtensions
    {
        public static GameObject FindFirstChildWithName(this GameObject parent, string name)
        {
            var found = parent.transform.FindFirstChildWithName(name);
            return found == null ? null : found.gameObject;
        }
    }
}
