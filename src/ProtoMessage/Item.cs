/*
 * Declares three enums that protobuf-net can serialize, giving item category, quality grade and
 * jewel kind as numbers in messages. Each ProtoEnum attribute fixes a member's schema name and
 * wire number, and here these always match the C# name and value. None of the types holds state or
 * methods.
 */
using ProtoBuf;

namespace ProtoMessage
{
    /// <summary>
    ///物品类型
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Item_MainType")]
    public enum Item_MainType
    {
            
        /// <summary>
        /// The ProtoEnum Value is the number written on the wire, so renumbering a member changes
        /// how messages that were already encoded, or that peers send, get read. No member here is
        /// 0, so default(Item_MainType) holds an unnamed value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"Equip", Value=1)]
        Equip = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Currency", Value=2)]
        Currency = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Props", Value=3)]
        Props = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Material", Value=4)]
        Material = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Task", Value=5)]
        Task = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Chest", Value=6)]
        Chest = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"JEWEL", Value=7)]
        JEWEL = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FASHION", Value=8)]
        FASHION = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"WING", Value=9)]
        WING = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SKILL_DOWER", Value=10)]
        SKILL_DOWER = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"TREASURE", Value=11)]
        TREASURE = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOUNTS", Value=12)]
        MOUNTS = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"AIRCRAFT", Value=13)]
        AIRCRAFT = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PET", Value=14)]
        PET = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Skill_Book", Value=15)]
        Skill_Book = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FRAGMENT", Value=16)]
        FRAGMENT = 16,
            
        /// <summary>
        /// Numbering jumps from 16 to 18, so no member carries 17, and a raw 17 cast to this enum
        /// has no name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"FA_BAO", Value=18)]
        FA_BAO = 18,
            
        [global::ProtoBuf.ProtoEnum(Name=@"God", Value=19)]
        God = 19,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SELECTBOX", Value=20)]
        SELECTBOX = 20,
            
        [global::ProtoBuf.ProtoEnum(Name=@"SCROLL", Value=21)]
        SCROLL = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"FUWEN", Value=22)]
        FUWEN = 22
    }
  
    /// <summary>
    /// Grades run from 1 to 5 in the order declared, so comparing two qualities by their numbers
    /// follows this list from White to Golden.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Item_Quality")]
    public enum Item_Quality
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"White", Value=1)]
        White = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Green", Value=2)]
        Green = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Blue", Value=3)]
        Blue = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Violet", Value=4)]
        Violet = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"Golden", Value=5)]
        Golden = 5
    }
  
    /// <summary>
    /// Jewel numbers run from 21 to 25 with no gaps. They stay apart from Item_MainType even though
    /// both enums use 21 and 22, because each enum is its own type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Jewel_Type")]
    public enum Jewel_Type
    {
            
            [global::ProtoBuf.ProtoEnum(Name=@"Red_Jewel", Value=21)]
            Red_Jewel = 21,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Blue_Jewel", Value=22)]
            Blue_Jewel = 22,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Green_Jewel", Value=23)]
            Green_Jewel = 23,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Yellow_Jewel", Value=24)]
            Yellow_Jewel = 24,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Purple_Jewel", Value=25)]
            Purple_Jewel = 25
    }
}
