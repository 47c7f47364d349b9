using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AttReport.Tests
{
	/// <summary>Run the report to SYLK or Excel, in auto mode, on another window.</summary>
	public class ReportTests
	{
		/// <summary>
		/// Layers 1, 2 and 3 are editable, hittable and visible. Room:A:102 appears twice. Desk:01
		/// sits on layer 5, which only the assembly's child=5 names. Its attribute holds a line
		/// break.
		/// </summary>
		private static readonly string[] Drawing =
		{
			"project\t*NONAME*", "mode\tfile", "units\tm\t2", "style\tRroom_no",
			"window\tPlan", "phase\t1\tEDITABLE", "phase\t2\tHITTABLE", "phase\t3\tVISIBLE",
			"object\t1\t10\tPlain\tRoom:A:101\tarea=12.3456", "att\tRroom_no\t101",
			"object\t1\t11\tPlain\tRoom:A:102\tarea=20.005", "att\tRroom_no\t102",
			"object\t1\t12\tPlain\tRoom:A:102\tarea=1.1111", "att\tRroom_no\t102",
			"object\t1\t13\tPlain\tRoom:A:103\tpri=0",
			"object\t1\t20\tAssembly\tDesks\tchild=5",
			"object\t5\t21\tInstance\tDesk:01\tarea=1.2", "att\tRroom_no\tA\\nB",
			"object\t2\t30\tPlain\tWall:W1\tarea=0.8",
			"object\t3\t40\tPlain\tGrid:1\tarea=9",
		};

		/// <summary>Object, Facet, Attrib, Link, Count, Area with a total, and a formula.</summary>
		private static readonly string[] Format =
		{
			"[Select]", "Layer=Editable", "SetEditObject=**", "[Field]", "NumOfField=7",
			"Header(1)=名前", "Type(1)=オブジェクト,1",
			"Header(2)=F2", "Type(2)=ファセット,2", "Data(2)=2",
			"Header(3)=番号", "Type(3)=属性,3", "Data(3)=R:room_no",
			"Header(4)=L", "Type(4)=リンク情報,11", "Data(4)=L/I",
			"Header(5)=数", "Type(5)=カウント,5",
			"Header(6)=面積", "Type(6)=面積,6", "Total(6)=Yes",
			"Header(7)=倍", "Type(7)=計算,4", "Math(7)=2,6,2,1,2",
		};

		/// <summary>
		/// Row 1 holds the headers and row 5 the total. Both Room:A:102 objects merge into row 3:
		/// the count is 2, and the area 20.005 + 1.1111 = 21.1161 is shown as 21.12 at 2 places.
		/// Room:A:103 gives no row. Math 2,6,2,1,2 (field 6 times 2) becomes ERC[-1]*2.
		/// </summary>
		private static readonly string[] Sylk =
		{
			"ID;PMicro GDS AdPack", "P;PGeneral", "F;P0;DG0G10;SM0;G;M255", "B;Y5;X7",
			"F;W1 1 14", "F;W2 2 6", "F;W3 3 7", "F;W4 4 12", "F;W5 5 5", "F;W6 6 9", "F;W7 7 4", "F;P0;FG0C;R1",
			"F;SBM0;Y1;X1", "C;K\"名前\"", "F;SBM0;Y1;X2", "C;K\"F2\"", "F;SBM0;Y1;X3", "C;K\"番号\"", "F;SBM0;Y1;X4", "C;K\"L\"",
			"F;SBM0;Y1;X5", "C;K\"数\"", "F;SBM0;Y1;X6", "C;K\"面積\"", "F;SBM0;Y1;X7", "C;K\"倍\"",
			"C;Y2;X1;K\"Room:A:101\"", "C;Y2;X2;K\"A\"", "C;Y2;X3;K101", "C;Y2;X4;K1", "C;Y2;X5;K1", "C;Y2;X6;K12.35", "C;Y2;X7;ERC[-1]*2",
			"C;Y3;X1;K\"Room:A:102\"", "C;Y3;X2;K\"A\"", "C;Y3;X3;K102", "C;Y3;X4;K1", "C;Y3;X5;K2", "C;Y3;X6;K21.12", "C;Y3;X7;ERC[-1]*2",
			"C;Y4;X1;K\"Desk:01\"", "C;Y4;X2;K01", "C;Y4;X3;K\"A\u001b :B\"", "C;Y4;X4;K\"5/インスタンス\"", "C;Y4;X5;K1", "C;Y4;X6;K1.2", "C;Y4;X7;ERC[-1]*2",
			"F;STM0;Y5;X1", "F;STM0;Y5;X2", "F;STM0;Y5;X3", "F;STM0;Y5;X4", "F;STM0;Y5;X5",
			"F;STM0;Y5;X6", "C;ESUM(R[-3]C:R[-1]C)", "F;STM0;Y5;X7", "E",
		};

		[Fact]
		public void RunToSylk()
		{
			using (Session s = new Session(Drawing))
			{
				string slk = Path.Combine(s.Dir, "out.slk");
				// The definition is the only argument, so it loads at start; the save dialog takes
				// slk.
				Ui ui = Ui.Run(new[] { s.File932("f.rfm", Format) }, u =>
				{
					u.Form.OutSYLK.Checked = true;
					u.Do("StartBtn_Click");
				}, slk);
				Assert.Empty(ui.Messages);
				Assert.Equal(Sylk, File.ReadAllLines(slk, Encoding.GetEncoding(932)));
			}
		}

		[Fact]
		public void FilterLayersAndErrorsOfTheScan()
		{
			using (Session s = new Session(Drawing))
			{
				string slk = Path.Combine(s.Dir, "out.slk");
				string[] written = null;
				// Each run takes one path answer. A match=assembly spec is refused and Door*
				// matches nothing, and neither run leaves a file, as the single .slk at the end
				// shows. The third run excludes Room:A:10x in any case and, with hittable layers,
				// reports Desk:01 and Wall:W1.
				Ui ui = Ui.Run(new[] { s.File932("f.rfm", "[Field]", "NumOfField=1", "Type(1)=オブジェクト,1") }, u =>
				{
					u.Form.OutSYLK.Checked = true;
					u.Form.SetEditObj.Text = "** \"match=assembly\"";
					u.Do("StartBtn_Click");
					u.Form.SetEditObj.Text = "Door*";
					u.Do("StartBtn_Click");
					u.Form.SetEditObj.Text = "NOT room:a:10?";
					u.Form.WithHittableLay.Checked = true;
					u.Do("StartBtn_Click");
					written = File.ReadAllLines(slk);
				}, Path.Combine(s.Dir, "x.slk"), Path.Combine(s.Dir, "y.slk"), slk);
				Assert.Equal(new[] { "検索対象のオブジェクト名に「match=assembly」を指定しないでください。", "検索対象のオブジェクトが一つも見つかりませんでした。" }, ui.Messages);
				Assert.Equal(new[] { "C;Y2;X1;K\"Desk:01\"", "C;Y3;X1;K\"Wall:W1\"" }, Array.FindAll(written, l => l.StartsWith("C;Y")));
				Assert.Single(Directory.GetFiles(s.Dir, "*.slk"));
			}
		}

		[Fact]
		public void BadFormulasStopTheRun()
		{
			using (Session s = new Session(Drawing))
			{
				// The left side is unchosen at first. The later runs try field 2, the formula's
				// own field, and then field 3, which is beyond NumOfField=2. Each run stops with
				// its message and writes no file.
				Ui ui = Ui.Run(new[] { s.File932("f.rfm", "[Field]", "NumOfField=2", "Type(1)=面積,6", "Type(2)=計算,4", "Math(2)=0,0,0,1,1") }, u =>
				{
					u.Form.OutSYLK.Checked = true;
					u.Do("StartBtn_Click");
					u.Form.CurField.SelectedIndex = 1;
					u.Form.ValType1.SelectedIndex = 2;
					u.Form.Value1.Text = "2";
					u.Do("StartBtn_Click");
					u.Form.Value1.Text = "1";
					u.Form.ValType2.SelectedIndex = 2;
					u.Form.Value2.Text = "3";
					u.Do("StartBtn_Click");
				}, Path.Combine(s.Dir, "1.slk"), Path.Combine(s.Dir, "2.slk"), Path.Combine(s.Dir, "3.slk"));
				Assert.Equal(new[] { "計算式の左辺の項目を選択してください。", "計算式の左辺のフィールドNoが再帰しています。", "計算式の右辺のフィールドNoが誤っています。" }, ui.Messages);
				Assert.Empty(Directory.GetFiles(s.Dir, "*.slk"));
			}
		}

		[Fact]
		public void RunToExcelWritesTheSylkInTheToolsFolder()
		{
			using (Session s = new Session(Drawing))
			{
				string[] written = null;
				// OutSYLK is unchecked, so the report goes to Excel; the Action reads AttRep.slk
				// while the failure message is open.
				Action read = () => written = File.ReadAllLines(Path.Combine(Session.Tools, "AttRep.slk"), Encoding.GetEncoding(932));
				Ui ui = Ui.Run(new[] { s.File932("f.rfm", Format) }, u => u.Do("StartBtn_Click"), read);
				Assert.Equal(new[] { "Excel出力に失敗しました。\nExcelをインストールしてください。" }, ui.Messages);
				Assert.Equal(Sylk, written);
			}
		}

		[Fact]
		public void AutoModeRunsToExcelAndEnds()
		{
			using (Session s = new Session(Drawing))
			{
				string name = "AttReport Test" + Guid.NewGuid().ToString("N") + ".rfm";
				File.Copy(s.File932("f.rfm", Format), Path.Combine(Session.Tools, name));
				try
				{
					string[] written = null;
					Action read = () => written = File.ReadAllLines(Path.Combine(Session.Tools, "AttRep.slk"), Encoding.GetEncoding(932));
					// The space splits the name into two arguments; with |auto and no script, the
					// program must end by itself.
					Ui ui = Ui.Run((name + "|auto").Split(' '), null, read);
					Assert.Equal(new[] { "Excel出力に失敗しました。\nExcelをインストールしてください。" }, ui.Messages);
					Assert.Equal(Sylk, written);

					ui = Ui.Run(new[] { "missing.rfm|AUTO" }, null);
					Assert.Single(ui.Messages);
					Assert.EndsWith("missing.rfm」が存在しません。", ui.Messages[0]);
					Assert.StartsWith("指定されたレポート・フォーマットファイル「", ui.Messages[0]);
				}
				finally
				{
					File.Delete(Path.Combine(Session.Tools, name));
				}
			}
		}

		[Fact]
		public void ProjectModeReportsTheChosenWindowFile()
		{
			using (Session s = new Session())
			{
				string project = s.File932("Test.man");
				s.File932("A.Wnd");
				s.File932("B.Wnd");
				string other = s.File932("Other.man");
				string[] drawing =
				{
					"project\t" + project, "mode\tproject", "units\tm\t1",
					"window\tA.Wnd", "phase\t1\tEDITABLE", "window\tB.Wnd", "phase\t2\tEDITABLE",
					"object\t1\t10\tPlain\tRoom:1\tarea=1.25", "object\t2\t20\tPlain\tRoom:2\tarea=2.25",
				};
				File.WriteAllLines(s.Drawing, drawing);
				string slk = Path.Combine(s.Dir, "out.slk");
				string[] windows = null;
				Ui ui = Ui.Run(new[] { s.File932("f.rfm", "[Field]", "NumOfField=2", "Type(1)=オブジェクト,1", "Type(2)=面積,6") }, u =>
				{
					windows = StartTests.Items(u.Form.WndList);
					u.Form.WndList.SelectedItem = "B.Wnd";
					u.Form.OutSYLK.Checked = true;
					// The project is changed before the first run. Its prompt is answered No and
					// the next message OK; the second run's prompt is answered Yes and its save
					// dialog takes slk.
					drawing[0] = "project\t" + other;
					File.WriteAllLines(s.Drawing, drawing);
					u.Do("StartBtn_Click");
					u.Do("StartBtn_Click");
				}, DialogResult.No, DialogResult.OK, DialogResult.Yes, slk);
				Assert.Equal(new[] { "カレントウィンドウ", "A.Wnd", "B.Wnd" }, Sorted(windows));
				Assert.Equal(new[] { "カレントプロジェクトが違います。\nMicroGDS側のプロジェクトを変更しますか？",
					"MicroGDSと検索対象のプロジェクトを同じにしてから「実行」してください。",
					"カレントプロジェクトが違います。\nMicroGDS側のプロジェクトを変更しますか？" }, ui.Messages);
				// Only B.Wnd's layer-2 object is reported; its area 2.25 at 1 place shows as 2.3,
				// so the half rounds up, not to even.
				Assert.Equal(new[] { "C;Y2;X1;K\"Room:2\"", "C;Y2;X2;K2.3" }, Array.FindAll(File.ReadAllLines(slk), l => l.StartsWith("C;Y")));
			}
		}

		/// <summary>
		/// The first item, the current-window entry, stays in place while the window files are
		/// sorted after it.
		/// </summary>
		private static string[] Sorted(string[] items)
		{
			Array.Sort(items, 1, items.Length - 1, StringComparer.Ordinal);
			return items;
		}
	}
}
