/*
 * Declares the action-state enum used in protobuf messages, where each member's ProtoEnum
 * attribute repeats its name and number. The numbers fall into bands: 0 to 2 for none and on-land
 * states, 11 to 13 for wing states, 21 and 22 for aircraft, 31 to 33 for collection and fast
 * running, 101 to 103 for falling, and 231 for the last member.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace ProtoMessage
{
    [global::ProtoBuf.ProtoContract(Name = @"Action_State")]
    public enum Action_State
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Action_None", Value = 0)]
        Action_None = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"Land_Idle", Value = 1)]
        Land_Idle = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"Land_Move", Value = 2)]
        Land_Move = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"Wing_Idle", Value = 11)]
        Wing_Idle = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"Wing_Move", Value = 12)]
        Wing_Move = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"Wing_Charge", Value = 13)]
        Wing_Charge = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"Aircraft_Idle", Value = 21)]
        Aircraft_Idle = 21,

        [global::ProtoBuf.ProtoEnum(Name = @"Aircraft_Move", Value = 22)]
        Aircraft_Move = 22,

        [global::ProtoBuf.ProtoEnum(Name = @"Collection", Value = 31)]
        Collection = 31,

        [global::ProtoBuf.ProtoEnum(Name = @"Fast_Running", Value = 32)]
        Fast_Running = 32,

        [global::ProtoBuf.ProtoEnum(Name = @"Collect_Interrupt", Value = 33)]
        Collect_Interrupt = 33,

        [global::ProtoBuf.ProtoEnum(Name = @"TurnFall", Value = 101)]
        TurnFall = 101,

        [global::ProtoBuf.ProtoEnum(Name = @"Falling", Value = 102)]
        Falling = 102,

        [global::ProtoBuf.ProtoEnum(Name = @"Fall_OnLand", Value = 103)]
        Fall_OnLand = 103,

        /// <summary>
        /// Every number is explicit, so a state added in a band's gap, such as 3 or 14, leaves the
        /// existing values unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Qinshi_Skill_Drift", Value = 231)]
        Qinshi_Skill_Drift = 231
    }
}
