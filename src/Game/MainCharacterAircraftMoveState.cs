/*
 * Main-character aircraft move state using only inherited MainCharacterStatesBase behaviour.
 */
using UnityEngine;
using Util;

namespace Game
{
    public class MainCharacterAircraftMoveState : MainCharacterStatesBase
    {
        public MainCharacterAircraftMoveState() : base()
        {

        }
    }
}
