/*
 * Drives one slot in a character list: SetInfo fills it with a character's career icon, name and
 * level, ShowAddBtn turns it into an empty slot showing only the add button, and HideItem hides
 * it. OnSelected and OnDisSelected cross-fade between the normal and selected career graphics and
 * slide the info block. SetInfo first calls Init, which looks up both icon images and starts every
 * career graphic at zero alpha.
 */
using Game;

using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using UnityEngine.EventSystems;
using DG.Tweening;
using Util;

public class CharacterHeadDeleteItem : MonoBehaviour
{
    [SerializeField] private Button btnSelect;
    [SerializeField] private GameObject btnAdd;

    [SerializeField] private Text textName;
    [SerializeField] private Text textLevel;

    [SerializeField] private GameObject career;
    [SerializeField] private GameObject selectCareer;
    [SerializeField] private GameObject roleInfo;

    [SerializeField] private Image careerIcon;
    [SerializeField] private Image careerSelectIcon;

    private bool bInit;

    /// <summary>
    /// Does its work once per instance, because bInit stays true after the first call and later
    /// calls return at once.
    /// </summary>
    private void Init()
    {
        if (bInit)
            return;

        bInit = true;
        careerSelectIcon = selectCareer.transform.Find("CareerIcon").GetComponent<Image>();
        careerIcon = career.transform.Find("CareerIcon").GetComponent<Image>();
        // Alpha 0 on all four graphics keeps them invisible until a select or deselect fade raises
        // the alpha.
        selectCareer.GetComponent<Image>().color = new Color32(225, 225, 225, 0);
        careerSelectIcon.GetComponent<Image>().color = new Color32(225, 225, 225, 0);
        career.GetComponent<Image>().color = new Color32(225, 225, 225, 0);
        careerIcon.GetComponent<Image>().color = new Color32(225, 225, 225, 0);
    }

    public void SetInfo(MainCharacterInfo info)
    {
        Init();
        // The sprite arrives in a callback, so both icons may keep their old sprite for a moment
        // after SetInfo returns.
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerIconName(info.m_career), sprite =>
        {
            careerIcon.sprite = sprite;

            careerSelectIcon.sprite = sprite;
        }, true);

        selectCareer.SetActive(true);
        career.SetActive(true);
        roleInfo.SetActive(true);

        btnAdd.gameObject.SetActive(false);

        textName.text = info.Name;
        textLevel.text = info.Level.ToString();
    }

    public void ShowAddBtn()
    {
        gameObject.SetActive(true);
        selectCareer.SetActive(false);
        career.SetActive(false);
        roleInfo.SetActive(false);

        btnAdd.gameObject.SetActive(true);
    }

    public void HideItem()
    {
        gameObject.SetActive(false);
    }

    public void OnSelected()
    {
        selectCareer.GetComponent<Image>().DOFade(1, 0.25f);
        careerSelectIcon.DOFade(1, 0.25f);
        career.GetComponent<Image>().DOFade(0, 0.25f);
        careerIcon.DOFade(0, 0.25f);

        // The info block slides to x 200 here and back to x 120 in OnDisSelected, so these two
        // positions form a pair.
        roleInfo.transform.DOLocalMove(new Vector3(200f, 0, 0), 0.35f);
    }

    public void OnDisSelected()
    {
        selectCareer.GetComponent<Image>().DOFade(0, 0.25f);
        careerSelectIcon.DOFade(0, 0.25f);
        career.GetComponent<Image>().DOFade(1, 0.25f);
        careerIcon.DOFade(1, 0.25f);

        roleInfo.transform.DOLocalMove(new Vector3(120f, 0, 0), 0.35f);
    }
}
