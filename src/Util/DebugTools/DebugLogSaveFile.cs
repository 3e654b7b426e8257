/*
 * Writes text lines to a numbered log file in a named folder under Application.persistentDataPath.
 * The constructor opens the file, replacing any earlier file of that name; Write adds lines and
 * Save closes the file. GetSize reports the underlying stream length.
 */
using Util.SingleInstance;

using System.IO;
namespace Util.DebugTools
{
	public class DebugLogSaveFile
	{
		public StreamWriter m_w;
		public string m_foldName = string.Empty;
		public int m_index;

		public DebugLogSaveFile(int index, string foldName)
		{
			m_index = index;
			m_foldName = foldName;
			string path = GetPath ();
			m_w = new StreamWriter (path);
		}

		public void Save()
		{
            
			m_w.Close ();
		}

		public void Write(string path)
		{
			m_w.WriteLine (path);
		}

		public long GetSize()
		{
			return m_w.BaseStream.Length;
		}

        private string GetPath()
        {
            
            string out_path = string.Empty;
            string path = UnityEngine.Application.persistentDataPath;
            // {1} is the folder and {0} the index, so index 3 with folder "logs" gives
            // persistentDataPath/logs/Debug_log3.txt. The folder is created if it is missing.
            string fileName = "/{1}/Debug_log{0}.txt";
            fileName = string.Format (fileName, m_index, m_foldName);
            out_path = path + fileName;
            Directory.CreateDirectory (Path.GetDirectoryName (out_path));
            return out_path;
        }
	}
}
