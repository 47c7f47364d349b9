// Stand-in for the CAD's event-manager ActiveX control (AxCadevmgrLib60.AxCadEvMgr60): a hidden
// control that, once Initialize is set, checks about every second through Cad.GetSessionIDs that
// session SessionID still runs; once it is gone, with EV_MgdsClose set, it stops and raises
// MgdsClose once.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Informatix.MGDS;

namespace AxCadevmgrLib60
{
	public class AxCadEvMgr60 : Control, ISupportInitialize
	{
		private Timer watch = new Timer();

		public AxHost.State OcxState { get; set; }
		public int SessionID { get; set; }
		public bool EV_MgdsClose { get; set; }
		public event EventHandler MgdsClose;

		public AxCadEvMgr60()
		{
			watch.Interval = 1000;
			watch.Tick += Watch_Tick;
		}

		public bool Initialize
		{
			get { return watch.Enabled; }
			set { watch.Enabled = value; }
		}

		private void Watch_Tick(object sender, EventArgs e)
		{
			int[] ids = new int[Cad.GetSessionCount()];
			int count = Cad.GetSessionIDs(ids, ids.Length);
			if (Array.IndexOf(ids, SessionID, 0, count) >= 0) return;
			watch.Stop();
			if (EV_MgdsClose && MgdsClose != null) MgdsClose(this, EventArgs.Empty);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) watch.Dispose();
			base.Dispose(disposing);
		}
	}
}
