/*
 * A scene object for one map-instance trigger. `InitInfo` places it from the info's position,
 * rotation and scale, stores its type and loads an effect that depends on that type. `LoadOver`
 * then gives it a trigger-mode box collider sized for the type and adds a `CameraNotBlock`. When a
 * collider on layer 8 enters it, an `Area` trigger destroys itself and hands the info's
 * `triggerid` chain to `TriggerManager.OnTriggers`, and a `Way_Guide` trigger only destroys
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using Util.SingleInstance;

namespace Game
{
    public class Trigger : Util.GameObjectUnit
    {
        public List<int> m_triggerIDs = new List<int>();
        public int id = 0;
        public TriggerEventInfo m_info;
        public TriggerEventInfo m_triggerInfo;
        public Trigger_Type m_type;
        BoxCollider colBox;
        SphereCollider colSphere;
        CameraNotBlock block;

        /// <summary>
        /// `m_type` is set here and `LoadOver` reads it to size the collider, so the info must be
        /// applied before loading finishes. Types other than the three listed load no effect.
        /// </summary>
        public void InitInfo(TriggerEventInfo info)
        {
            m_transform.position = info.position;
            m_transform.eulerAngles = info.rot;
            m_transform.localScale = info.scale;
            id = info.id;
            m_type = (Trigger_Type)info.type;
            m_info = info;
            if(m_type == Trigger_Type.Light_Wall)
            {
                LoadResource("FX_scene_fuwenmen");
            }
            else if(m_type == Trigger_Type.Area)
            {
                LoadResource("FX_scene_trigger");
            }
            else if(m_type == Trigger_Type.Way_Guide)
            {
                LoadResource("FX_xinshouyindao_guangquan_03");
            }
        }

        protected override void LoadOver()
        {
            base.LoadOver();
            // On the first load `colBox` is null, so a new `BoxCollider` is added; on a later load
            // the existing one is fetched.
            if (colBox == null)
            {
                colBox = gameObject.AddComponent<BoxCollider>();
            }
            else
            {
                colBox = gameObject.GetComponent<BoxCollider>();
            }
            colBox.isTrigger = true;
            if(m_type == Trigger_Type.Light_Wall)
            {
                // A light wall becomes a slab 0.1 deep, stretched by the info's scale. For
                // example, a scale of (4, 3, 1) gives a 4 by 3 by 0.1 box.
                colBox.size = new Vector3(1, 1, 0.1f);
            }
            else if(m_type == Trigger_Type.Area)
            {
                colBox.size = new Vector3(1, 1, 1);
            }
            else if(m_type == Trigger_Type.Way_Guide)
            {
                // The guide box is pushed 7 units forward with depth 15, so it spans local z from
                // -0.5 to 14.5 in front of the guide.
                colBox.center = new Vector3(0,0,7);
                colBox.size = new Vector3(13, 3, 15);
            }
            // A collider was just ensured above, so this adds a `CameraNotBlock` while `block` is
            // still null.
            if (block == null && GetComponent<Collider>() != null)
            {
                this.gameObject.AddComponent<CameraNotBlock>();
            }
        }

        void OnTriggerEnter(Collider col)
        {
            // Colliders on other layers are ignored, and so are trigger types other than `Area`
            // and `Way_Guide`.
            if (col.gameObject.layer == 8)
            {
                if(m_info.type == (int)Trigger_Type.Area)
                {
                    // `Destroy` takes effect at the end of the frame, so the `OnTriggers` call
                    // below still runs on this object.
                    Delete();
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.OnTriggers(m_info.triggerid);
                }
                else if (m_info.type == (int)Trigger_Type.Way_Guide)
                {
                    Delete();
                }
            }
        }

        void OnTriggerExit(Collider col)
        {
        }

        public void Delete()
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
