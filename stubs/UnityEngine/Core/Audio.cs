// Stand-in for the Unity engine: audio components. No sound is produced: a source "plays" its clip for the clip's length.
using System;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum AudioVelocityUpdateMode { Auto, Fixed, Dynamic }

    public sealed class AudioClip : Object
    {
        float[] m_Data;
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool loadInBackground => false;
        public bool preloadAudioData => true;
        /// <summary>
        /// The stream flag is ignored in this stub, and the clip always holds its samples in
        /// memory.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[Math.Max(0, lengthSamples * channels)] };
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
        public bool GetData(float[] data, int offsetSamples) { if (m_Data == null) return false; Array.Copy(m_Data, offsetSamples * channels, data, 0, Math.Min(data.Length, m_Data.Length - offsetSamples * channels)); return true; }
        public bool SetData(float[] data, int offsetSamples) { if (m_Data == null) return false; Array.Copy(data, 0, m_Data, offsetSamples * channels, Math.Min(data.Length, m_Data.Length - offsetSamples * channels)); return true; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_PlayStart = -1f, m_OneShotEnd = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool bypassEffects { get; set; }
        public int priority { get; set; } = 128;
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public float time
        {
            get { if (m_PlayStart < 0f || clip == null) return 0f; float t = (Time.time - m_PlayStart) * Math.Abs(pitch); return loop && clip.length > 0f ? t % clip.length : Math.Min(t, clip.length); }
            set { if (m_PlayStart >= 0f) m_PlayStart = Time.time - value / Math.Max(0.01f, Math.Abs(pitch)); }
        }
        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled) return false;
                if (m_OneShotEnd > Time.time) return true;
                if (m_PlayStart < 0f || clip == null) return false;
                return loop || (Time.time - m_PlayStart) * Math.Abs(pitch) < clip.length;
            }
        }
        internal override void OnEnableInternal() { if (playOnAwake && clip != null && m_PlayStart < 0f) Play(); }
        internal override void OnDisableInternal() => m_PlayStart = -1f;
        public void Play() { if (clip != null) m_PlayStart = Time.time; }
        /// <summary>
        /// The delay is ignored in this stub and playback starts at once, while Unity waits that
        /// many samples first.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { if (clip != null) m_PlayStart = Time.time + delay; }
        /// <summary>
        /// The scheduled time is ignored in this stub, while Unity starts playback at that time on
        /// the audio clock.
        /// </summary>
        public void PlayScheduled(double time) => Play();
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) m_OneShotEnd = Math.Max(m_OneShotEnd, Time.time + c.length); }
        public void Stop() { m_PlayStart = -1f; m_OneShotEnd = -1f; }
        public void Pause() { m_PausedAt = time; m_PlayStart = -1f; }
        public void UnPause() { if (m_PausedAt >= 0f && clip != null) { m_PlayStart = Time.time - m_PausedAt; m_PausedAt = -1f; } }
        float m_PausedAt = -1f;
        /// <summary>
        /// This does nothing in this stub, while Unity creates a temporary object at the position
        /// that plays the clip and is then destroyed.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
    }
}
