/*
 * Wraps a repeated field 1 of Person_Button_Type values, each written as a varint of the enum's
 * numeric value.
 */
using System.Collections.Generic;
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "PersonButtonType")]
	[global::System.Serializable]
	public class PersonButtonType : IExtensible
	{
		/// <summary>
		/// Get-only and never null. Reading appends to the existing list rather than replacing it.
		/// </summary>
		private readonly List<Person_Button_Type> _type = new List<Person_Button_Type>();

		[global::ProtoBuf.ProtoMember(1, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<Person_Button_Type> type
		{
			get { return _type; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
