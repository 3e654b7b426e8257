/*
 * Audio unit that starts its clip once loading finishes, sets it to loop and renames its
 * GameObject.
 */
using UnityEngine;
using Util.Resources;
using Util.Pool;
using Util.SingleInstance;

namespace Util.Audio
{
    public class AudioPlayer : AudioUnitBase
    {
        public AudioPlayer()
        {

        }

        protected override void LoadOver()
        {
            Play();
            Controller.loop = true;
            name = "AudioPlayer";
        }
    }
}
