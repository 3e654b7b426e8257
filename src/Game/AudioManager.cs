/*
 * Owns the game's persistent audio objects: one listener, plus four AudioSources for background
 * music, one-shot effects, a looping effect and voice. Init must run before any playback, because
 * every other method reaches these sources through the fields it fills. Playback by name asks
 * ResourceManager for the clip and plays it inside the load callback, so a sound starts when
 * loading finishes rather than at the call. Each method first checks its source with Unity's
 * object test, which turns calls into no-ops once ClearAudio has destroyed the objects.
 */
using UnityEngine;
using Util;
using Util.Resources;
using System;

namespace Game
{
    // 声音管理器  (声音资源不用池子)
    public class AudioManager : BaseManager<AudioManager>
    {
        /// <summary>
        /// Loops, and its clip is reassigned on each PlayMusic, so only one music clip plays at a
        /// time.
        /// </summary>
        AudioSource playerBGM = null;                 // BGM播放器
        /// <summary>
        /// Plays through PlayOneShot, so several effects can overlap on this single source.
        /// </summary>
        AudioSource playerSFX = null;                 // SFX播放器
        /// <summary>
        /// Holds one looping clip; a new PlaySFXLoop replaces it unless the same clip is already
        /// playing.
        /// </summary>
        AudioSource playerSFXLoop = null;             // 循环声音播放器
        AudioSource playerTalk = null;                //语音播放
        AudioListener audioListener = null;           // 主角色的听力器

        public override void Init()
        {
            // Each object is marked DontDestroyOnLoad, so the listener and the sources survive
            // scene changes until ClearAudio destroys them.
            GameObject audioObj = new GameObject();
            audioObj.name = "AudioListener";
            audioListener = audioObj.AddComponent<AudioListener>();
            GameObject.DontDestroyOnLoad(audioObj);

            audioObj = new GameObject();
            playerBGM = audioObj.AddComponent<AudioSource>();
            audioObj.name = "AudioPlayerBGM";
            GameObject.DontDestroyOnLoad(audioObj);

            audioObj = new GameObject();
            playerSFX = audioObj.AddComponent<AudioSource>();
            audioObj.name = "AudioPlayerSFX";
            GameObject.DontDestroyOnLoad(audioObj);

            audioObj = new GameObject();
            playerSFXLoop = audioObj.AddComponent<AudioSource>();
            audioObj.name = "AudioPlayerSFXLoop";
            GameObject.DontDestroyOnLoad(audioObj);

            audioObj = new GameObject();
            playerTalk = audioObj.AddComponent<AudioSource>();
            audioObj.name = "AudioPlayerTalk";
            GameObject.DontDestroyOnLoad(audioObj);

            // Only the BGM and loop sources repeat their clip; the effect and voice sources are
            // driven by PlayOneShot and do not loop.
            playerBGM.loop = true;
            playerBGM.playOnAwake = true;

            playerSFX.loop = false;
            playerSFX.playOnAwake = true;

            playerSFXLoop.loop = true;
            playerSFXLoop.playOnAwake = false;

            playerTalk.loop = false;
            playerTalk.playOnAwake = true;
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        /// <summary>
        /// Destroys the GameObjects but leaves the fields set; later calls rely on Unity treating
        /// destroyed objects as false in their checks.
        /// </summary>
        public void ClearAudio()
        {
            if (playerBGM)
            {
                GameObject.Destroy(playerBGM.gameObject);
            }
            if (playerSFX)
            {
                GameObject.Destroy(playerSFX.gameObject);
            }
            if (audioListener)
            {
                GameObject.Destroy(audioListener.gameObject);
            }
            if (playerSFXLoop)
            {
                GameObject.Destroy(playerSFXLoop.gameObject);
            }
            if (playerTalk)
            {
                GameObject.Destroy(playerTalk.gameObject);
            }
        }

        public void PlaySFXLoop(string name)
        {
            // Skips reloading only when the current clip has the same name and is still playing; a
            // stopped loop of the same clip is loaded and started again.
            if (playerSFXLoop != null && playerSFXLoop.clip != null && playerSFXLoop.clip.name.Equals(name) && playerSFXLoop.isPlaying)
            {
                return;
            }
            else
            {
                // The callback checks the source again because loading completes later, and
                // ClearAudio may have run in the meantime.
                ResourceManager.GetInstance().LoadAudioClip(name, (clip) =>
                {
                    if (playerSFXLoop)
                    {
                        playerSFXLoop.clip = clip;
                        playerSFXLoop.Play();
                    }
                },true);
            }
        }

        public void StopSFXLoop()
        {
            if (playerSFXLoop)
            {
                playerSFXLoop.Stop();
            }
        }

        public void StopSFX()
        {
            if (playerSFX)
                playerSFX.Stop();
        }

        public void StopTalk()
        {
            if (playerTalk)
                playerTalk.Stop();
        }
        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="name"></param>
        public void PlaySFX(string name)
        {
            // No null or empty check on name here; AudioHelper.PlaySFX(string) filters those out
            // before calling.
            ResourceManager.GetInstance().LoadAudioClip(name, (clip) =>
            {
                if (playerSFX != null)
                    playerSFX.PlayOneShot(clip);
            }, true);
        }

        public void PlayTalk(AudioClip clip)
        {
            if(playerTalk)
            {
                playerTalk.PlayOneShot(clip);
            }
        }

        public void PlayTalk(string name)
        {
            // Unlike PlaySFX, this skips a null clip returned by the loader.
            ResourceManager.GetInstance().LoadAudioClip(name, (clip) =>
            {
                if (playerTalk != null && clip!=null)
                {
                    playerTalk.PlayOneShot(clip);
                }
            }, true);
        }

        /// <summary>
        /// 播放音乐
        /// </summary>
        /// <param name="name"></param>
        public void PlayMusic(string name)
        {
            // A null or empty name stops the current music, and execution then continues to the
            // load below.
            if (string.IsNullOrEmpty(name))
            {
                if (playerBGM)
                {
                    playerBGM.Stop();
                }
            }
            ResourceManager.GetInstance().LoadAudioClip(name, (clip) =>
            {
                if (playerBGM)
                {
                    playerBGM.clip = clip;
                    playerBGM.Play();
                }
            }, true);
        }

        public void SetMusicVolume(float vol)
        {
            if (playerBGM)
            {
                // Receives a 0–1 value from AudioHelper and scales it by 0.2, so a value of 1
                // becomes 0.2 and 0.5 becomes 0.1.
                playerBGM.volume = vol* 0.2f;
            }
        }

        public void SetSFXVolume(float vol)
        {
            if (playerSFX) {
                // Both effect sources share one scale: 1 gives 0.37 and 0.5 gives 0.185.
                playerSFX.volume = vol * 0.37f;
            }
            if (playerSFXLoop) {
                playerSFXLoop.volume = vol * 0.37f;
            }
        }

        public void SetTalkVolume(float vol)
        {
            if (playerTalk) {
                // Voice volume is applied as received, with no extra factor.
                playerTalk.volume = vol;
            }
        }

        public void SetMusicEnable(bool state)
        {
            if (playerBGM)
                playerBGM.enabled = state;
        }

        public void SetTalkEnable(bool state)
        {
            if (playerTalk)
                playerTalk.enabled = state;
        }

        public void SetSFXEnable(bool state)
        {
            // One-shot and looping effects are enabled or disabled together; the clip assigned to
            // the loop source stays in place.
            if (playerSFX)
            {
                playerSFX.enabled = state;
            }
            if (playerSFXLoop)
            {
                playerSFXLoop.enabled = state;
            }
        }
    }

}
