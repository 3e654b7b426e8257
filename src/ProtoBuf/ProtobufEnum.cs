/*
 * Declares the shared enums, interfaces and delegates of a protobuf serializer. The public types
 * cover data formats, wire types, prefix styles and member options. Type codes, time-span scales
 * and the serializer interfaces stay inside the assembly. IProtoTypeSerializer extends
 * IProtoSerializer with instance creation and callbacks, and ISerializerProxy hands back an
 * IProtoSerializer.
 */
using System;
using System.IO;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

namespace ProtoBuf
{
    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        Group,
    }

    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }

    /// <summary>
    /// Each Begin call hands out a Stream, which is passed back through the matching End call.
    /// </summary>
    public interface IExtension
    {
        Stream BeginAppend();

        void EndAppend(Stream stream, bool commit);

        Stream BeginQuery();

        void EndQuery(Stream stream);

        int GetLength();
    }

    public enum ImplicitFields
    {
        None,
        AllPublic,
        AllFields,
    }

    /// <summary>
    /// Each option has its own bit, so options combine by bitwise OR; for example, Packed |
    /// OverwriteList is 1 + 16 = 17.
    /// </summary>
    [Flags]
    public enum MemberSerializationOptions
    {
        None = 0,
        Packed = 1,
        Required = 2,
        AsReference = 4,
        DynamicType = 8,
        OverwriteList = 16,
        AsReferenceHasValue = 32,
    }

    public enum PrefixStyle
    {
        None,
        Base128,
        Fixed32,
        Fixed32BigEndian,
    }

    /// <summary>
    /// Values 0 to 18 follow System.TypeCode, including its gaps at 2 and 17. Types that have no
    /// TypeCode start at 100.
    /// </summary>
    internal enum ProtoTypeCode
    {
        Empty = 0,
        Unknown = 1,
        Boolean = 3,
        Char = 4,
        SByte = 5,
        Byte = 6,
        Int16 = 7,
        UInt16 = 8,
        Int32 = 9,
        UInt32 = 10,
        Int64 = 11,
        UInt64 = 12,
        Single = 13,
        Double = 14,
        Decimal = 15,
        DateTime = 16,
        String = 18,
        TimeSpan = 100,
        ByteArray = 101,
        Guid = 102,
        Uri = 103,
        Type = 104,
    }

    internal enum TimeSpanScale
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        Milliseconds = 4,
        Ticks = 5,
        /// <summary>
        /// MinMax stands apart from the 0 to 5 run of units.
        /// </summary>
        MinMax = 15,
    }

    /// <summary>
    /// Variant through Fixed32 (0 to 5) are the protobuf wire-type numbers held in a field key's
    /// low three bits. None (-1) and SignedVariant (8) lie outside that 0 to 7 range.
    /// </summary>
    public enum WireType
    {
        None = -1,
        Variant = 0,
        Fixed64 = 1,
        String = 2,
        StartGroup = 3,
        EndGroup = 4,
        Fixed32 = 5,
        SignedVariant = 8,
    }
}

namespace ProtoBuf.Meta
{
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);

    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}

namespace ProtoBuf.Serializers
{
    internal interface IProtoSerializer
    {
        Type ExpectedType { get; }

        void Write(object value, ProtoWriter dest);

        object Read(object value, ProtoReader source);

        bool RequiresOldValue { get; }

        bool ReturnsValue { get; }
    }

    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }

    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
