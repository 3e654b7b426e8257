/*
 * Loads one prefab per indicator type and pools indicator instances. Initialize must run, and its
 * load callbacks must finish, before the first Show of a type, because a new indicator's
 * constructor fetches its prefab through GetPrefab. Show reuses an Idle indicator of the requested
 * type or creates one, then calls its Show. Hide returns it to Idle, and Update advances only
 * indicators in the Using state.
 */
using System.Collections.Generic;
using UnityEngine;
using Util.Resources;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// Empty subclass naming the SkillIndicatorManager singleton; adds no members.
    /// </summary>
    public class SkillIndicatorManagerInstance : SingleInstance<SkillIndicatorManager>
    {

    }

    public class SkillIndicatorManager
    {
        /// <summary>
        /// Every indicator ever created stays here; entries are only switched between Idle and
        /// Using.
        /// </summary>
        private List<SkillIndicatorBase> m_indicators = new List<SkillIndicatorBase>();

        private Dictionary<SkillIndicatorType, UnityEngine.Object> m_prefabs = new Dictionary<SkillIndicatorType, UnityEngine.Object>();

        public void Initialize()
        {
            m_prefabs.Clear();

            // Each callback adds its prefab by type; Dictionary.Add throws if the same type
            // arrives twice before the next Clear.
            ResourceManager.Instance.LoadGameObject("NoneSkillIndicator", delegate(GameObject go)
            {
                m_prefabs.Add(SkillIndicatorType.None, go);
            }, true);

            ResourceManager.Instance.LoadGameObject("CircleSkillIndicator", delegate(GameObject go)
            {
                m_prefabs.Add(SkillIndicatorType.Circle, go);
            }, true);

            ResourceManager.Instance.LoadGameObject("DirectionSkillIndicator", delegate(GameObject go)
            {
                m_prefabs.Add(SkillIndicatorType.Direction, go);
            }, true);

            ResourceManager.Instance.LoadGameObject("SectorSkillIndicator", delegate(GameObject go)
            {
                m_prefabs.Add(SkillIndicatorType.Sector, go);
            }, true);
        }
        
        /// <summary>
        /// Returns the indicator so the caller can Move it, set its cancel state and later pass it
        /// to Hide.
        /// </summary>
        public SkillIndicatorBase Show(SkillIndicatorType _type, params object[] _args)
        {
            SkillIndicatorBase data = getIdleIndicator(_type);
            data.Show(_args);
            return data;
        }

        public void Hide(SkillIndicatorBase _data)
        {
            if (_data == null)
                return;
            _data.Hide();
        }

        public void Update()
        {
            for (int i = 0; i < m_indicators.Count; i++)
            {
                if (m_indicators[i].State == SkillIndicatorState.Using)
                {
                    m_indicators[i].Update();
                }
            }
        }

        public UnityEngine.Object GetPrefab(SkillIndicatorType _type)
        {
            return m_prefabs[_type];
        }

        private SkillIndicatorBase getIdleIndicator(SkillIndicatorType _type)
        {
            for (int i = 0; i < m_indicators.Count; i++)
            {
                // The first match wins, so with two Idle circles the earlier one in the list is
                // reused.
                if (m_indicators[i].Type == _type && m_indicators[i].State == SkillIndicatorState.Idle)
                {
                    return m_indicators[i];
                }
            }

            SkillIndicatorBase data = null;
            // Builds the subclass for the type; the new instance joins the pool, and the caller
            // then shows it.
            switch (_type)
            {
                case SkillIndicatorType.None:
                    data = new NoneIndicator(_type);
                    break;
                case SkillIndicatorType.Circle:
                    data = new CircleIndicator(_type);
                    break;
                case SkillIndicatorType.Direction:
                    data = new DirectionIndicator(_type);
                    break;
                case SkillIndicatorType.Sector:
                    data = new SectorIndicator(_type);
                    break;
            }

            m_indicators.Add(data);
            return data;
        }
    }
}
