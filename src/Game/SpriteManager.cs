using UnityEngine.U2D;
using UnityEngine;
namespace Game
{
    /// <summary>
    /// Holds inspector-assigned sprite, texture and atlas references; it has no behaviour of its
    /// own.
    /// </summary>
    public class SpriteManager : MonoBehaviour
    {
        public Sprite[] spriteList;

        public Texture texture;

        public SpriteAtlas atlas;

        // Start is called before the first frame update
        void Start()
        {

        }
    }
}
