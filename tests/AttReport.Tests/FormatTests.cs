using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AttReport.Tests
{
	/// <summary>Define a report, save its definition, open one.</summary>
	public class FormatTests
	{
		[Fact]
		public void DefineFieldsInTheGrid()
		{
			using (new Session(StartTests.Drawing))
			{
				Ui ui = Ui.Run(new string[0], u =>
				{
					FormMain f = u.Form;
					f.NumOfField.Text = "4";
					Assert.Equal(4, u.Get<DataGridView>("dataGridView1").ColumnCount);
					Assert.Equal(new[] { "1", "2", "3", "4" }, StartTests.Items(f.CurField));
					u.SetField(1, "名前", 1);
					u.SetField(2, "階", 3);
					f.cboAtt.SelectedItem = "floor";
					u.SetField(3, "棟", 2);
					// Facet 7 is refused: the text goes back to 1 and the first expected message
					// is shown.
					f.DataContents.Text = "7";
					Assert.Equal("1", f.DataContents.Text);
					f.DataContents.Text = "2";
					u.SetField(4, "計", 4);
					Assert.True(f.MathFrame.Visible);
					Assert.Equal(new object[] { "名前", "オブジェクト", "自動検索", "No", "No" }, Column(u, 0));
					Assert.Equal(new object[] { "階", "属性", "R:floor", "No", "No" }, Column(u, 1));
					Assert.Equal(new object[] { "棟", "ファセット", "2", "No", "No" }, Column(u, 2));
					Assert.Equal(new object[] { "計", "計算", "", "No", "No" }, Column(u, 3));

					// Only the first three Sort clicks take effect, and the fourth raises the
					// second message. A double-click toggles its cell, so the second Total click
					// on field 4 below returns that cell to No.
					for (int i = 0; i < 4; i++) u.DoubleClick(i, dataType.Sort);
					u.DoubleClick(3, dataType.Total);
					Assert.Equal(new object[] { "Yes", "Yes", "Yes", "No" }, Row(u, dataType.Sort));
					u.DoubleClick(0, dataType.Sort);
					u.DoubleClick(3, dataType.Sort);
					u.DoubleClick(3, dataType.Total);
					Assert.Equal(new object[] { "No", "Yes", "Yes", "Yes" }, Row(u, dataType.Sort));
					Assert.Equal(new object[] { "No", "No", "No", "No" }, Row(u, dataType.Total));

					// A header click on column index 1 makes field 2 current and loads its header,
					// content and attribute into the edit controls.
					u.Do("dataGridView1_ColumnHeaderMouseClick", f, new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
					Assert.Equal("階", f.Header.Text);
					Assert.Equal("R:floor", f.DataContents.Text);
					Assert.Equal("floor", f.cboAtt.Text);

					// Checking _chkLink_2 while field 2 is current gives it L/O; making field 3 a
					// link field shows that field's own unchecked box.
					u.SetField(2, "L", 11);
					f._chkLink_2.Checked = true;
					u.SetField(3, "L", 11);
					Assert.False(f._chkLink_2.Checked);
					Assert.Equal(new object[] { "L/O", "L" }, new[] { u.Cell(1, dataType.Content), u.Cell(2, dataType.Content) });

					// A count of 0 is raised to 1, with the third message.
					f.NumOfField.Text = "0";
					Assert.Equal("1", f.NumOfField.Text);
					Assert.Equal(1, u.Get<DataGridView>("dataGridView1").ColumnCount);
				});
				Assert.Equal(new[] { "ファセットの有効範囲は、1～6です。", "ソートは３項目までしか設定できません。", "フィールド数の最小値は1です。" }, ui.Messages);
			}
		}

		[Fact]
		public void SaveAsThenSaveWritesTheDefinition()
		{
			using (Session s = new Session(StartTests.Drawing))
			{
				// This path is the only answer queued, so it fills the first save dialog; the
				// later mnuSave_Click writes to the same file again.
				string path = Path.Combine(s.Dir, "new.rfm");
				string[] saved = null;
				Ui.Run(new string[0], u =>
				{
					FormMain f = u.Form;
					f.NumOfField.Text = "2";
					u.SetField(1, "文字", 8);
					f.DataContents.Text = "abc";
					u.SetField(2, "計", 4);
					f.ValType1.SelectedIndex = 2;
					f.Value1.Text = "1";
					f.ASMD.SelectedIndex = 3;
					f.ValType2.SelectedIndex = 1;
					f.Value2.Text = "2.5";
					u.DoubleClick(0, dataType.Sort);
					u.DoubleClick(1, dataType.Total);
					f.SetEditObj.Text = "Room:**";
					f.WithHittableLay.Checked = true;
					// Before the first save only mnuNSave is enabled; after saving, mnuNSave is
					// off, and changing a header enables mnuSave.
					u.Do("mnuFile_Click");
					Assert.True(f.mnuNSave.Enabled);
					Assert.False(f.mnuSave.Enabled);
					u.Do("mnuSave_Click");
					saved = File.ReadAllLines(path, Encoding.GetEncoding(932));
					u.Do("mnuFile_Click");
					Assert.False(f.mnuNSave.Enabled);
					f.CurField.SelectedIndex = 0;
					f.Header.Text = "名前";
					u.Do("mnuFile_Click");
					Assert.True(f.mnuSave.Enabled);
					u.Do("mnuSave_Click");
				}, path);
				// The Math line holds the ValType1 index, Value1, the ASMD index, the ValType2
				// index and Value2: field 1 divided by the constant 2.5.
				Assert.Equal(new[]
				{
					"[Select]", "Layer=Hittable", "SetEditObject=Room:**", "", "[Field]", "NumOfField=2",
					"Header(1)=文字", "Type(1)=文字列,8", "Data(1)=abc", "Sort(1)=Yes", "Total(1)=No",
					"Header(2)=計", "Type(2)=計算,4", "Data(2)=", "Math(2)=2,1,3,1,2.5", "Sort(2)=No", "Total(2)=Yes",
				}, saved);
				Assert.Contains("Header(1)=名前", File.ReadAllLines(path, Encoding.GetEncoding(932)));
			}
		}

		[Fact]
		public void OpenFromTheCommandLineAndTheFileMenu()
		{
			using (Session s = new Session(StartTests.Drawing))
			{
				// Copied into the shared Tools folder and named bare on the command line; the
				// finally block deletes the copy, because Dispose removes only the session folder.
				string name = "AttReportTest" + Guid.NewGuid().ToString("N") + ".rfm";
				string tools = Path.Combine(Session.Tools, name);
				File.Copy(s.File932("a.rfm", "[Select]", "Layer=Hittable", "SetEditObject=Room:**", "[Field]", "NumOfField=5",
					"Header(1)=部屋", "Type(1)=オブジェクト,1", "Sort(1)=Yes",
					"Header(2)=番号", "Type(2)=属性,3", "Data(2)=Rroom_no", "Sort(2)=Yes",
					"Header(3)=面積", "Type(3)=面積,6", "Sort(3)=Yes", "Total(3)=Yes",
					"Header(4)=F", "Type(4)=ファセット,2", "Data(4)=9", "Sort(4)=Yes",
					"Header(5)=計", "Type(5)=計算,4", "Math(5)=1,3,2,2,3"), tools);
				string other = s.File932("b.rfm", "[Field]", "NumOfField=3", "Header(1)=数", "Type(1)=カウント,5", "Sort(1)=Yes");
				try
				{
					Ui ui = Ui.Run(new[] { name }, u =>
					{
						FormMain f = u.Form;
						Assert.True(f.WithHittableLay.Checked);
						Assert.Equal("Room:**", f.SetEditObj.Text);
						Assert.Equal("5", f.NumOfField.Text);
						Assert.Equal("部屋", f.Header.Text);
						// Sort is set on four fields but only the first three keep Yes, and
						// Rroom_no shows as R:room_no.
						Assert.Equal(new object[] { "番号", "属性", "R:room_no", "Yes", "No" }, Column(u, 1));
						Assert.Equal(new object[] { "面積", "面積", " ", "Yes", "Yes" }, Column(u, 2));
						Assert.Equal(new object[] { "F", "ファセット", "9", "No", "No" }, Column(u, 3));
						f.CurField.SelectedIndex = 3;
						Assert.Equal("1", f.DataContents.Text);
						f.CurField.SelectedIndex = 4;
						Assert.Equal(new object[] { 1, "3", 2, 2, "3" }, new object[] { f.ValType1.SelectedIndex, f.Value1.Text, f.ASMD.SelectedIndex, f.ValType2.SelectedIndex, f.Value2.Text });

						f.Header.Text = "変更";
						// The unsaved header change brings up a prompt, which is answered No; the
						// open dialog then takes b.rfm, which has no [Select] section.
						u.Do("mnuOpen_Click");
						Assert.Equal("3", f.NumOfField.Text);
						Assert.Equal(new object[] { "数", "カウント", "自動計算", "Yes", "No" }, Column(u, 0));
						Assert.True(f.EditLayOnly.Checked);
						u.Do("mnuFile_Click");
						Assert.False(f.mnuSave.Enabled);
						u.DoubleClick(1, dataType.Sort);
						Assert.Equal("Yes", u.Cell(1, dataType.Sort));
					}, DialogResult.No, other);
					Assert.Equal(new[] { "変更されたパラメータの保存がされていません。\nパラメータの保存を行いますか？" }, ui.Messages);
				}
				finally
				{
					File.Delete(tools);
				}
			}
		}

		/// <summary>
		/// One field's column from top to bottom: header, type name, content, sort and total.
		/// </summary>
		internal static object[] Column(Ui u, int field)
		{
			return new[] { u.Cell(field, dataType.Header), u.Cell(field, dataType.Layout), u.Cell(field, dataType.Content), u.Cell(field, dataType.Sort), u.Cell(field, dataType.Total) };
		}

		internal static object[] Row(Ui u, dataType row)
		{
			object[] cells = new object[u.Get<DataGridView>("dataGridView1").ColumnCount];
			for (int i = 0; i < cells.Length; i++) cells[i] = u.Cell(i, row);
			return cells;
		}
	}
}
