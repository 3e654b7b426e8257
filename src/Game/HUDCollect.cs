/*
 * Name plate for a collectable object: Awake tints the name with the first preset NPC color, and
 * the Name setter replaces its text.
 */
using UnityEngine;
using UIFrameWork;

namespace Game
{
    public class HUDCollect : HUDBase
    {
        [SerializeField]
        private TextMesh m_name;

        public string Name
        {
            set
            { 
                m_name.text = value;
            }
        }

        private void Awake()
        {
            SetColor(m_name, GameDefine.COLOR_HUDNPC);
        }
    }
}
