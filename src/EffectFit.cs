/*
 * Switches the main character's lighting, shadow and skill-effect quality to match the quality
 * level sent through GameEventManager. It also shows or hides the current scene's shadow camera
 * and quad when their loads are announced. While enabled, each instance listens to the quality
 * event and to the static AsyncLoaded event that DispathOnAsyncLoaded raises. A quality change
 * only stores the shadow flag, which this code reads when a later ShadowCamera or ShadowQuad
 * dispatch arrives.
 */
using UnityEngine;
using Util.SingleInstance;
using Game;

public class EffectFit : MonoBehaviour
{
    #region 字段

    /// <summary>
    /// Cached by the first set of IsOpenLightForMainCharater, so the scene search runs only once.
    /// </summary>
    private GameObject light_MainCharacter;

    #endregion //字段

    #region 属性

    public bool IsOpenLightForMainCharater
    {
        set
        {
            // GameObject.Find returns only active objects, so the first set must happen while the
            // light is active; later sets reuse the cached reference even after it has been turned
            // off.
            if (light_MainCharacter == null)
            {
                light_MainCharacter = GameObject.Find("Light_zhujue");
            }
            light_MainCharacter.SetActive(value);
        }
    }

    public bool IsOpenShadowForMainCharater
    {
        get;set;
    }
    #endregion //属性

    #region 事件/回调

    private void OnEnable()
    {
        // Undone in OnDisable. Because AsyncLoaded is static, every enabled instance receives each
        // dispatch.
        GameEventManager.instance.AddEvent<SettingManager.MyQuaLityLevel>(GameEventEnum.Update_ChangeQuality, OnChangedQuality);
        AsyncLoaded += OnAsyncLoaded;
    }


    private void OnDisable()
    {
        GameEventManager.instance.RemoveEvent<SettingManager.MyQuaLityLevel>(GameEventEnum.Update_ChangeQuality, OnChangedQuality);
        AsyncLoaded -= OnAsyncLoaded;
    }

    private void OnAsyncLoaded(AsyncType obj)
    {
        try {
            // When the current scene has no shadow object, there is nothing to toggle.
            if (SceneManager.Instance.CurScene.m_shadow == null)
                return;
            switch (obj)
            {
                case AsyncType.ShadowCamera:
                    SceneManager.Instance.CurScene.m_shadow.m_camera.gameObject.SetActive(IsOpenShadowForMainCharater);
                    break;
                case AsyncType.ShadowQuad:
                    SceneManager.Instance.CurScene.m_shadow.m_quad.gameObject.SetActive(IsOpenShadowForMainCharater);
                    break;
                 
            }
        }catch(System.Exception ex)
        {
            // Logged and then rethrown, so the exception still reaches the caller of
            // DispathOnAsyncLoaded.
            Debug.Log(ex.ToString());
            throw;
        }
       
    }

    private void OnChangedQuality(SettingManager.MyQuaLityLevel type)
    {
        // Fast turns shadow and light off and uses low skill effects for everyone. Good restores
        // the main character's light, shadow and effects but keeps other players low. Perfect uses
        // full effects for all.
        switch (type)
        {
            case SettingManager.MyQuaLityLevel.Fast:
                IsOpenShadowForMainCharater = false;
                IsOpenLightForMainCharater = false;
                MainCharacter.instance.mInfo.UseLowSkillEffect = true;
                GameGlobalData.Instance.USE_OTHER_PLAYER_LOW_QUALITY_SKILL = true;
                break;
            case SettingManager.MyQuaLityLevel.Good:
                IsOpenShadowForMainCharater = true;
                IsOpenLightForMainCharater = true;
                MainCharacter.instance.mInfo.UseLowSkillEffect = false;
                GameGlobalData.Instance.USE_OTHER_PLAYER_LOW_QUALITY_SKILL = true;
                break;
            case SettingManager.MyQuaLityLevel.Perfect:
                IsOpenShadowForMainCharater = true;
                IsOpenLightForMainCharater = true;
                MainCharacter.instance.mInfo.UseLowSkillEffect = false;
                GameGlobalData.Instance.USE_OTHER_PLAYER_LOW_QUALITY_SKILL = false;
                break;
        }
    }

    public static void Install(MonoBehaviour mono)
    {
        UITools.AddMissComponent<EffectFit>(mono.gameObject);
    }


    public enum AsyncType
    {
        ShadowCamera,
        ShadowQuad
    }
    private static event System.Action<AsyncType> AsyncLoaded;

    public static void DispathOnAsyncLoaded(AsyncType type)
    {
        AsyncLoaded?.Invoke(type);
    }
    #endregion //事件/回调
}
