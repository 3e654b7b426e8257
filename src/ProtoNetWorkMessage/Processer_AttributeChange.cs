/*
 * Handles attribute changes for characters and pets, and the full attribute message for the main
 * character. In a change message, the main character's id routes the update to its own mInfo. Any
 * other id updates a loaded character's info and, independently, a pet with the same id. For the
 * pet, Hp, HpMax, Level and AttributePoint entries are copied, and level and point changes raise
 * their own events. AttrChange is then raised for every change message.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPersonAttributeChangeMessage : ProcesserBase<ResPersonAttributeChangeMessage, ProcesserResPersonAttributeChangeMessage>
    {

        public const Int32 ID = 205102;
        public override void process()
        {        
            // The main-character and other branches are exclusive, and pets are checked only in
            // the else branch.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == this.m_ProtoObj.personId)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ChangeInfo(this.m_ProtoObj.ability);
            }
            else
            {
                //宝宝和人物都走这里
                MessageCharacter character = BaseManager<CharacterManager>.instance.GetCharacter(this.m_ProtoObj.personId);
                if (character != null)
                {
                   //因为保存着引用，所以赋值就可以了
                    character.mInfoBase.ChangeInfo(this.m_ProtoObj.ability);
                }

                // Looked up whatever the character lookup returned, so one message can update both
                // a scene unit and a pet record.
                PetInfo petInfo = BaseManager<PetManager>.Instance.GetPetById(this.m_ProtoObj.personId);
                if (petInfo != null)
                {
                    foreach (var item in this.m_ProtoObj.ability)
                    {
                        int value = (int)item.value1;
                        // Property types other than the four cases below are ignored for the pet
                        // record.
                        switch ((Property_Type)item.type)
                        {
                            case Property_Type.Hp:
                                {
                                    petInfo.hp = value;
                                }
                                break;
                            case Property_Type.HpMax:
                                {
                                    petInfo.hpMax = value;
                                }
                                break;
                            case Property_Type.Level:
                                {
                                    // The event fires only when the level differs, so a repeated
                                    // value raises nothing. The attribute point case follows the
                                    // same rule.
                                    if (petInfo.level != value)
                                    {
                                        petInfo.level = value;
                                        SingleInstance<GameEventManager>.instance.OnEvent<long>(GameEventEnum.Pet_Level_Exp_Change, this.m_ProtoObj.personId);
                                    }
                                }
                                break;
                            case Property_Type.AttributePoint:
                                {
                                    if (petInfo.attrPoint != value)
                                    {
                                        petInfo.attrPoint = value;
                                        SingleInstance<GameEventManager>.instance.OnEvent<long>(GameEventEnum.Pet_AttrPoint_Update, this.m_ProtoObj.personId);
                                    }
                                }
                                break;
                        }
                    }
                }

               
            }

            // Raised for every change message, including main-character ones and ids matched by
            // neither lookup.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.AttrChange,this.m_ProtoObj);
        }

    }
    //主人物属性
    public class ProcesserResPlayerAttributeMessageMessage : ProcesserBase<ResPlayerAttributeMessage, ProcesserResPlayerAttributeMessageMessage>
    {

        /// <summary>
        /// The whole attribute message for the main character is handed to mInfo, and this
        /// processer raises no event for it.
        /// </summary>
        public const Int32 ID = 205101;
        public override void process()
        {
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ResPlayerAttributeMessage(this.m_ProtoObj);
        }

    }

}
