/*
 * Tests program startup against a scripted CAD session. Each test builds a Session from
 * tab-separated drawing lines and runs the program through Ui.Run, with an optional callback that
 * reads or drives the live form. It then asserts on the captured list contents or on the returned
 * messages. The session's drawing file can be rewritten between runs to change what the next start
 * sees.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AttReport.Tests
{
	/// <summary>Start: attach to the CAD session and read the drawing.</summary>
	public class StartTests
	{
		/// <summary>
		/// The first test expects the R, O and L style lines to fill the list for each attribute
		/// type option, sorted, so Rroom_no and Rfloor show as floor, room_no.
		/// </summary>
		internal static readonly string[] Drawing =
		{
			"project\t*NONAME*", "mode\tfile", "units\tm\t2",
			"style\tRroom_no", "style\tRfloor", "style\tOfinish", "style\tLowner", "style\tXother",
			"window\tPlan", "phase\t1\tEDITABLE", "phase\t2\tHITTABLE", "window\tSection",
			"object\t1\t10\tPlain\tRoom:A:101\tarea=12.3456\tvol=30.5", "att\tRroom_no\t101",
			"object\t1\t11\tPlain\tRoom:A:102\tarea=20.005", "att\tRroom_no\t102",
			"object\t1\t12\tPlain\tRoom:A:102\tarea=1.1111",
			"object\t1\t20\tAssembly\tDesks\tchild=5",
			"object\t5\t21\tInstance\tDesk:01\tarea=1.2",
			"object\t2\t30\tPlain\tWall:W1\tarea=0.8",
		};

		[Fact]
		public void StartFillsTheWindowAndMnemonicLists()
		{
			using (new Session(Drawing))
			{
				string[] r = null, o = null, l = null, windows = null;
				string tipR = null;
				Ui.Run(new string[0], ui =>
				{
					windows = Items(ui.Form.WndList);
					r = Items(ui.Form.cboAtt);
					// Checking an option makes the form refill cboAtt before the next read.
					ui.Form._optAttType_1.Checked = true;
					o = Items(ui.Form.cboAtt);
					ui.Form._optAttType_2.Checked = true;
					l = Items(ui.Form.cboAtt);
					tipR = ui.Get<ToolTip>("toolTip1").GetToolTip(ui.Form._optAttType_0);
				});
				// A fixed current-window entry comes before the drawing's window names.
				Assert.Equal(new[] { "カレントウィンドウ", "Plan", "Section" }, windows);
				Assert.Equal(new[] { "floor", "room_no" }, r);
				Assert.Equal(new[] { "finish" }, o);
				Assert.Equal(new[] { "owner" }, l);
				Assert.Equal("定義数：2", tipR);
			}
		}

		[Fact]
		public void StartErrorsAreReportedAndEndTheProgram()
		{
			using (Session s = new Session("project\t*NONAME*", "mode\tfile"))
			{
				// Each failing start reports exactly one message.
				Assert.Equal(new[] { "図面が開かれていません。" }, Ui.Run(new string[0], null).Messages);
				File.WriteAllLines(s.Drawing, new[] { "project\t*NONAME*", "mode\tproject", "window\tA.Wnd" });
				Assert.Equal(new[] { "プロジェクトが開かれていません。" }, Ui.Run(new string[0], null).Messages);
				s.End();
				Assert.Equal(new[] { "MicroGDSが起動されていません。" }, Ui.Run(new string[0], null).Messages);
			}
		}

		[Fact]
		public void EndingTheCadSessionClosesTheProgram()
		{
			using (Session s = new Session(Drawing))
			{
				bool closed = false;
				Ui.Run(new string[0], u =>
				{
					s.End();
					// Polls up to 100 times at 50 ms, about 5 seconds, pumping messages so the
					// form can react to the ended session.
					for (int i = 0; i < 100 && !closed; i++)
					{
						Application.DoEvents();
						Thread.Sleep(50);
						closed = u.Form.IsDisposed || !u.Form.Visible;
					}
				});
				Assert.True(closed);
			}
		}

		/// <summary>
		/// Copies each item's text in list order.
		/// </summary>
		internal static string[] Items(ComboBox box)
		{
			string[] items = new string[box.Items.Count];
			for (int i = 0; i < items.Length; i++) items[i] = box.Items[i].ToString();
			return items;
		}
	}
}
