/*
 * Panel for reporting another player. OnShow takes the target player ID and display name from its
 * arguments, arms the OK button and subscribes ACK to the report reply; OnDisable removes that
 * subscription. The player picks one report type from the Grid children, each marked by its Select
 * child. OnClickOK sends the type, free text and target to the server, and ACK then shows a status
 * message and hides the panel.
 */
using Game;
using ProtoMessage;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class UIReportPanel : UIBase
{
	private GameObject close;
	private Text name;
	private Transform grid;
	private InputField inputField;
	private GameObject cancel;
	private GameObject ok;
	private GameObject currentSelect;
	private long playerId;

	public override void OnLoaded()
	{
		base.OnLoaded();
		close = UITools.RecursionSearch(transform, "Close").gameObject;
		cancel = UITools.RecursionSearch(transform, "Cancel").gameObject;
		ok = UITools.RecursionSearch(transform, "OK").gameObject;
		name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
		grid = UITools.RecursionSearch(transform, "Grid");
		inputField = UITools.RecursionSearch(transform, "InputField").GetComponent<InputField>();
	}

	void Start()
	{
		UIEventListener.Get(close).OnClick = OnClickClose;
		UIEventListener.Get(cancel).OnClick = OnClickClose;
		// Every direct child of Grid is a report type and must contain a child named Select, which
		// OnClickType looks up.
		foreach (Transform item in grid)
		{
			UIEventListener.Get(item.gameObject).OnClick = OnClickType;
		}
	}

	void OnDisable()
	{
		SingleInstance<GameEventManager>.Instance.RemoveEvent<ResReportPlayerMessage>(GameEventEnum.ReportPlayer, ACK);
	}

	void ACK(ResReportPlayerMessage obj)
	{
		// A status of 1 picks one message; any other value picks the other.
		SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, obj.status == 1 ? Helper.GetLanguage(50010421) : Helper.GetLanguage(50010422));
		HideSelf();
	}

	void OnClickType(GameObject obj)
	{
		if (currentSelect != null)
		{
			currentSelect.SetActive(false);
		}
		// Only one Select marker is active at a time, and currentSelect remembers it for
		// OnClickOK.
		currentSelect = obj.transform.Find("Select").gameObject;
		currentSelect.SetActive(true);
	}

	void OnClickClose(GameObject obj)
	{
		HideSelf();
	}

	void OnClickOK(GameObject obj)
	{
		// Without a selection a tip is shown and nothing is sent.
		if (currentSelect == null)
		{
			LanguageDef e = SingleInstance<LanguageDefManager>.instance.GetDataByID(6010011);
			
			UITipsPanel.DoSimple(e != null ? e.m_chinese : "6010011 not find this id in language.xls", true,
				delegate(bool flag) { },
				null, false, string.Empty, string.Empty);
			return;
		}

		var data = new ReqReportPlayerMessage();
		data.targetPlayerId = playerId;
		// The report type is the 1-based position of the chosen entry: the first Grid child gives
		// 1, the third gives 3.
		data.type = currentSelect.transform.parent.GetSiblingIndex() + 1;
		data.content = inputField.text;
		SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.ReqReportPlayer, data);
		// Removing the handler stops repeat sends until OnShow sets it again.
		UIEventListener.Get(ok).OnClick = null;
	}

	public override void OnShow(UIBase _pre_ui, params object[] _args)
	{
		base.OnShow(_pre_ui, _args);
		UIEventListener.Get(ok).OnClick = OnClickOK;
		SingleInstance<GameEventManager>.Instance.AddEvent<ResReportPlayerMessage>(GameEventEnum.ReportPlayer, ACK);
		// _args[0] must be a boxed long or the cast throws; _args[1] is the displayed name.
		playerId = (long) _args[0];
		// The inner Format builds a template with a literal {0} between the two language texts,
		// and the outer Format puts _args[1] into that slot.
		name.text = string.Format(string.Format("<color=#1c2a3aff>{0}</color><color=#2b5b9eff>{1}{2}:</color>", Helper.GetLanguage(50010423), "{0}", Helper.GetLanguage(50010424)), _args[1]);
	}
}
