/*
 * Reads AttendanceDef records from a binary stream into an id-keyed dictionary and looks them up;
 * the Instance class only supplies this manager to SingleInstance.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class AttendanceDefManagerInstance : SingleInstance<AttendanceDefManager>
{ }

public class AttendanceDefManager : ResourceBinaryFile
{
    private Dictionary<int, AttendanceDef> m_data;
    public string m_fileName = "AttendanceDef";

    public AttendanceDefManager()
    {
        m_data = new Dictionary<int, AttendanceDef>();
        m_path = "AttendanceDef";
    }

    public AttendanceDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    /// <summary>
    /// Returns the live dictionary itself, so changes a caller makes show up in later GetDataByID
    /// calls.
    /// </summary>
    public Dictionary<int, AttendanceDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        // An empty stream skips the loop and leaves the table empty.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            AttendanceDef data = new AttendanceDef();
            data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
        }
    }
}
