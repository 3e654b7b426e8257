/*
 * Holds the views of one chat entry, with text and voice anchors and public size offsets for the
 * message frame. The code here ends the voice animation after a delay and opens the friend
 * interaction panel for the entry's sender.
 */
using Game;
using System.Collections;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	public class UIChatCommonItem : MonoBehaviour
	{
		[HideInInspector]
		public float itemHeight;

		public Image imageHead;

		public Image imageBorder;

		public Image imageCareer;

		public RectTransform contentBg;

		public Text textLevel;

		public Text textPlayerName;

		public Image_Text textContent;

		public Image_Text textVoiceSpeech;

		public Text textVoiceTime;

		public Button buttonVoicePlay;

		public Animator voiceAnimator;

		public GameObject anchorText;

		public GameObject anchorVoice;

		public float FrameHeightOffset = 25f;

		public float FrameWidthOffset = 25f;

		public float ItemHeightOffset = 85f;

		public float FrameMinWidth = 45f;

		public float VoiceFrameHeightOffset = 45f;

		public float VoiceFrameWidthOffset = 25f;

		public float VoiceItemHeightOffset = 105f;

		public float VoiceFrameMinWidth = 180f;

		private ChatCommonItem targetItem;

		/// <summary>
		/// This is a coroutine, so it must be started with StartCoroutine; it waits delay seconds
		/// and then fires the Finish trigger.
		/// </summary>
		private IEnumerator FinishPlay(float delay)
		{
			yield return new WaitForSeconds(delay);
			voiceAnimator.SetTrigger("Finish");
		}

		public void FriendInteractive()
		{
			// Reads targetItem.senderInfo.id, so targetItem has to be assigned before this runs.
			UIManager.Instance.ShowUI("ui_interactive_panel", targetItem.senderInfo.id, GameDefine.INTERACTIVE_FILTER.Friend);
		}
	}
}
