// Stand-in game server tool: writes the client's config tables (<Name>Def.bytes) from plain text, in the layout
// each Def's LoadPublicData reads with a BinaryReader, one record after the other.
// Text: first line "#types" then one letter per column (i int32, l int64, f float, s string); then one
// tab-separated row per record; other lines starting with '#' are comments (the second names the columns).
// Then the resource list (resourcelist/resourcelist beside the config folder: bundle -> "name|name") gets every
// file of each listed bundle's folder that it lacks ("x.prefab.txt" is the asset "x.prefab"); the names it
// holds without a file (blank art placeholders) stay. Last, md5file.txt: the package's list of its files, which the
// client's first start extracts to its data folder before it asks the server for newer ones.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public static class Tables
    {
        /// <summary>The folder of the table texts; the answers read the rows they need from it.</summary>
        public static string Source;

        /// <summary>The rows of a table (its file and its parts), each a column name -> cell map, names as the
        /// second line gives them ("id", "reward", ...).</summary>
        public static List<Dictionary<string, string>> Rows(string table)
        {
            var rows = new List<Dictionary<string, string>>();
            foreach (string src in Directory.GetFiles(Source, table + ".*").Where(f => f.EndsWith(".txt") && Path.GetFileName(f).Split('.')[0] == table).OrderBy(f => f))
            {
                string[] lines = File.ReadAllLines(src);
                string[] names = lines[1].Substring(lines[1].IndexOf(':') + 1).Split(',').Select(n => n.Trim()).ToArray();
                foreach (string line in lines.Skip(1).Where(l => l.Length > 0 && l[0] != '#'))
                {
                    string[] cells = line.Split('\t');
                    var row = new Dictionary<string, string>();
                    for (int i = 0; i < names.Length && i < cells.Length; i++) row[names[i]] = cells[i];
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>The row of a table whose id is <paramref name="id"/>, or null.</summary>
        public static Dictionary<string, string> Row(string table, long id)
        {
            return Rows(table).FirstOrDefault(r => r["id"] == id.ToString(CultureInfo.InvariantCulture));
        }

        public static void Build(string sourceDir, string outDir)
        {
            Directory.CreateDirectory(outDir);
            // "<Name>.txt" and any "<Name>.<part>.txt" (rows a job group adds to a shared table) make one "<Name>.bytes".
            foreach (var table in Directory.GetFiles(sourceDir, "*.txt").OrderBy(f => f).GroupBy(f => Path.GetFileName(f).Split('.')[0]))
            {
                string dst = Path.Combine(outDir, table.Key + ".bytes");
                int rows = 0;
                using (var w = new BinaryWriter(File.Create(dst)))
                    foreach (string src in table)
                    {
                        string[] lines = File.ReadAllLines(src);
                        string[] types = lines[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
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
                    }
                Program.Log(string.Format("table {0}: {1} rows", dst, rows));
            }
            string assets = Path.GetDirectoryName(Path.GetFullPath(outDir));
            Index(assets);
            File.WriteAllText(Path.Combine(assets, "md5file.txt"), HttpServer.Md5List(assets));
        }

        static void Index(string assets)
        {
            string file = Path.Combine(assets, "resourcelist", "resourcelist");
            var list = JsonSerializer.Deserialize<SortedDictionary<string, string>>(File.ReadAllText(file));
            var sb = new StringBuilder("{");
            foreach (string bundle in list.Keys)
            {
                var names = new SortedSet<string>(list[bundle].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries), StringComparer.Ordinal);
                string folder = Path.Combine(assets, bundle);
                if (Directory.Exists(folder))
                    foreach (string f in Directory.GetFiles(folder))
                    {
                        string name = Path.GetFileName(f);
                        if (name.EndsWith(".prefab.txt")) names.Add(name.Substring(0, name.Length - 4));
                        else if (!name.EndsWith(".txt")) names.Add(name);
                    }
                sb.Append(sb.Length > 1 ? "," : "").Append("\n \"").Append(bundle).Append("\": \"").Append(string.Join("|", names)).Append('"');
            }
            File.WriteAllText(file, sb.Append("\n}\n").ToString());
        }
    }
}
