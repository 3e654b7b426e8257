/*
 * Plain holder pairing a name and a type number with an action to run.
 */
using System;

namespace Game
{ 
    public class NPCFunction
    {
        public string m_name;
        public int type;
        public System.Action m_action;
    }

}
