/*
 * Audio unit that, once loading finishes, starts playback, turns looping off so the clip plays
 * once, and sets its name to SFXPlayer.
 */
using UnityEngine;

namespace Util.Audio
{
	public class SFXPlayer : AudioUnitBase
	{
		private static string s_name = "SFXPlayer";

		public SFXPlayer()
		{
		}

		protected override void LoadOver ()
		{
			Play();
			Controller.loop = false;
			this.name = s_name;
		}

		private void FixedUpdate()
		{
			if(null != Controller && null != Controller.clip && !Controller.isPlaying)
			{
			}
		}
	}
}
