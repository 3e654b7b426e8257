// Stand-in game server tool: writes the client's config tables (<Name>Def.bytes) from plain text, in the layout
// each Def's LoadPublicData reads with a BinaryReader, one record after the other.
// Text: first line "#types" then one letter per column (i int32, l int64, f float, s string); then one
// tab-separated row per record; other lines starting with '#' are comments.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GameServer
{
    public static class Tables
    {
        public static void Build(string sourceDir, string outDir)
        {
            Directory.CreateDirectory(outDir);
            foreach (string src in Directory.GetFiles(sourceDir, "*.txt").OrderBy(f => f))
            {
                string[] lines = File.ReadAllLines(src);
                string[] types = lines[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
                string dst = Path.Combine(outDir, Path.GetFileNameWithoutExtension(src) + ".bytes");
                int rows = 0;
                using (var w = new BinaryWriter(File.Create(dst)))
                    foreach (string line in lines.Skip(1).Where(l => l.Length > 0 && l[0] != '#'))
                    {
                        string[] cells = line.Split('\t');
                        if (cells.Length != types.Length) throw new InvalidDataException(src + ": " + types.Length + " columns expected: " + line);
                        for (int i = 0; i < types.Length; i++)
                            switch (types[i])
                            {
                                case "i": w.Write(int.Parse(cells[i], CultureInfo.InvariantCulture)); break;
                                case "l": w.Write(long.Parse(cells[i], CultureInfo.InvariantCulture)); break;
                                case "f": w.Write(float.Parse(cells[i], CultureInfo.InvariantCulture)); break;
                                case "s": w.Write(cells[i]); break;
                                default: throw new InvalidDataException(src + ": unknown column type " + types[i]);
                            }
                        rows++;
                    }
                Program.Log(string.Format("table {0}: {1} rows", dst, rows));
            }
        }
    }
}
