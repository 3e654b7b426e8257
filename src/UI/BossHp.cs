/*
 * Shows a monster's health as a fill bar, its name and an "hp/max" text. OnShow takes the monster
 * from the first argument and draws the starting state. Update then redraws only when the
 * monster's HP differs from the cached m_hpnow, so the bar and text are rebuilt once per change
 * rather than every frame.
 */
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
namespace UI
{
    public class BossHp : UIBase
    {
        [SerializeField]
        private Image m_hp;
        [SerializeField]
        private Text m_name;
        [SerializeField]
        private Text textHp;
        Monster m_character;

        /// <summary>
        /// Last HP value drawn; Update compares against it to decide whether to redraw.
        /// </summary>
        private int m_hpnow;

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            if (_args != null && _args.Length > 0)
            {
                 
                // A first argument that is not a Monster gives null, so nothing is drawn and
                // Update stays idle.
                m_character = _args[0] as Monster;  
                if (m_character != null)
                {
                    // Multiplying by 1f forces float division: HP 250 of MaxHP 1000 gives a fill
                    // of 0.25, where integer division would give 0.
                    float a =  m_character.m_info.HP * 1f /(m_character.m_info.MaxHP);
                    m_hp.fillAmount = a; 
                    m_name.text = m_character.mInfoBase.Name;
                    m_hpnow = m_character.m_info.HP;
                    textHp.text = string.Format("{0}/{1}", m_hpnow.ToString(), m_character.m_info.MaxHP);
                }
            }


        }


        void Update()
        {
            if (m_character!=null && m_character.m_info.HP != m_hpnow)
            {
                float a = m_character.m_info.HP * 1f / (m_character.m_info.MaxHP);
                m_hp.fillAmount = a;
                m_hpnow = m_character.m_info.HP;
                textHp.text = string.Format("{0}/{1}", m_hpnow.ToString(), m_character.m_info.MaxHP);
            }


        }

    }
}
