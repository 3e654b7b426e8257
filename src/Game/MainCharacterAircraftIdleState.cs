/*
 * Main-character aircraft idle state using only inherited MainCharacterStatesBase behaviour.
 */
using UnityEngine;
using Util;

namespace Game
{
    public class MainCharacterAircraftIdleState : MainCharacterStatesBase
    {
        public MainCharacterAircraftIdleState() : base()
        {

        }
    }
}
