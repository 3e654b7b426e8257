/*
 * Shows a scrollable text dialog with a title, a body, one action button and a close button.
 * OnLoaded finds the child views by name once and binds the buttons, and PreShow fills in the
 * texts each time the panel opens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using UIFrameWork;
using Util;
using UI;
using UnityEngine.EventSystems;
using Game;
using ProtoMessage;

public class UICommonTextPanel : UIBase
{
	private Text Title;

	private Text Content;

	private Button Operation;

	private Button Close;

	private Text BtnName;

	private ScrollRect SCR;

	private UnityAction CallBack;

	public override void OnLoaded()
	{
		Title = UITools.RecursionSearch(transform, "Title").GetComponent<Text>();
		Content = UITools.RecursionSearch(transform, "Content").GetComponent<Text>();
		Operation = UITools.RecursionSearch(transform, "Operation").GetComponent<Button>();
		Close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();
		BtnName = UITools.RecursionSearch(Operation.transform, "Text").GetComponent<Text>();
		SCR = UITools.RecursionSearch(transform, "ScRect").GetComponent<ScrollRect>();

		// The action button runs the callback, if there is one, and then hides the panel in the
		// same way as Close.
		Operation.onClick.AddListener(delegate
		{
			if (CallBack != null)
			{
				CallBack();
			}
			OnCloseClick();
		});
		Close.onClick.AddListener(OnCloseClick);
	}

	public override void PreShow(UIBase _pre_ui, params object[] _args)
	{
		// PreShow expects four arguments: the title, the content, the button label and a
		// UnityAction; a fourth argument of any other type leaves CallBack null.
		var title = (_args[0]).ToString();
		var content = (_args[1]).ToString();
		var btnName = (_args[2]).ToString();
		CallBack = _args[3] as UnityAction;

		Title.text = title;
		Content.text = content;
		BtnName.text = btnName;

		// A value of 1 scrolls the body back to the top for each new message.
		SCR.verticalNormalizedPosition = 1f;
	}

	private void OnCloseClick()
	{
		UIManager.Instance.HideUI(this);
	}
}
