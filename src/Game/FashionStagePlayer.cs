/*
 * Drives the display-stage copy of the main character. Its look comes from the main character's
 * career, sex and equipment, plus the FashionInfoManager preview ids for fashion, wings and mount.
 * Each method either edits the existing meshControl directly or, when the body must change or is
 * missing, calls CharacterMeshContrll.ChangeFashion and finishes the work in its callback, which
 * relies on meshControl being set by then. Every part uses shadows-only casting on the
 * FashionStage layer, and MountState remembers the last mount choice so UpdateDecade can restore
 * it.
 */
using UnityEngine;
using ProtoMessage;
using UnityEngine.Rendering;

namespace Game
{
    /// <summary>
    /// 展示舞台使用模型类
    /// </summary>
    public class FashionStagePlayer : MonoBehaviour
    {
        [HideInInspector]
        public CharacterMeshContrll meshControl;

        [HideInInspector]
        public bool MountState = false;

        /// <summary>
        /// Resolved once in Awake; NameToLayer returns -1 when no layer of that name exists.
        /// </summary>
        int fashionStageLayer;
        public void Awake()
        {
            fashionStageLayer = LayerMask.NameToLayer("FashionStage");
        }

        /// <summary>
        /// 刷新身上装饰
        /// </summary>
        public void UpdateDecade()
        {
            var instance = MainCharacter.instance;
            var mInfo = instance.mInfo;
            var previewInfo = FashionInfoManager.instance.fashionPreview;
            // A preview id of 0 falls back to the equipped fashion. The fallback is written into
            // the shared preview object, so later calls see it too.
            if (previewInfo.fashionId == 0)
            {
                previewInfo.fashionId = mInfo.Fashion;
            }
            string model = GameDefine.GetCharacterMeshName(mInfo.m_career, mInfo.m_sex, previewInfo.fashionId);
            CharacterMeshContrll.ChangeFashion(this, model, ShadowCastingMode.ShadowsOnly, fashionStageLayer, () =>
            {
                //换武器
                meshControl.ChangeWeapon(GameDefine.GetWeaponMeshName(mInfo.m_career, mInfo.m_sex, mInfo.WeaponID), mInfo.WeaponUpLevel, ShadowCastingMode.ShadowsOnly, fashionStageLayer, mInfo.DoubleWeapon);
                // Awakening, wings and mount follow the weapon inside this callback, so each is
                // applied only after ChangeFashion calls back.
                meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(mInfo.m_career, mInfo.m_sex, mInfo.WeaponID), mInfo.IntensifyAwaken);
                meshControl.ChangeWings(GameDefine.GetWingsMeshName(previewInfo.wingsId), ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                // The mount choice comes from the last SetMountState call, not from the main
                // character's data.
                if (MountState)
                {
                    meshControl.MountUp(previewInfo.mountId, ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                }
                else
                {
                    meshControl.MountDown();
                }
                
                meshControl.SetRenderMode(ShadowCastingMode.ShadowsOnly, 11);
            });
        }

        /// <summary>
        /// 换时装
        /// </summary>
        /// <param name="state">false脱下，true穿上</param>
        public void SetFashionState(bool state)
        {
            var instance = MainCharacter.instance;
            var mInfo = instance.mInfo;
            var previewInfo = FashionInfoManager.instance.fashionPreview;

            // Putting the fashion on only swaps the body. Taking it off switches to fashion id 0
            // and reapplies the weapon and its awakening in the callback.
            if (state == true)
            {
                CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(mInfo.m_career, mInfo.m_sex, previewInfo.fashionId), ShadowCastingMode.ShadowsOnly, fashionStageLayer, () =>
                {

                });
            }
            else
            {
                CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(mInfo.m_career, mInfo.m_sex, 0), ShadowCastingMode.ShadowsOnly, fashionStageLayer, () =>
                {
                    
                    meshControl.ChangeWeapon(GameDefine.GetWeaponMeshName(mInfo.m_career, mInfo.m_sex, mInfo.WeaponID), mInfo.WeaponUpLevel, ShadowCastingMode.ShadowsOnly, fashionStageLayer, mInfo.DoubleWeapon);
                    meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(mInfo.m_career, mInfo.m_sex, mInfo.WeaponID), mInfo.IntensifyAwaken);
                });
            }
        }
        /// <summary>
        /// 展示翅膀
        /// </summary>
        /// <param name="state">false脱下，true穿上</param>
        public void SetWingState(bool state)
        {
            var previewInfo = FashionInfoManager.instance.fashionPreview;
            var mainChar = MainCharacter.instance.mInfo;
            // With a model present, wings change in place and an empty name removes them.
            // Otherwise the body is built first and the wing choice is applied in the callback.
            if (meshControl != null)
            {
                if (state == true)
                {
                    meshControl.ChangeWings(GameDefine.GetWingsMeshName(previewInfo.wingsId), ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                }
                else
                {
                    meshControl.ChangeWings(string.Empty, ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                }
            }
            else
            {
                CharacterMeshContrll.ChangeFashion(this, GameDefine.GetCharacterMeshName(mainChar.m_career, mainChar.m_sex, previewInfo.fashionId), ShadowCastingMode.ShadowsOnly, fashionStageLayer, () =>
                {
                    if (state == true)
                    {
                        meshControl.ChangeWings(GameDefine.GetWingsMeshName(previewInfo.wingsId), ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                    }
                    else
                    {
                        meshControl.ChangeWings(string.Empty, ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                    }
                });
            }

        }
        /// <summary>
        /// 展示坐骑
        /// </summary>
        /// <param name="state">false下坐骑，true穿上</param>
        public void SetMountState(bool state)
        {
            var mainChar = MainCharacter.instance.mInfo;
            var previewInfo = FashionInfoManager.instance.fashionPreview;
            if (meshControl != null)
            {
                if (state == true)
                {
                    meshControl.MountUp(previewInfo.mountId,ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                }
                else
                {
                    // Dismounting also returns the animator to idle.
                    meshControl.MountDown();
                    meshControl.SetState(AnimatorStateEnum.Animator_IDLE, false);
                }
            }
            else
            {
                // Same fallback as in UpdateDecade: a preview fashion id of 0 uses the equipped
                // fashion.
                if (previewInfo.fashionId == 0)
                {
                    previewInfo.fashionId = mainChar.Fashion;
                }
                string model = GameDefine.GetCharacterMeshName(mainChar.m_career, mainChar.m_sex, previewInfo.fashionId);
                CharacterMeshContrll.ChangeFashion(this, model, ShadowCastingMode.ShadowsOnly, fashionStageLayer, () =>
                {
                    if (state == true)
                    {
                        meshControl.MountUp(previewInfo.mountId,ShadowCastingMode.ShadowsOnly, fashionStageLayer);
                    }
                    else
                    {
                        meshControl.MountDown();
                        meshControl.SetState(AnimatorStateEnum.Animator_IDLE, false);
                    }
                });
            }
            // Recorded at once, even while the mount change is still waiting in the ChangeFashion
            // callback; UpdateDecade reads it.
            MountState = state;

        }
    }
}
