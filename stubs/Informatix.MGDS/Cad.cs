// Stand-in for the CAD's .NET API: the calls that the program makes, answered from the drawing
// of the session that Conversation.Start loaded. Every call but GetSessionCount and
// GetSessionIDs throws when no conversation is started.
using System;
using System.Collections.Generic;
using System.IO;

namespace Informatix.MGDS
{
	public static class Cad
	{
		public class Vector
		{
		}

		public struct ObjPair
		{
			public int llink;
			public int vlink;

			public ObjPair(int llink, int vlink)
			{
				this.llink = llink;
				this.vlink = vlink;
			}
		}

		private static Drawing drawing;
		private static int wndPos, stylePos, phasePos, objPos;
		private static List<Drawing.Obj> scan = new List<Drawing.Obj>();
		private static Drawing.Obj current;

		private static Drawing Dwg
		{
			get
			{
				if (drawing == null) throw new InvalidOperationException("No conversation is started.");
				return drawing;
			}
		}

		private static Drawing.Window CurWnd
		{
			get
			{
				if (Dwg.Windows.Count == 0) throw new InvalidOperationException("No drawing is open.");
				return Dwg.Windows[Dwg.Current];
			}
		}

		private static Drawing.Obj Cur
		{
			get
			{
				if (Dwg.Objects.IndexOf(current) < 0) throw new InvalidOperationException("No current object.");
				return current;
			}
		}

		internal static void Open(Drawing d)
		{
			drawing = d;
			current = null;
			scan.Clear();
		}

		/* Sessions ******************************************/
		public static int GetSessionCount()
		{
			return Sessions.Live().Count;
		}

		public static int GetSessionIDs(int[] ids, int max)
		{
			List<int> live = Sessions.Live();
			int n = Math.Min(Math.Min(max, ids.Length), live.Count);
			live.CopyTo(0, ids, 0, n);
			return n;
		}

		/* Windows and project ******************************************/
		public static int GetSetWndHandle()
		{
			return Dwg.Windows.IndexOf(CurWnd) + 1;
		}

		public static void GetSetWndName(out string name)
		{
			Drawing.Window wnd = CurWnd;
			name = Dwg.CurrentName;
		}

		public static bool WndScanStart(string pattern, out string name)
		{
			wndPos = -1;
			return WndScan(pattern, out name);
		}

		public static bool WndNext(out string name)
		{
			return WndScan("**", out name);
		}

		private static bool WndScan(string pattern, out string name)
		{
			List<Drawing.Window> wnds = Dwg.Windows;
			System.Text.RegularExpressions.Regex re = Drawing.Pattern(pattern);
			while (++wndPos < wnds.Count)
			{
				if (re.IsMatch(wnds[wndPos].Name))
				{
					name = wnds[wndPos].Name;
					return true;
				}
			}
			name = null;
			return false;
		}

		public static void OpenWnd(string path, bool readOnly)
		{
			int i = Dwg.Windows.FindIndex(w => string.Equals(w.Name, Path.GetFileName(path), StringComparison.OrdinalIgnoreCase));
			if (i < 0) throw new FileNotFoundException("No such window: " + path);
			Dwg.Current = i;
			Dwg.CurrentName = path;
		}

		public static void GetSetData(out string project)
		{
			project = Dwg.Project;
		}

		public static Sys GetSystemType(out int vals, out int lays)
		{
			vals = Dwg.Objects.Count;
			lays = new HashSet<int>(Dwg.Objects.ConvertAll(o => o.Layer)).Count;
			return Dwg.Mode;
		}

		public static void OpenProject(string path)
		{
			if (!File.Exists(path)) throw new FileNotFoundException("No such project: " + path);
			Dwg.Project = path;
		}

		public static void OpenMANFile(string path, bool readOnly)
		{
			OpenProject(path);
		}

		/* Styles and units ******************************************/
		public static bool StyleScan(Style type, out string name)
		{
			stylePos = -1;
			return StyleScanNext(type, out name);
		}

		public static bool StyleScanNext(Style type, out string name)
		{
			bool found = ++stylePos < Dwg.Styles.Count;
			name = found ? Dwg.Styles[stylePos] : null;
			return found;
		}

		public static int GetSetUnits(out string unit)
		{
			unit = Dwg.Unit;
			return Dwg.Places;
		}

		/* Phases of the current window ******************************************/
		public static bool CurPhaseScan(int mode)
		{
			phasePos = -1;
			return CurPhaseNext(mode);
		}

		public static bool CurPhaseNext(int mode)
		{
			return ++phasePos < CurWnd.Phases.Count;
		}

		public static int GetCurPhaseLink()
		{
			return CurWnd.Phases[phasePos].Key;
		}

		public static void GetCurPhase(string property, ref string value)
		{
			if (property != "STATE") throw new ArgumentException("Unknown phase property: " + property);
			value = CurWnd.Phases[phasePos].Value;
		}

		/* Objects ******************************************/
		public static bool ObjectScanLayer(int layer, string layerState, string spec, ScanMode mode, Vector min, Vector max)
		{
			scan = Dwg.Scan(layer, spec, mode);
			objPos = -1;
			return ObjectNext();
		}

		public static bool ObjectNext()
		{
			if (++objPos >= scan.Count) return false;
			current = scan[objPos];
			return true;
		}

		public static void CurObject(int layer, int link)
		{
			current = Find(layer, link);
		}

		private static Drawing.Obj Find(int layer, int link)
		{
			Drawing.Obj o = Dwg.Objects.Find(x => x.Layer == layer && x.Link == link);
			if (o == null) throw new ArgumentException("No object " + layer + "/" + link);
			return o;
		}

		public static void GetCurObjType(out string type) { type = Cur.Type; }
		public static void GetCurObjName(out string name) { name = Cur.Name; }
		public static int GetCurObjLink() { return Cur.Link; }
		public static int GetCurLayLink() { return Cur.Layer; }
		public static bool CurObjIsVirtual() { return Cur.IsInstance; }
		public static int GetPriCount() { return Cur.Pri; }
		public static void GetCurObjArea(ref double value) { value = Cur.Area; }
		public static void GetCurObjLen(ref double value) { value = Cur.Len; }
		public static void GetCurObjSurfArea(ref double value) { value = Cur.Surf; }

		public static void GetCurObjVolume(ref double value)
		{
			if (!Cur.Vol.HasValue) throw new InvalidOperationException("The object has no volume.");
			value = Cur.Vol.Value;
		}

		public static void GetAttVal(string mnemonic, out string value)
		{
			if (!Cur.Atts.TryGetValue(mnemonic, out value))
				throw new KeyNotFoundException("The object has no attribute " + mnemonic);
		}

		public static int GetLayerOfChild(int layer, int link)
		{
			Drawing.Obj o = Find(layer, link);
			if (!o.Child.HasValue) throw new ArgumentException("The object has no children.");
			return o.Child.Value;
		}
	}
}
