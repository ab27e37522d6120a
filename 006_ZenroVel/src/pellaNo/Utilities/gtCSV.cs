/*
 * Turns CSV text into rows of string fields, and builds CSV lines back from strings. Text comes
 * from a disk file, a Unity TextAsset, or a TextAsset loaded by path through StarResources. Every
 * line goes through ParseCSVLine, which handles quotes and backslash escapes. The generic
 * ResourceLoadDataFromCSV hands each field of each data row to a caller callback that fills one
 * new object per row, and Editor_GetCSVFilesFromPath gathers the .csv paths under a folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace pellaNo.Utilities
{
    public class gtCSV
    {
        public static List<string> Editor_GetCSVFilesFromPath(string path)
        {
            var files = Directory.GetFiles(path);

            var list = new List<string>();

            foreach (var file in files)
            {
                var filename = Path.GetFileNameWithoutExtension(file);
                // Skips files whose name without extension is empty or starts with '.', e.g. a
                // file named only .csv.
                if (filename == string.Empty || filename[0] == '.')
                {
                    continue;
                }

                // The comparison is exact, so only a lower-case .csv extension is kept.
                if (Path.GetExtension(file) != ".csv")
                {
                    continue;
                }

                list.Add(file);
            }

            // Subfolders are walked depth first after the current folder's files, so each folder's
            // files come before those of its subfolders.
            var dirs = Directory.GetDirectories(path);
            foreach (var dir in dirs)
            {
                list.AddRange(Editor_GetCSVFilesFromPath(dir));
            }

            return list;
        }

        public static List<List<string>> GetCSVData(string path)
        {
            var lines = File.ReadAllLines(path);
            var list = new List<List<string>>();

            // An empty file gives null rather than an empty list.
            if (lines.Length == 0)
            {
                return null;
            }

            foreach (var line in lines)
            {
                list.Add(ParseCSVLine(line));
            }

            return list;
        }

        public static List<List<string>> GetCSVDataFromTextAsset(TextAsset asset)
        {
            if (asset == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(asset.text))
            {
                return null;
            }

            var reader = new StringReader(asset.text);
            var list = new List<List<string>>();

            string line;
            // ReadLine splits on \n, \r or \r\n, and a trailing newline adds no extra empty row.
            while ((line = reader.ReadLine()) != null)
            {
                list.Add(ParseCSVLine(line));
            }
            return list;
        }

        public static List<List<string>> ResourceLoadDataFromCSV(string filePath)
        {
            var textAsset = StarResources.Load<TextAsset>(filePath);
            return GetCSVDataFromTextAsset(textAsset);
        }

        public static List<T> ResourceLoadDataFromCSV<T>(string filePath, System.Action<int,string,T> columnCompare) where T : new()
        {
            List<T> list = new List<T>();
            var textAsset = StarResources.Load<TextAsset>(filePath);

            var csv = GetCSVDataFromTextAsset(textAsset);
            if (csv == null)
            {
                return list;
            }
            // Row 0 is treated as a header and never reaches the callback.
            for (int i = 1; i < csv.Count; i++) // skip first line
            {
                var line = csv[i];
                // Rows whose first field is empty or absent are skipped; a blank line parses to no
                // fields at all.
                if (string.IsNullOrEmpty(line.FirstOrDefault()))
                {
                    continue;
                }

                T data = new T();

                for (int j=0;j<line.Count;j++)
                {
                    // The callback gets the column index, the raw field text and this row's
                    // object, and does any conversion itself.
                    columnCompare(j, line[j], data);
                }

                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// Every field is followed by a comma, including the last, e.g. {"a", "b,c"} gives a,"b,c",
        /// . Quotes are doubled, and a field is wrapped in quotes only if it contains a comma. The
        /// doubled text is written back into args.
        /// </summary>
        public static string WriteArrayAsCsvColumn(string[] args)
        {
            var csvLine = string.Empty;
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i].Contains("\""))
                {
                    args[i] = args[i].Replace("\"", "\"\"");
                }

                if (args[i].Contains(","))
                {
                    csvLine += "\"" + args[i] + "\",";
                }
                else
                {
                    csvLine += args[i] + ",";
                }
            }
            return csvLine;
        }

        public static string WriteCsvColumn(params string[] args)
        {
            return WriteArrayAsCsvColumn(args);
        }

        private static List<string> ParseCSVLine(string line)
        {
            var result = new List<string>();

            // quoteFound tracks whether the scan is inside a quoted span; quote marks themselves
            // never enter a field.
            var field = string.Empty;
            var quoteFound = false;
            for (int i = 0; i < line.Length; i++)
            {
                var c = line[i];
				switch(c)
				{
				case ',':    	
				   // If we're in a quote we add this comma to the previous cell.
				   if (quoteFound)
				   {
					   field += c;
				   }
				   else
				   {
					   // Add a new cell for the new string.
					   result.Add(field);
					   field = string.Empty;
				   }
				   break;
				// A doubled quote toggles the state twice and adds nothing, so a""b parses as ab.
				case '"':
               		quoteFound = !quoteFound;
					break;
				// A backslash escapes the next character even when it is a comma or quote, so \,
				// stays in the field instead of splitting it.
				case '\\':
					// If this is the last character, just add it.
				   if (i == line.Length - 1)
				   {
					   field += c;
					   break;
				   }

				   // Assume we found an escape control sequence.
				   switch (line[++i])
				   {
					   case 'b':
						   field += '\b';
						   break;

					   case 'f':
						   field += '\f';
						   break;

					   case 'n':
						   field += '\n';
						   break;

					   case 'r':
						   field += '\r';
						   break;

					   case 't':
						   field += '\t';
						   break;

					   // Any other escaped character is kept without its backslash, e.g. \\ gives
					   // one backslash.
					   default:
						   // Not part of an escape control sequence.  Just
						   // append it.
						   field += line[i];
						   break;
				   }

				   break;
			   	default:
				   	field += c;
					break;
				}
            }
			// If we have a field in the buffer, we add it to the current line as a
			// the last field.
			if (field != string.Empty)
			{
				result.Add(field);
			}
			else
			{
				// If our line ends with a ',' we assume there is a field there waiting to
				// be added.
				if (line.Length > 0 && line[line.Length - 1] == ',')
				{
					// An empty last field is kept only after a final comma. For example, a,b,
					// gives three fields, while a,"" gives only a.
					result.Add(field);
				}
			}
            return result;
        }
    }
}
