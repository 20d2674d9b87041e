using System;
using System.Collections.Generic;
using System.IO;

namespace BLSoft
{
	/// <summary>
	/// A Windows INI file: [Section] lines, each followed by its Key=Value lines. Section and key
	/// names match without regard to case. Managed code only, so it runs under Mono as well.
	/// </summary>
	public class IniFile
	{
		private readonly string path;

		public IniFile(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// The stored value, or defaultValue when the file, the section or the key is missing.
		/// </summary>
		public string ReadValue(string section, string key, string defaultValue)
		{
			List<string> lines = ReadLines();
			int sectionEnd;
			int index = FindKey(lines, section, key, out sectionEnd);
			if (index < 0)
			{
				return defaultValue;
			}
			string line = lines[index];
			return line.Substring(line.IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// The stored whole number, or defaultValue when it is missing or no whole number.
		/// </summary>
		public int ReadValue(string section, string key, int defaultValue)
		{
			int value;
			return int.TryParse(ReadValue(section, key, String.Empty), out value) ? value : defaultValue;
		}

		/// <summary>
		/// The stored True or False, or defaultValue when it is missing or neither.
		/// </summary>
		public bool ReadValue(string section, string key, bool defaultValue)
		{
			bool value;
			return bool.TryParse(ReadValue(section, key, String.Empty), out value) ? value : defaultValue;
		}

		/// <summary>
		/// Stores value.ToString(): in place of the key's line, else at the end of its section, else
		/// in a new section at the end of the file. Every other line stays as it was.
		/// </summary>
		public void WriteValue(string section, string key, object value)
		{
			List<string> lines = ReadLines();
			int sectionEnd;
			int index = FindKey(lines, section, key, out sectionEnd);
			string line = key + "=" + value;

			if (index >= 0)
			{
				lines[index] = line;
			}
			else if (sectionEnd >= 0)
			{
				lines.Insert(sectionEnd, line);
			}
			else
			{
				lines.Add("[" + section + "]");
				lines.Add(line);
			}

			File.WriteAllLines(path, lines);
		}

		private List<string> ReadLines()
		{
			return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
		}

		/// <summary>
		/// The index of the key's line in the section, or -1. sectionEnd is the index after the
		/// section's last non-blank line, or -1 when there is no such section.
		/// </summary>
		private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
		{
			sectionEnd = -1;
			bool inSection = false;

			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = String.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && line.Length > 0)
				{
					int equals = line.IndexOf('=');
					if (equals >= 0 && String.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
					{
						return i;
					}
				}

				if (inSection && line.Length > 0)
				{
					sectionEnd = i + 1;
				}
			}

			return -1;
		}
	}
}
