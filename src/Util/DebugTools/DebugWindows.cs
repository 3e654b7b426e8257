/*
 * Debug window that lists the stored lines of one DebugTypeEnum category in a scroll view, with
 * back and next buttons to change category. The scroll position is kept between draws.
 */
using UnityEngine;
using Util.SingleInstance;
namespace Util.DebugTools
{
	public class DebugWindows :GUIWindowBase
	{
		Vector2 m_pos;
		DebugTypeEnum m_e;
		public DebugWindows(Rect rect):
			base(rect)
		{
			m_pos = new Vector2 ();
			m_e = DebugTypeEnum.Base;
		}

		/// <summary>
		/// Controls are drawn before the null check, so the category can still be changed while the
		/// one shown has no data.
		/// </summary>
		protected override void DrawWindow ()
		{
			DrawControl ();
			DebugData d = SingleInstance<DebugManager>.Instance.GetData (m_e);
			if (d == null)
				return;
			int length = d.m_data.Count;
			m_pos = GUILayout.BeginScrollView (m_pos);
			for(int i = 0; i < length; i++)
			{
				GUILayout.Label (d.m_data[i].ToString ());
			}
			GUILayout.EndScrollView ();
		}

		void DrawControl()
		{
			GUILayout.BeginHorizontal ();
			if(GUILayout.Button ("back"))
			{
                // Back only moves to integer values above 0, and next only to values below 10.
                int tempe = (int)m_e - 1;
                if (tempe > 0)
                {
                    m_e = (DebugTypeEnum)tempe;
                }
			}
			GUILayout.Label (m_e.ToString ());
			if(GUILayout.Button ("next"))
			{
                int tempe = (int)m_e + 1;
                if (tempe < 10)
                {
                    m_e = (DebugTypeEnum)tempe;
                }
			}

			GUILayout.EndHorizontal ();
		}
	}
}
