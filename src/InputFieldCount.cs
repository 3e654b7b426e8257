/*
 * Keeps a numeric amount picker in step with its InputField and its Sub, Add and Max buttons.
 * Typed digits and button clicks all go through the Count setter, which clamps to 1..maxCount,
 * rewrites the field text and raises ValueChange. Awake resolves the child references before Start
 * wires the listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldCount : MonoBehaviour
{
	public int mixNum = 1;
	[HideInInspector]
	public long maxCount;
	private long count;
	public long Count
	{
		get
		{
			return count;
		}
		set
		{
			// Example: with maxCount 99, typing 500 clamps to 99, the field is rewritten to "99"
			// and ValueChange receives 99. Input below 1 becomes 1.
			count = (int)Mathf.Clamp(value, 1, maxCount);
			input.text = count + "";
			if (ValueChange != null)
				ValueChange(count);
		}
	}
	public System.Action<long> ValueChange;
	public InputField input;
	private GameObject sub, add, max;

    public System.Action ONCLICKADD;//点击+号触发

    public System.Action ONCLICKSUB;//点击-号触发

    public System.Action ONCLICKMAX;//点击Max触发

    private void Awake()
	{
		Transform InputTra = UITools.RecursionSearch(transform, "InputField");
		input = InputTra.GetComponent<InputField>();
		Transform subTra = UITools.RecursionSearch(transform, "Sub");
		sub = subTra.gameObject;
		Transform addTra = UITools.RecursionSearch(transform, "Add");
		add = addTra.gameObject;
		Transform maxTra = UITools.RecursionSearch(transform, "Max");
		max = maxTra.gameObject;
	}
	
	void Start()
	{
		input.onValueChanged.AddListener(OnValueChange);
		UIEventListener.Get(sub).OnClick = OnClickSub;
		UIEventListener.Get(add).OnClick = OnClickAdd;
		UIEventListener.Get(max).OnClick = OnClickMax;
	}

	void OnValueChange(string arg0)
	{
		int i = 0;
		//注意从InputField获得值时多加个判断，使得在输入不正确的值时不会产生影响
		if (int.TryParse(arg0, out i))
		{
			Count = i;
		}
	}

	void OnClickMax(GameObject obj)
	{
        // An assigned ONCLICK handler replaces the default step entirely. Add and Sub follow the
        // same rule.
        if (ONCLICKMAX != null)
        {
            ONCLICKMAX();
            return;
        }
        Count = maxCount;
	}

	void OnClickAdd(GameObject obj)
	{
        if(ONCLICKADD != null)
        {
            ONCLICKADD();
            return;
        }
        // mixNum bounds only the button steps. The setter still clamps the result to at least 1.
        Count = (long)Mathf.Clamp(Count+1, mixNum, maxCount);
	}

	void OnClickSub(GameObject obj)
	{
        if (ONCLICKSUB != null)
        {
            ONCLICKSUB();
            return;
        }
        Count = (long)Mathf.Clamp(Count-1, mixNum, maxCount);
	}
	
}
