/*
 * Keeps a selection marker that attaches itself to the selected character and shows one of two
 * child effects. Awake loads the monster effect through the base LoadResource and the NPC effect
 * through ResourceManager; both become inactive children. MoveTo and ShowEffect reparent the panel
 * onto the target, or detach and hide it when given null. They then activate either the NPC effect
 * or the monster effect, depending on what kind of target it is.
 */
using UnityEngine;
using Game;
using Util.Resources;
using Util.SingleInstance;
using Util;

public class SelectPanel : GameObjectUnit
{
    /// <summary>
    /// Both effects stay null until their loads complete, which is why every use checks them.
    /// </summary>
    private GameObject m_effect_monster;
    private GameObject m_effect_npc;

    private FloatTimeCounter m_counter;
    private Transform m_child;

    protected override void Awake()
    {
        base.Awake();

        LoadResource("FX_xuanzhong");

        ResourceManager.GetInstance().LoadGameObject("FX_npc_xuanzhong_01", (GameObject obj)=> {
            m_effect_npc = GameObject.Instantiate(obj);
            Helper.AddChild(m_transform, m_effect_npc.transform);
            m_effect_npc.transform.localPosition = Vector3.zero;
            m_effect_npc.transform.localRotation = Quaternion.identity;
            m_effect_npc.SetActive(false);
        }, true);

        m_counter = new FloatTimeCounter();
    }

    /// <summary>
    /// Instantiates the delivered prefab as the monster effect, placed at the panel's origin and
    /// hidden until a target is chosen.
    /// </summary>
    public override void ResourceLoadOver(GameObject go)
    {
        if (go != null)
        {
            m_effect_monster = GameObject.Instantiate(go);
            Helper.AddChild(m_transform, m_effect_monster.transform);
            m_effect_monster.transform.localPosition = Vector3.zero;
            m_effect_monster.transform.localRotation = Quaternion.identity;
            m_effect_monster.SetActive(false);
        }     
    }

    public void MoveTo(Transform tf)
    {
        // A null target detaches the panel, moves it to the world origin and deactivates it.
        if (tf == null)
        {
            m_transform.SetParent(null);
            m_transform.position = Vector3.zero;
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);

            m_transform.SetParent(tf);
            m_transform.localPosition = Vector3.zero;
            m_transform.localRotation = Quaternion.identity;

            var unit = tf.GetComponent<Game.CharacterUnitBase>();

            if (unit != null)
            {
                // A unit Size of 2 gives a scale of (2, 2, 2); targets without CharacterUnitBase
                // keep the previous scale.
                m_transform.localScale = unit.mInfoBase.Size * Vector3.one;
            }

            // The counter restarts for each new target.
            m_counter.ResetCounter();

            // The NPC effect is used for units whose battle type is neither Enemy nor DuelTarget;
            // a target without CharacterUnitBase falls through to the monster effect.
            if (unit != null && (unit.GetBattleTargetType() != BattleTargetType.Enemy && unit.GetBattleTargetType() != BattleTargetType.DuelTarget))
            {
                if (m_effect_npc != null)
                {
                    m_effect_npc.SetActive(true);
                }

                if (m_effect_monster != null)
                {
                    m_effect_monster.SetActive(false);
                }
            }
            else
            {
                if (m_effect_npc != null)
                {
                    m_effect_npc.SetActive(false);
                }

                if (m_effect_monster != null)
                {
                    m_effect_monster.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Attaches and detaches as MoveTo does, but picks the effect from MessageCharacter's character
    /// type, NPC or not, and applies no scaling; the target must carry a MessageCharacter.
    /// </summary>
    public void ShowEffect(Transform tf)
    {
        if (tf == null)
        {
            m_transform.SetParent(null);
            m_transform.position = Vector3.zero;
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);

            m_transform.SetParent(tf);
            m_transform.localPosition = Vector3.zero;
            m_transform.localRotation = Quaternion.identity;
            m_counter.ResetCounter();

            if (tf.GetComponent<MessageCharacter>().GetCharacterType() == CharacterType.NPC)
            {
                if (m_effect_npc != null)
                {
                    m_effect_npc.SetActive(true);
                }

                if (m_effect_monster != null)
                {
                    m_effect_monster.SetActive(false);
                }
            }
            else
            {
                if (m_effect_npc != null)
                {
                    m_effect_npc.SetActive(false);
                }

                if (m_effect_monster != null)
                {
                    m_effect_monster.SetActive(true);
                }
            }
        }
    }
}
