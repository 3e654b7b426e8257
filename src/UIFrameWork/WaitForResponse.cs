/*
 * Counts pending waits: each Retain shows the wait panel, and Release hides it once the count
 * reaches zero, resetting any negative count to 0.
 */
using UnityEngine;

namespace UIFrameWork
{
	internal class WaitForResponse
	{
		private static int s_reference_count = 0;

		public static void Reset()
		{
			s_reference_count = 0;
		}

		public static void Retain()
		{
			s_reference_count++;
			UIManager.Instance.ShowUI("ui_wait_response_panel");
		}

		public static void Release()
		{
			s_reference_count--;
			if (s_reference_count > 0)
			{
				return;
			}
			s_reference_count = 0;
			UIManager.Instance.HideUI("ui_wait_response_panel", false);
		}
	}
}
