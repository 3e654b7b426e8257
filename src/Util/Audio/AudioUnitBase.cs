/*
 * Poolable GameObject wrapper that loads one named clip and plays it through an AudioSource on its
 * own object. LoadResource records ClipName straight away, but it only creates the AudioSource and
 * assigns the clip inside the load callback. After that it calls the LoadOver hook, which
 * subclasses such as AudioPlayer override. Controller stays null until that callback has run.
 */
using UnityEngine;
using Util.Resources;
using Util.SingleInstance;
using Util.Pool;

namespace Util.Audio
{
    public class AudioUnitBase : GameObjectUnit , IPoolObjectBase 
    {
        private AudioSource m_controller = null;

        public AudioUnitBase()
        {

        }

        public string ClipName
        {
            get;
            protected set;
        }

        public AudioSource Controller
        {
            get
            {
                return m_controller;
            }
        }

        protected override void Awake()
        {
            base.Awake();
        }

        public override void LoadResource(string name)
        {
            ClipName = name;
            ResourceManager.GetInstance().LoadAudioClip(name, (go) =>
            {
                // Reuses an AudioSource already on this object instead of adding a second one.
                m_controller = gameObject.GetComponent<AudioSource>();
                if (m_controller == null)
                {
                    m_controller = gameObject.AddComponent<AudioSource>();
                }
                m_controller.clip = go;

                // Hook that runs only after the clip has been assigned, so a Play inside it has a
                // clip to start.
                LoadOver();
            },true);
        }



        public void SetVolume(float volume)
        {
            if (m_controller != null)
            {
                m_controller.volume = volume;
            }
        }

        public void Play()
        {
            // Reads m_controller without a null check, so the load callback must already have run;
            // if the loaded clip is null, nothing is played.
            if (m_controller.clip != null)
            {
                m_controller.Play();
            }
        }

        public void Pause()
        {
            if (m_controller.clip != null)
            {
                m_controller.Pause();
            }
        }

        public void SetDis(float maxDis, float minDis)
        {
            m_controller.maxDistance = maxDis;
            m_controller.minDistance = minDis;
        }

        public void RollMode()
        {
            m_controller.rolloffMode = AudioRolloffMode.Linear;
        }

        public void PoolInitObject()
        {

        }

        public void PoolUnInitObject()
        {
        }

        /// <summary>
        /// Gives the pool the GameObject this unit lives on.
        /// </summary>
        public GameObject GetGameObject()
        {
            return gameObject;
        }
    }
}
