/*
 * Empty placeholder class: no fields, and a constructor that does nothing.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIMiniTaskItem2
    {
        public UIMiniTaskItem2()
        {
        }
    }
}
