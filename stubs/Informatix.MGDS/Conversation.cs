// Stand-in for the CAD's .NET API: a conversation with a running session, and the session
// registry that stubs/microgds writes (${TMPDIR:-/tmp}/MicroGDS/<pid>, holding the drawing's
// path). A registration whose process is gone counts for nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace Informatix.MGDS
{
	public class Conversation
	{
		public bool Started { get; private set; }

		/// <summary>
		/// Reads session id's registration and loads its drawing afresh; throws when the session
		/// is not running or the drawing can't be read.
		/// </summary>
		public void Start(int id, int timeout)
		{
			if (!Sessions.Live().Contains(id))
				throw new InvalidOperationException("MicroGDS session " + id + " is not running.");
			Cad.Open(Drawing.Load(File.ReadAllText(Sessions.Registration(id)).Trim()));
			Started = true;
		}

		public void Stop()
		{
			Cad.Open(null);
			Started = false;
		}
	}

	internal static class Sessions
	{
		private static string Folder
		{
			get
			{
				string tmp = Environment.GetEnvironmentVariable("TMPDIR");
				return Path.Combine(string.IsNullOrEmpty(tmp) ? "/tmp" : tmp, "MicroGDS");
			}
		}

		public static string Registration(int id)
		{
			return Path.Combine(Folder, id.ToString());
		}

		public static List<int> Live()
		{
			List<int> ids = new List<int>();
			if (!Directory.Exists(Folder)) return ids;
			foreach (string file in Directory.GetFiles(Folder))
			{
				int id;
				if (int.TryParse(Path.GetFileName(file), out id) && id > 0 && Directory.Exists("/proc/" + id))
					ids.Add(id);
			}
			ids.Sort();
			return ids;
		}
	}
}
