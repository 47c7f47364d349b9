/*
 * Looks up string values in an INI-style file. The constructor only stores the path and encoding.
 * ReadString loads every line into lines once, while lines is still null. Each call then scans
 * from the top and returns the first matching key=value inside a matching section.
 */
using System;
using System.IO;
using System.Text;

namespace AttReport
{
	/// <summary>
	/// INI形式のファイル（[セクション]とキー=値の行）を読み込むクラス
	/// </summary>
	public class IniFile
	{
		private string fileName;
		private Encoding enc;
		private string[] lines;

		public IniFile(string fileName, Encoding enc)
		{
			this.fileName = fileName;
			this.enc = enc;
		}

		//*************************************************************
		// Function : ReadString()
		//
		// Argu :
		//              section      (in) string
		//              key          (in) string
		//              defaultValue (in) string
		//
		// Return : キーの値。セクションまたはキーがない場合はdefaultValue
		//*************************************************************
		public string ReadString(string section, string key, string defaultValue)
		{
			if (lines == null)
			{
				lines = File.ReadAllLines(fileName, enc);
			}

			bool inSection = false;
			foreach (string line in lines)
			{
				string text = line.Trim();
				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					// Each header line turns inSection on or off, so a section that is listed
					// twice is searched in both of its parts.
					inSection = text.Substring(1, text.Length - 2).Trim().Equals(section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection)
				{
					int pos = text.IndexOf('=');
					// pos > 0 skips lines without '=' and lines with an empty key; under a
					// matching section, the line " Sort(1) = Yes " gives "Yes".
					if (pos > 0 && text.Substring(0, pos).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
					{
						return text.Substring(pos + 1).Trim();
					}
				}
			}
			return defaultValue;
		}
	}
}
