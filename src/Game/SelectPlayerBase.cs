/*
 * Builds the player model shown on the character-selection screen from a MainCharacterInfo.
 * ChangeFashion loads the body mesh for the career, sex and fashion, and only in its completion
 * callback adds weapon, weapon awaken and wings, parents the model under LoginSystem's stand
 * transform and calls loadOver. ChangeWings and ChangeWeapon repeat single steps of that sequence
 * on the existing model.
 */
using ProtoMessage;
using System;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using UnityEngine;
using Util.Resources;

namespace Game
{
    /// <summary>
    /// Gives SelectPlayerBase a singleton holder through MonoSingleInstanceDontDestroy, with no
    /// members of its own.
    /// </summary>
    public class SelectPlayer:MonoSingleInstanceDontDestroy<SelectPlayerBase>
    {

    }
    public class SelectPlayerBase : MainCharacterBase
    {
        public void CreateByInfo(MainCharacterInfo info, Action loadOver)
        {
            // Creation is the same as a fashion change, so the whole model is rebuilt from info.
            ChangeFashion(info, loadOver);
        }

        public void ChangeFashion(MainCharacterInfo m_info, Action loadOver)
        {
            // Weapon, awaken and wings depend on meshControl from the body load, so they are
            // applied only inside its callback.
            CharacterMeshContrll.ChangeFashion(this,
                GameDefine.GetCharacterMeshName(m_info.m_career, m_info.m_sex, m_info.Fashion),
                   UnityEngine.Rendering.ShadowCastingMode.On,
                   LayerMask.NameToLayer("maincharacter"),
                   () =>
                   {
                       this.meshControl.ChangeWeapon(GameDefine.GetWeaponMeshName(m_info.m_career, m_info.m_sex, m_info.WeaponID),
                           m_info.WeaponUpLevel,
                           UnityEngine.Rendering.ShadowCastingMode.On,
                           LayerMask.NameToLayer("maincharacter"),
                           m_info.DoubleWeapon);

                       this.meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(m_info.m_career, m_info.m_sex, m_info.WeaponID),
                         m_info.IntensifyAwaken);

                       this.meshControl.ChangeWings(GameDefine.GetWingsMeshName(m_info.Wings),
                           UnityEngine.Rendering.ShadowCastingMode.On,
                           LayerMask.NameToLayer("maincharacter"));
                       // The model is moved under the login stand transform only after every part
                       // is applied, and loadOver runs last.
                       Helper.AddChild(SingleInstance<LoginSystem>.instance.GetStandModelTran(), transform);
                       loadOver();
                   }
            );
        }

        public GameObject GetModel()
        {
            return this.meshControl.gameObject;
        }

        /// <summary>
        /// A Wings value of 0 changes nothing, so existing wings stay on the model. ChangeFashion,
        /// by contrast, always passes the wings mesh name.
        /// </summary>
        public void ChangeWings(MainCharacterInfo m_info, CharacterMeshContrll m_controller)
        {
            if (m_info.Wings != 0)
            {
                this.meshControl.ChangeWings(GameDefine.GetWingsMeshName(m_info.Wings),
                    UnityEngine.Rendering.ShadowCastingMode.On,
                    LayerMask.NameToLayer("maincharacter"));
            }
        }

        /// <summary>
        /// Replaces the weapon mesh and then its awaken layer, using the same arguments as the
        /// ChangeFashion callback.
        /// </summary>
        public void ChangeWeapon(MainCharacterInfo m_info, CharacterMeshContrll m_controller)
        {
            this.meshControl.ChangeWeapon(GameDefine.GetWeaponMeshName(m_info.m_career, m_info.m_sex, m_info.WeaponID),
                m_info.WeaponUpLevel,
                    UnityEngine.Rendering.ShadowCastingMode.On,
                    LayerMask.NameToLayer("maincharacter"),
                    m_info.DoubleWeapon);
            this.meshControl.ChangeWeaponAwaken(GameDefine.GetWeaponAwakeMeshName(m_info.m_career, m_info.m_sex, m_info.WeaponID), m_info.IntensifyAwaken);
        }
    }
}
