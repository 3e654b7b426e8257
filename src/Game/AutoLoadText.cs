/*
 * At Awake, replaces a sibling Text's content with Helper.GetLanguage(m_languageID). An ID of 0 or
 * a missing Text leaves the authored text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace Game
{
    public class AutoLoadText : MonoBehaviour
    {
        [SerializeField]
        public int m_languageID;
        
        protected void Awake()
        {
            Text mText =gameObject.GetComponent<Text>();
			if (mText && m_languageID!=0)
			{
				mText.text = Helper.GetLanguage(m_languageID);
			}
        }
    }
}
