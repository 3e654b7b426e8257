/*
 * On the first Start of any instance, places the scene's initial position and the main character
 * at the first-scene position and calls InitGame on the single-mode controller.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;

using Game;

namespace SingleMode
{
	public class StoryModeTest : MonoBehaviour
    {
    	/// <summary>
    	/// Static, so the guard is shared by every instance and survives scene changes while the
    	/// program runs.
    	/// </summary>
    	static private bool hasStart = false;

        private void Start()
        {
            //防止重复开启
            if (hasStart == false)
            {
                SingleInstance<SceneManager>.instance.initPosition = GameDefine.FIRST_SCENE_POSITION;
                MainCharacterBase.instance.m_transform.position = GameDefine.FIRST_SCENE_POSITION;
                MonoSingleInstance<SingleModeControl>.instance.InitGame();
                hasStart = true;
            }
        }        
    }
}
