using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

/// <summary>
/// Fills the Text once on Awake from the language table entry languageID.
/// Runs before the default script order, as the project's script execution order set it, so a panel reads its
/// content in its own OnEnable.
/// </summary>
[RequireComponent(typeof(Text)), DefaultExecutionOrder(-100)]
public class LanguageByText : MonoBehaviour
{
	public int languageID;
	[HideInInspector]
	public string content;
	private void Awake()
	{
		var languageData = SingleInstance<LanguageDefManager>.Instance.GetDataByID(languageID);
        if (languageData == null)
        {
            Debug.Log(string.Format("id:{0} not find in \'language.xlsx\'!!" , languageID));
			return;
        }
		// Both the literal "\n" escape and "|" become line breaks; each piece gets a trailing
		// newline, so the text always ends with one.
		var tempContent = languageData.m_chinese.Replace("\\n", "|");
		var tempArray = tempContent.Split('|');
		content = string.Empty;
		foreach(var item in tempArray)
		{
			content = content + item + "\n";
		}
		this.GetComponent<Text>().text = content;
	}
}
