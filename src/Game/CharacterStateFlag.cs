/*
 * Wraps an int bitmask of character states in which bit n is set when the Person_State with value
 * n is active. Both indexers test a bit, one by position and one by enum, and GetFlagCount caches
 * the enum's member count so callers can loop over every flag.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace Game
{ 
    public struct CharacterStateFlag
    {
        static int flagCount = 0;
        int m_state;
        public static int GetFlagCount()
        {
            if (flagCount == 0)
            {
                flagCount = Enum.GetValues(typeof(ProtoMessage.Person_State)).Length;
            }
            return flagCount;
        }

        public int State
        {
            set { m_state = value; }
        }

        public bool this[int value]
        {
            get
            {
                // Example: with m_state 5 (binary 101), index 0 is true, index 1 false and index 2
                // true.
                return ((m_state>>value)&1) == 1;
            }
        }

        public bool this[ProtoMessage.Person_State value]
        {
            get
            {
                return ((m_state >> (int)value) & 1) == 1;
            }
        }

        public CharacterStateFlag(int state)
        {
            m_state = state;
        }
    }
}
