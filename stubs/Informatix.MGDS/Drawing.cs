// Stand-in for the CAD's .NET API: the drawing of a stand-in session (stubs/microgds), read from
// its file afresh at each Conversation.Start. One record a line, fields separated by tabs, and
// a line starting with "#" is a comment:
//   project  PATH                    the project file, or *NONAME*
//   mode     file|project            Sys.IV_FILETYPE_TATIC or Sys.IV_FILETYPE_DYNAMIC
//   units    NAME  PLACES            the unit and its decimal places
//   style    MNEMONIC                an attribute mnemonic (first letter R, O or L)
//   window   NAME                    a window, the first is current (project mode: a .Wnd file)
//   phase    LAYER  STATE            a phase of the last window
//   object   LAYER  LINK  TYPE  NAME [pri=N] [area=N] [len=N] [surf=N] [vol=N] [child=LAYER]
//   att      MNEMONIC  VALUE         an attribute of the last object ("\n" is a line break)
// A drawing with no window is "no drawing open".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Informatix.MGDS
{
	internal class Drawing
	{
		internal class Window
		{
			public string Name;
			public List<KeyValuePair<int, string>> Phases = new List<KeyValuePair<int, string>>();
		}

		internal class Obj
		{
			public int Layer, Link, Pri = 1;
			public string Type, Name;
			public double Area, Len, Surf;
			public double? Vol;
			public int? Child;
			public Dictionary<string, string> Atts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

			public bool IsInstance { get { return Type.StartsWith("Instance", StringComparison.OrdinalIgnoreCase); } }
			public bool IsAssembly { get { return Type.EndsWith("Assembly", StringComparison.OrdinalIgnoreCase); } }
		}

		public string Project = "*NONAME*";
		public Sys Mode = Sys.IV_FILETYPE_TATIC;
		public string Unit = string.Empty;
		public int Places;
		public List<string> Styles = new List<string>();
		public List<Window> Windows = new List<Window>();
		public List<Obj> Objects = new List<Obj>();
		public int Current;
		public string CurrentName;

		public static Drawing Load(string path)
		{
			Drawing d = new Drawing();
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split('\t');
				switch (f[0])
				{
					case "project": d.Project = f[1]; break;
					case "mode": d.Mode = f[1] == "project" ? Sys.IV_FILETYPE_DYNAMIC : Sys.IV_FILETYPE_TATIC; break;
					case "units": d.Unit = f[1]; d.Places = int.Parse(f[2]); break;
					case "style": d.Styles.Add(f[1]); break;
					case "window": d.Windows.Add(new Window { Name = f[1] }); break;
					case "phase":
						d.Windows[d.Windows.Count - 1].Phases.Add(new KeyValuePair<int, string>(int.Parse(f[1]), f[2]));
						break;
					case "object":
						Obj o = new Obj { Layer = int.Parse(f[1]), Link = int.Parse(f[2]), Type = f[3], Name = f[4] };
						for (int i = 5; i < f.Length; i++)
						{
							string[] kv = f[i].Split(new[] { '=' }, 2);
							double v = double.Parse(kv[1], CultureInfo.InvariantCulture);
							switch (kv[0])
							{
								case "pri": o.Pri = (int)v; break;
								case "area": o.Area = v; break;
								case "len": o.Len = v; break;
								case "surf": o.Surf = v; break;
								case "vol": o.Vol = v; break;
								case "child": o.Child = (int)v; break;
								default: throw new FormatException("Unknown object field: " + f[i]);
							}
						}
						d.Objects.Add(o);
						break;
					case "att":
						d.Objects[d.Objects.Count - 1].Atts[f[1]] = f.Length > 2 ? f[2].Replace("\\n", "\n") : string.Empty;
						break;
					default:
						throw new FormatException("Unknown record: " + line);
				}
			}
			if (d.Windows.Count > 0) d.CurrentName = d.Windows[0].Name;
			return d;
		}

		/// <summary>
		/// The objects of a layer that an object scan's spec takes: lines split at "\n", each a
		/// name pattern with an optional "match=object|assembly|both"; a line starting with "NOT "
		/// excludes the names its pattern matches.
		/// </summary>
		public List<Obj> Scan(int layer, string spec, ScanMode mode)
		{
			string match = "object";
			List<Regex> names = new List<Regex>();
			List<Regex> nots = new List<Regex>();
			foreach (string raw in spec.Split('\n'))
			{
				string line = Regex.Replace(raw, "\"match=(\\w+)\"", m => { match = m.Groups[1].Value.ToLowerInvariant(); return string.Empty; },
					RegexOptions.IgnoreCase).Trim();
				if (line.StartsWith("NOT ", StringComparison.OrdinalIgnoreCase))
					nots.Add(Pattern(line.Substring(4).Trim()));
				else if (line.Length > 0)
					names.Add(Pattern(line));
			}
			return Objects.FindAll(o => o.Layer == layer
				&& (o.IsInstance ? (mode & ScanMode.IV_SCAN_INS) != 0 : (mode & ScanMode.IV_SCAN_PLA) != 0)
				&& (match == "both" || o.IsAssembly == (match == "assembly"))
				&& names.Exists(r => r.IsMatch(o.Name)) && !nots.Exists(r => r.IsMatch(o.Name)));
		}

		/// <summary>
		/// A name pattern: "*" any run of characters but ":", "**" any run, "?" one character but
		/// ":"; case-insensitive.
		/// </summary>
		public static Regex Pattern(string pattern)
		{
			string re = Regex.Escape(pattern).Replace(@"\*\*", ".*").Replace(@"\*", "[^:]*").Replace(@"\?", "[^:]");
			return new Regex("^" + re + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}
	}
}
