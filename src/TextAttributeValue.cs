using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 
/// 在AttributeValue01预制体上。
///  
/// </summary>
public class TextAttributeValue : MonoBehaviour{

    public bool isPercent = false;
    public Text textName;
    public Text textValue;

    int attrCode;

    void Awake()
    {
        attrCode = 10010000;
    }

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 对文本赋值
    /// </summary>
    /// <param name="type">属性类型</param>
    /// <param name="attrName">属性名称</param>
    public void UpdateUI(int type, string attrName,string attrvalue)
	{
        // Both labels are overwritten on each call, and the value is shown exactly as passed in.
        string val = attrvalue;
        
		// The name label takes attrName as it is.
		this.textName.text = attrName;
        this.textValue.text = val;

    }
}
