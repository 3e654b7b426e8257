using Game;

using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using UIFrameWork;

public class CharacterHeadPack : MonoBehaviour
{
    [SerializeField] private GameObject m_normalHead;
    [SerializeField] private GameObject m_selectHead;
    [SerializeField] private GameObject m_sex;
    /// <summary>
    /// The sex toggles are read in child order: the first is Woman, the second Man.
    /// </summary>
    public void SetInfo(LoginCharacterInfo info,bool select,Sex_Type sex)
    {
        // Only the selected head shows the sex toggles, and the bound sex is switched on. The toggles are
        // looked up once they are active (an inactive object's children are not found).
        if (select == true)
        {
            m_normalHead.gameObject.SetActive(false);
            m_selectHead.gameObject.SetActive(true);
            m_sex.SetActive(true);
            var toggleArray = m_sex.GetComponentsInChildren<Toggle>();

            if (sex == Sex_Type.Woman)
            {
                toggleArray[0].isOn = true;
            }
            if (sex == Sex_Type.Man)
            {
                toggleArray[1].isOn = true;
            }
        }
        else
        {
            m_normalHead.gameObject.SetActive(true);
            m_selectHead.gameObject.SetActive(false);
            m_sex.SetActive(false);
        }

        // Warrior and Controler always hide the sex toggles, even when selected.
        switch (info.m_career)
        {
            case Career_Type.Warrior:
                m_sex.SetActive(false);
                break;
            case Career_Type.Controler:
                m_sex.SetActive(false);
                break;
            default:
                break;
        }
    }
}
