/*
 * Destroys the bullet on trigger contact. With no selected character, or one lacking a Monster
 * component, the first contact removes it. Otherwise it passes through everything except the
 * selected monster.
 */
using Game;
using UnityEngine;
using Util.SingleInstance;

namespace Game
{

    public class BulletTrigger : MonoBehaviour
    {

        private void OnTriggerEnter(Collider other)
        {
            CharacterUnitBase characterBase = GameGlobalData.instance.SelectCharacter;
            Monster ch = null;
            if (characterBase != null)
                ch = characterBase.GetComponent<Monster>();
            if (ch == null)
            {
                Destroy(gameObject);
            }
            else if (ch == other.GetComponent<Monster>())
            {
                Destroy(gameObject);
            }
        }
    }
}
