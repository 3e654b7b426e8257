/*
 * Shows the text for languageID in its Desc child whenever enabled and hides itself on click, so
 * set languageID before activating it.
 */
using Util;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

public class Secondary_Help : MonoBehaviour
{
    public int languageID;

    Text desc;

    private void Awake()
    {
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
    }

    private void Start()
    {
        UIEventListener.Get(gameObject).OnClick = g =>
        {
            gameObject.SetActive(false);
        };
    }

    private void OnEnable()
    {
        desc.text = Util.Helper.GetLanguage(languageID);
    }
}
