/*
 * Scene-wide holder of HUD references keyed by owner id, reached through the static Instance that
 * Init sets. RemoveHUD drops an id if it is present and does nothing for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIFrameWork
{
    public class HUDManager : MonoBehaviour
    {
        private Dictionary<long, Game.HUDBase> hudDic = new Dictionary<long, Game.HUDBase>();
        private Game.HUDMainCharacter hudMainCharacter = null;

        public static HUDManager Instance;

        public void Init()
        {
            Instance = this;
        }

        public void SetMainCharacterHUD(Game.HUDMainCharacter hudBase)
        {
            hudMainCharacter = hudBase;
        }

        public void RemoveHUD(long id)
        {
            if (hudDic.ContainsKey(id))
            {
                hudDic.Remove(id);
            }
        }
    }
}
