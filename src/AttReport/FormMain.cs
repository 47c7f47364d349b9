/*
 * Edits, saves and runs report formats that list objects found in the open CAD drawing, one row
 * per object and one column per configured field. The form's controls keep the dtlList entries,
 * the five-row grid and the CurField selection in step, and SaveData and LoadData keep the same
 * settings in an INI-style .rfm file. A run goes through OutputToSheet: it selects the window,
 * then ScanObject walks the chosen layers and their assembly children and builds one dictionary
 * per row. OutputSylk writes those rows to a SYLK file, which OutputExcel may then open in Excel
 * and format. CAD queries during Load and during a run are bracketed by MgSession.ConvStart and
 * ConvStop, and a command line of the form "path|AUTO" loads a format, runs it once and exits.
 */
using System;
using System.IO;
using System.Text;
using Informatix.MGDS;
using Informatix.MgFuncs;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace AttReport
{

	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Version folder name used to build the common application-data path, both for resolving
		/// relative format files and for the temporary SYLK file.
		/// </summary>
		private const string MG_VER = "11.0";

		#region リスト定義

		/// <summary>
		/// Maps each dType number to the label shown in the type combo box and written before the
		/// number in Type(n) lines. It is static and is rebuilt by initTypeList.
		/// </summary>
		private static Dictionary<int, string> TypeList = new Dictionary<int, string>();

		/// <summary>
		/// Field kinds. The numbers are written to and read back from .rfm files and serve as the
		/// type combo's values, so renumbering a member changes the meaning of saved formats.
		/// </summary>
		private enum dType
		{
			None = 0,
			Object = 1,
			Facet = 2,
			Attrib = 3,
			Calc = 4,
			Count = 5,
			Area = 6,
			Peri = 7,
			String = 8,
			Volume = 9,
			SurfArea = 10,
			Link = 11,
		}

		#endregion

		/// <summary>
		/// Named mutex taken only by an interactive instance, so one interactive copy per process
		/// name runs at a time; it stays null in AUTO mode, and FormClosed releases it only when
		/// set.
		/// </summary>
		private static Mutex toolMutex = null;
		/// <summary>
		/// Path of the current .rfm file. It is empty when none is loaded or saved; Save then falls
		/// through to Save As, and the Excel sheet keeps its default name.
		/// </summary>
		private string SaveFileName;
		/// <summary>
		/// True when the command-line mode is AUTO: Load runs the report once and exits, and the
		/// no-objects warning is not shown.
		/// </summary>
		private bool blnIsAuto;
		/// <summary>
		/// Project path read at startup; OutputToSheet compares it with the session's current
		/// project before opening a named window.
		/// </summary>
		private string project;
		/// <summary>
		/// Attribute mnemonics without their leading R, O or L, one list per letter; they fill
		/// cboAtt through SetAttComboBox and give the counts in the radio tooltips.
		/// </summary>
		private List<string> styleRList;
		private List<string> styleOList;
		private List<string> styleLList;
		/// <summary>
		/// Number of fields flagged for sorting, held at three or fewer because the Excel sort
		/// below takes at most three keys; recounted by NumOfField_TextChanged and LoadData and
		/// adjusted by the grid double-click.
		/// </summary>
		private int SortCount;
		/// <summary>
		/// Set by the edit handlers and cleared after a save or load; it decides whether Open
		/// offers to save first, whether Save writes, and which save menu items are enabled.
		/// </summary>
		private bool paramChanged;
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.GroupBox Frame3D4;
		public System.Windows.Forms.Button StartBtn;
		public System.Windows.Forms.RadioButton OutSYLK;
		public System.Windows.Forms.RadioButton OutExcel;
		public System.Windows.Forms.GroupBox fraField;
		public System.Windows.Forms.GroupBox fraLink;
		public System.Windows.Forms.CheckBox _chkLink_3;
		public System.Windows.Forms.CheckBox _chkLink_2;
		public System.Windows.Forms.CheckBox _chkLink_1;
		public System.Windows.Forms.GroupBox fraAttrib;
		public System.Windows.Forms.ComboBox cboAtt;
		public System.Windows.Forms.RadioButton _optAttType_2;
		public System.Windows.Forms.RadioButton _optAttType_1;
		public System.Windows.Forms.RadioButton _optAttType_0;
		public System.Windows.Forms.TextBox NumOfField;
		public System.Windows.Forms.ComboBox CurField;
		public System.Windows.Forms.TextBox Header;
		public System.Windows.Forms.ComboBox DataType;
		public System.Windows.Forms.TextBox DataContents;
		public System.Windows.Forms.GroupBox MathFrame;
		public System.Windows.Forms.ComboBox ValType1;
		public System.Windows.Forms.ComboBox ASMD;
		public System.Windows.Forms.ComboBox ValType2;
		public System.Windows.Forms.TextBox Value1;
		public System.Windows.Forms.TextBox Value2;
		public System.Windows.Forms.Label Label1;
		public System.Windows.Forms.Label Label7;
		public System.Windows.Forms.Label Label6;
		public System.Windows.Forms.Label Label5;
		public System.Windows.Forms.GroupBox Frame3D1;
		public System.Windows.Forms.RadioButton WithHittableLay;
		public System.Windows.Forms.RadioButton EditLayOnly;
		public System.Windows.Forms.ComboBox WndList;
		public System.Windows.Forms.TextBox SetEditObj;
		public System.Windows.Forms.Label Label4;
		public System.Windows.Forms.Label Label3;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.MenuStrip MainMenu1;
		public System.Windows.Forms.ToolStripMenuItem mnuFile;
		public System.Windows.Forms.ToolStripMenuItem mnuOpen;
		public System.Windows.Forms.ToolStripMenuItem mnuSave;
		public System.Windows.Forms.ToolStripMenuItem mnuNSave;
		public System.Windows.Forms.ToolStripSeparator mnuDummy;
		public System.Windows.Forms.ToolStripMenuItem mnuExit;
		public System.Windows.Forms.GroupBox fraReportList;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private AxCadevmgrLib60.AxCadEvMgr60 axCadEvMgr;
		/// <summary>
		/// One entry per report field, index-aligned with the grid columns and the CurField items;
		/// the edit handlers write to dtlList[CurField.SelectedIndex], so that index must point at
		/// an existing entry when they run.
		/// </summary>
		private List<defDetail> dtlList = new List<defDetail>();


		public FormMain(string[] args)
			: base()
		{

			//この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
			Icon = AttReport.Properties.Resources.Icon;

			// All arguments are joined with a space, so a path split at its spaces into several
			// arguments is put back together. The expected form is "path|mode".
			string command = String.Empty;
			if (args.Length > 0)
			{
				command = String.Empty;
				// For example the arguments C:\My and Reports\a.rfm|AUTO become C:\My
				// Reports\a.rfm|AUTO.
				foreach (string file in args)
				{
					if (command != String.Empty) command += " ";
					command += file;
				}
			}
			// init only parses the command line; loading the file and the AUTO run wait for
			// FormMain_Load, once the CAD session is up.
			init(command);

		}

		//*************************************************************
		// Subroutine : FormMain_Load
		//
		// Argu  :
		//             sender  (in)  System.Object
		//             e       (in)  System.EventArgs
		//
		// Return: ---
		//*************************************************************
		private void FormMain_Load(object sender, System.EventArgs e)
		{

			Assembly asm;
			AssemblyProductAttribute attr;

			// The window title comes from the assembly's product attribute, replacing the designer
			// text.
			asm = Assembly.GetExecutingAssembly();
			attr = (AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute));
			this.Text = attr.Product;

			try
			{
				// The session must exist before any CAD query; if it cannot start, the error is
				// shown and the message loop is ended.
				MgSession.Initialize();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.ExitThread();
				return;
			}

			try
			{
				// CheckProjectMode fills WndList and records the project, and GetAttStyleList
				// fills the three mnemonic lists; if either fails the application ends, and
				// ConvStop in finally runs on every path out of this block.
				MgSession.ConvStart();

				// カレントプロジェクトモードかをチェックする
				if (!CheckProjectMode()
					|| !GetAttStyleList(out styleRList, out styleOList, out styleLList))
				{
					Application.ExitThread();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("MicroGDSを初期化できません。\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.ExitThread();
				return;
			}
			finally
			{
				MgSession.ConvStop();
			}

			if (!blnIsAuto)
			{
				// Only interactive runs take the mutex, so an AUTO run can overlap an open editor.
				// A second interactive copy moves its window to negative coordinates, off the
				// visible screen, before ending.
				toolMutex = new Mutex(false, "Informatix:Tool" + Process.GetCurrentProcess().ProcessName);
				if (!toolMutex.WaitOne(0, false))
				{
					Location = new Point(this.Width * -2, this.Height * -2);
					Application.ExitThread();
					return;
				}
			}

			// Order matters: initControl sets NumOfField to 1, and its TextChanged handler creates
			// the first grid column, the first dtlList entry and the CurField item that
			// initComboBox then selects.
			initControl();
			initTypeList();
			initComboBox();
			// Checking the reference option fills cboAtt with the R list through its
			// CheckedChanged handler.
			_optAttType_0.Checked = true;
			toolTip1.SetToolTip(_optAttType_0, "定義数：" + styleRList.Count);
			toolTip1.SetToolTip(_optAttType_1, "定義数：" + styleOList.Count);
			toolTip1.SetToolTip(_optAttType_2, "定義数：" + styleLList.Count);
			// A format named on the command line is loaded here. If that file does not exist,
			// SaveFileName is cleared, and in AUTO mode the run ends, since there is no format to
			// report with.
			if (SaveFileName != String.Empty)
			{
				if (File.Exists(SaveFileName))
				{
					LoadData(SaveFileName);
				}
				else
				{
					MessageBox.Show("指定されたレポート・フォーマットファイル「" + SaveFileName + "」が存在しません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					SaveFileName = String.Empty;
					if (blnIsAuto)
					{
						Application.ExitThread();
						return;
					}
				}
			}

			// イベントハンドラの初期化
			axCadEvMgr.Visible = false;
			// Closing the CAD application ends this tool too; the session ID ties the event
			// control to the session started above.
			axCadEvMgr.MgdsClose += delegate (Object c, EventArgs d) { Application.ExitThread(); };
			axCadEvMgr.EV_MgdsClose = true;
			axCadEvMgr.SessionID = MgSession.SessionID;
			axCadEvMgr.Initialize = true;

			// AUTO mode produces the report with the loaded settings and ends the message loop
			// while still inside Load.
			if (blnIsAuto)
			{
				OutputToSheet();
				Application.ExitThread();
				return;
			}

			// Setup above trips the change handlers, so the flag is reset to make the starting
			// state count as saved.
			paramChanged = false;


		}

		/// <summary>
		/// Undoes Load in reverse: detaches the event control, shuts the CAD session down and
		/// releases the mutex if this copy took it.
		/// </summary>
		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			axCadEvMgr.Initialize = false;
			MgSession.Shutdown();
			if (toolMutex != null)
				toolMutex.ReleaseMutex();
		}

		//*************************************************************
		// Subroutine : init()
		//
		// Argu: command (in)  string
		//
		// Return: ---
		//*************************************************************
		private void init(string command)
		{

			string filePath = string.Empty;
			string mode = string.Empty;

			//起動時引数からファイルパス、実行モードを取り出す
			if (command != String.Empty)
			{
				// Text before the first '|' is the format path and text after it the mode; further
				// '|' parts are ignored, and both pieces are trimmed.
				string[] parts = command.Split('|');
				if (parts.Length > 0)
				{
					filePath = parts[0].Trim();
				}
				if (parts.Length > 1)
				{
					mode = parts[1].Trim();
				}

				SaveFileName = filePath;
				//絶対パスが指定されていない場合は共通アプリケーションデータフォルダのToolsフォルダからファイルを開く
				if (SaveFileName.IndexOf(":") == -1)
				{
					// For example "a.rfm|auto" resolves to a.rfm in the Tools folder under the
					// MG_VER folder and turns on AUTO mode, since the mode test ignores case.
					string cadDataFolder = System.Environment.GetFolderPath(
						System.Environment.SpecialFolder.CommonApplicationData);
					string informatixFolder = System.IO.Path.Combine(
						cadDataFolder, @"Informatix\MicroGDS\" + MG_VER);
					if (!System.IO.Directory.Exists(informatixFolder))
					{
						MessageBox.Show("MicroGDSの共通アプリケーションデータフォルダが存在しません。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Returning here skips the mode test, so blnIsAuto stays false and
						// SaveFileName keeps the relative name; Load then looks for it relative to
						// the working directory.
						return;
					}
					string toolFolder = System.IO.Path.Combine(
						informatixFolder, @"Tools");
					if (!System.IO.Directory.Exists(toolFolder))
					{
						MessageBox.Show("MicroGDSの共通アプリケーションデータフォルダにToolsフォルダが存在しません。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					SaveFileName = System.IO.Path.Combine(
						toolFolder, SaveFileName);
				}
			}
			else
			{ // 起動時引数がなかった場合
				SaveFileName = string.Empty;
				mode = string.Empty;
			}

			// Any other mode, or none, gives an interactive session.
			if (mode.Equals("AUTO", StringComparison.CurrentCultureIgnoreCase))
			{
				blnIsAuto = true;
			}
			else
			{
				blnIsAuto = false;
			}

		}

		//**************************************
		// Function     : initTypeList
		// Description  : 種類リストの初期化
		// Argument     : --
		// Return Value : --
		//**************************************
		private void initTypeList()
		{
			// Cleared first because the dictionary is static and Add throws on a key that is
			// already present.
			TypeList.Clear();
			TypeList.Add((int)dType.None, String.Empty);
			TypeList.Add((int)dType.Object, "オブジェクト");
			TypeList.Add((int)dType.Facet, "ファセット");
			TypeList.Add((int)dType.Attrib, "属性");
			TypeList.Add((int)dType.Calc, "計算");
			TypeList.Add((int)dType.Count, "カウント");
			TypeList.Add((int)dType.Area, "面積");
			TypeList.Add((int)dType.Peri, "長さ");
			TypeList.Add((int)dType.Volume, "体積");
			TypeList.Add((int)dType.SurfArea, "表面積");
			TypeList.Add((int)dType.Link, "リンク情報");
			TypeList.Add((int)dType.String, "文字列");
		}

		private void initComboBox()
		{
			List<KeyValuePair<Int32, string>> list;

			// The combo is bound to key/value pairs, so SelectedValue yields the dType number and
			// SelectedItem the pair; ChangeDataType casts both that way.
			list = new List<KeyValuePair<Int32, string>>();
			foreach (int key in TypeList.Keys)
			{
				list.Add(new KeyValuePair<Int32, string>(key, TypeList[key]));
			}

			DataType.DisplayMember = "Value";
			DataType.ValueMember = "Key";
			DataType.DataSource = list;

			// CurField already holds items from NumOfField_TextChanged; selecting index 0 fires
			// CurField_SelectedIndexChanged, which shows field 1 in the editors.
			CurField.SelectedIndex = 0;
		}

		//*************************************************************
		// Subroutine : initControl()
		//
		// Argu: ---
		//
		// Return: ---
		//*************************************************************
		private void initControl()
		{
			// The width shows only the left column of group boxes. The three detail frames are
			// stacked at the same spot, and ChangeDataType shows at most one of them.
			Width = 264;

			fraField.Width = 247;
			MathFrame.Left = 8;
			MathFrame.Top = 88;
			MathFrame.Visible = false;
			fraAttrib.Left = 8;
			fraAttrib.Top = 88;
			fraAttrib.Visible = false;
			fraLink.Left = 8;
			fraLink.Top = 88;
			fraLink.Visible = false;
			this.Top = 0; // 画面上の最上部から表示させる
			this.Left = 0;
			this.Height = fraReportList.Top + fraReportList.Height + 50;
			// Formサイズ調整用
			this.Height -= 19;

			// Both save items start disabled; mnuFile_Click enables them once something has
			// changed.
			mnuSave.Enabled = false;
			mnuNSave.Enabled = false;

			// The rows are fixed: header, type, content, sort and total, with one column per
			// field, so the grid indexer reads [field, item].
			dataGridView1.RowCount = 5;
			dataGridView1.Rows[0].HeaderCell.Value = "見出し";
			dataGridView1.Rows[1].HeaderCell.Value = "種類";
			dataGridView1.Rows[2].HeaderCell.Value = "内容";
			dataGridView1.Rows[3].HeaderCell.Value = "ソート";
			dataGridView1.Rows[4].HeaderCell.Value = "合計";
			dataGridView1.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
			// A null cell in the sort or total row shows as No, and the double-click handler
			// treats null the same as No.
			dataGridView1.Rows[3].DefaultCellStyle.NullValue = "No";
			dataGridView1.Rows[4].DefaultCellStyle.NullValue = "No";

			// フィールド数デフォルトで"1"
			NumOfField.Text = "1";

		}

		//*************************************************************
		// Subroutine : mnuOpen_Click
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			// With unsaved changes, Cancel aborts the open, Yes saves first (through Save As when
			// there is no file name) and No discards them.
			if (paramChanged)
			{
				DialogResult ret = MessageBox.Show(
					"変更されたパラメータの保存がされていません。\nパラメータの保存を行いますか？", Application.ProductName,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (ret == DialogResult.Cancel)
				{
					return;
				}
				else if (ret == DialogResult.Yes)
				{
					this.mnuSave_Click(sender, e);
				}
			}

			openFileDialog1.Title = "レポート・フォーマットファイルの選択";
			openFileDialog1.DefaultExt = "rfm";
			openFileDialog1.FileName = "*.rfm";
			openFileDialog1.Filter = "レポート・フォーマット (*.rfm)|*.rfm";
			openFileDialog1.ShowReadOnly = false;
			// On cancel, the current file name and settings stay as they were.
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel) return;
			SaveFileName = openFileDialog1.FileName;

			LoadData(SaveFileName);
		}

		//*************************************************************
		// Subroutine : mnuSave_Click
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// Without a file name, Save behaves as Save As; with one, it writes only if something
			// changed.
			if (SaveFileName == string.Empty)
			{
				mnuNSave_Click(sender, e);
				return;
			}

			if (paramChanged)
			{
				SaveData(SaveFileName);
			}

		}

		//*************************************************************
		// Subroutine : mnuNSave_Click
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void mnuNSave_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.Title = "レポート・フォーマットファイルの新規保存";
			saveFileDialog1.DefaultExt = "rfm";
			saveFileDialog1.FileName = "*.rfm";
			saveFileDialog1.Filter = "レポート・フォーマット (*.rfm)|*.rfm";
			saveFileDialog1.OverwritePrompt = true;
			saveFileDialog1.CheckPathExists = true;
			saveFileDialog1.AddExtension = true;

			// SaveFileName is replaced before writing, so the new name becomes current even if the
			// write fails.
			if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;
			SaveFileName = saveFileDialog1.FileName;

			SaveData(SaveFileName);
		}

		private void SaveData(string fileName)
		{

			// Written in code page 932, the encoding LoadData and OutputSylk also use, as [Select]
			// and [Field] sections that LoadData reads back key by key.
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);
			StreamWriter fso = new StreamWriter(fileName, false, enc);

			try
			{
				fso.WriteLine("[Select]");
				if (EditLayOnly.Checked)
				{
					fso.WriteLine("Layer=Editable");
				}
				else
				{
					fso.WriteLine("Layer=Hittable");
				}
				fso.WriteLine("SetEditObject=" + SetEditObj.Text);
				fso.WriteLine("");
				fso.WriteLine("[Field]");
				fso.WriteLine("NumOfField=" + NumOfField.Text);

				// Keys are numbered from 1: field r writes Header(r+1), Type(r+1) as label and
				// number, and so on. A count field in position 2, for example, gives
				// Type(2)=カウント,5.
				for (int r = 0; r < dtlList.Count; r++)
				{
					int c = r + 1;
					fso.WriteLine("Header(" + c + ")=" + dtlList[r].Caption);
					fso.WriteLine("Type(" + c + ")=" + TypeList[dtlList[r].Type] + "," + dtlList[r].Type);
					fso.WriteLine("Data(" + c + ")=" + dtlList[r].Value);
					// Math(n) is written only for calculation fields, as left kind, left value,
					// operator, right kind and right value, the order LoadData parses.
					if (dtlList[r].Type == (int)dType.Calc)
					{
						string mathString = dtlList[r].LField + "," + dtlList[r].LVal + ","
							+ dtlList[r].Calc + "," + dtlList[r].RField + "," + dtlList[r].RVal;
						fso.WriteLine("Math(" + c + ")=" + mathString);
					}
					if (dtlList[r].Sort)
					{
						fso.WriteLine("Sort(" + c + ")=Yes");
					}
					else
					{
						fso.WriteLine("Sort(" + c + ")=No");
					}
					if (dtlList[r].Total)
					{
						fso.WriteLine("Total(" + c + ")=Yes");
					}
					else
					{
						fso.WriteLine("Total(" + c + ")=No");
					}
				}
				fso.Flush();
				// Cleared only after a complete write; if the write fails, the flag stays set and
				// the changes still count as unsaved.
				paramChanged = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("保存に失敗しました。\n" + ex.Message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Closing in finally releases the file even when a write throws.
				fso.Close();
			}

		}
		//*************************************************************
		// Subroutine : LoadData()
		//
		// Argu : file_name (in) string
		//
		// Return : ---
		//*************************************************************
		private void LoadData(string fileName)
		{
			// Reads with IniFile in the same encoding SaveData writes; a key that is absent falls
			// back to the default passed to its ReadString.
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);
			IniFile inifile = new IniFile(fileName, enc);

			int r;
			int c;
			string str;

			try
			{
				SortCount = 0;

				// Any Layer value other than Editable, compared ignoring case, selects the
				// hittable option.
				str = inifile.ReadString("Select", "Layer", "Editable");
				if (str.Equals("Editable", StringComparison.CurrentCultureIgnoreCase))
				{
					EditLayOnly.Checked = true;
				}
				else
				{
					WithHittableLay.Checked = true;
				}

				SetEditObj.Text = inifile.ReadString("Select", "SetEditObject", "**");

				string tmpnum = inifile.ReadString("Field", "NumOfField", "1");
				// Setting NumOfField runs NumOfField_TextChanged, which resizes the grid columns
				// and dtlList to the new count before the fields are read.
				NumOfField.Text = tmpnum;
				int numOfField;
				// A count that is not a number stops loading here, leaving the earlier fields in
				// place.
				if (!int.TryParse(tmpnum, out numOfField))
				{
					return;
				}

				// dtlList is rebuilt from the file, while the grid keeps the columns
				// NumOfField_TextChanged made.
				dtlList.Clear();
				// Setting NumOfField above recounted the sort keys of the old fields.
				SortCount = 0;

				for (c = 1; c <= numOfField; c++)
				{
					defDetail dtl = new defDetail();

					dtl.Caption = inifile.ReadString("Field", "Header(" + c + ")", " ");

					// Only the number after the comma is used; the label is ignored. A line that
					// does not split into exactly two parts with an integer second part adds no
					// dtlList entry for that field.
					str = inifile.ReadString("Field", "Type(" + c + ")", ",0");
					string[] typeParts = str.Split(',');
					int type;
					if (typeParts.Length == 2 && int.TryParse(typeParts[1], out type))
					{
						dtl.Type = type;
						dtl.Value = inifile.ReadString("Field", "Data(" + c + ")", " ");
						// Attribute values without a colon in second place are rewritten into the
						// form ChangeDataType and ScanObject expect: "Rname" becomes "R:name".
						if (type == (int)dType.Attrib && dtl.Value.Length > 1 && !dtl.Value.Substring(1, 1).Equals(":"))
						{
							dtl.Value = dtl.Value.Substring(0, 1) + ":" + dtl.Value.Substring(1);
						}

						// 計算式
						if (type == (int)dType.Calc)
						{
							// Each of the five parts is parsed on its own, and a part that fails
							// to parse sets its member to 0. A line with any other number of parts
							// leaves all five members unchanged.
							string tmpMathString = inifile.ReadString("Field", "Math(" + c + ")", "0,0,0,0,0");
							string[] mathStrings = tmpMathString.Split(',');
							if (mathStrings.Length == 5)
							{
								int.TryParse(mathStrings[0], out dtl.LField);
								double.TryParse(mathStrings[1], out dtl.LVal);
								int.TryParse(mathStrings[2], out dtl.Calc);
								int.TryParse(mathStrings[3], out dtl.RField);
								double.TryParse(mathStrings[4], out dtl.RVal);
							}
						}

						// ソートフラグ
						str = inifile.ReadString("Field", "Sort(" + c + ")", "No");
						// At most three sort flags are accepted; a fourth Yes in the file loads as
						// No.
						if (str.Equals("Yes", StringComparison.CurrentCultureIgnoreCase))
						{
							if (SortCount < 3)
							{
								SortCount += 1;
								dtl.Sort = true;
							}
							else
							{
								dtl.Sort = false;
							}
						}
						else
						{
							dtl.Sort = false;
						}

						// 合計フラグ
						str = inifile.ReadString("Field", "Total(" + c + ")", "No");
						if (str.Equals("Yes", StringComparison.CurrentCultureIgnoreCase))
						{
							dtl.Total = true;
						}
						else
						{
							dtl.Total = false;
						}

						dtlList.Add(dtl);
					}
				}


				//各設定を各行に設定する
				for (r = 0; r < dtlList.Count; r++)
				{
					// The grid indexer is [column, row], so field r fills column r in rows 0 to 4.
					dataGridView1[r, 0].Value = dtlList[r].Caption;
					dataGridView1[r, 1].Value = TypeList[dtlList[r].Type];
					dataGridView1[r, 2].Value = dtlList[r].Value;
					if (dtlList[r].Sort)
					{
						dataGridView1[r, 3].Value = "Yes";
					}
					else
					{
						dataGridView1[r, 3].Value = "No";
					}
					if (dtlList[r].Total)
					{
						dataGridView1[r, 4].Value = "Yes";

					}
					else
					{
						dataGridView1[r, 4].Value = "No";
					}
				}

				// Setting the index to 0 raises no event when it is already 0, so the handler is
				// called directly to show field 1 in the editors.
				CurField.SelectedIndex = 0;
				CurField_SelectedIndexChanged(new Object(), new EventArgs());

				paramChanged = false;

			}
			catch (Exception ex)
			{
				// On failure, the editor falls back to one field, no type and an empty header;
				// SaveFileName keeps the path that failed to load.
				MessageBox.Show("レポート・フォーマットファイルの読み込みに失敗しました。\n" + ex.Message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				NumOfField.Text = "1";
				DataType.SelectedIndex = 0;
				Header.Text = string.Empty;
				SortCount = 0;
				return;
			}

		}

		/// <summary>
		/// MicroGDSがプロジェクトモードかを返す
		/// </summary>
		private bool CheckProjectMode()
		{
			bool ret;
			int vals, lays;
			Sys sysType;
			string winStr;

			try
			{
				// This call throws when no drawing window is current, and the caller then ends the
				// application.
				Cad.GetSetWndHandle();
			}
			catch (Exception)
			{
				MessageBox.Show("図面が開かれていません。", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Entry 0 always stands for the current window; OutputToSheet treats index 0 on its
			// own and uses the text of any other entry as a window name or file name.
			WndList.Items.Clear();
			WndList.Items.Add("カレントウィンドウ");

			try
			{
				// カレントプロジェクトを取得する
				Cad.GetSetData(out this.project);
				sysType = Cad.GetSystemType(out vals, out lays);
				switch (sysType)
				{
					// Tatic(M-File)モード
					case Informatix.MGDS.Sys.IV_FILETYPE_TATIC:
						// File-type sessions list the window names in the order the scan returns
						// them.
						ret = Cad.WndScanStart("**", out winStr);
						while (ret)
						{
							WndList.Items.Add(winStr);
							ret = Cad.WndNext(out winStr);
						}
						break;
					// Dynamic(Projectモード)
					case Informatix.MGDS.Sys.IV_FILETYPE_DYNAMIC:
						// Project sessions need a named project. Their window list comes from the
						// *.Wnd files in the project file's folder, top level only.
						if (String.IsNullOrEmpty(project) | project == "*NONAME*")
						{
							MessageBox.Show("プロジェクトが開かれていません。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						else
						{
							FileInfo prjInfo = new FileInfo(project);
							DirectoryInfo prjDir = new DirectoryInfo(prjInfo.DirectoryName);
							FileInfo[] wndsInfo = prjDir.GetFiles("*.Wnd", SearchOption.TopDirectoryOnly);
							foreach (FileInfo wnd in wndsInfo)
							{
								WndList.Items.Add(wnd.Name);
							}
						}
						break;
				}

				// Any other system type leaves only the current-window entry.
				WndList.SelectedIndex = 0;

				return true;

			}
			catch (Exception ex)
			{
				MessageBox.Show("カレントプロジェクトの取得に失敗しました。\n" + ex.Message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		private bool GetAttStyleList(out List<string> rList, out List<string> oList, out List<string> lList)
		{
			//オブジェクトの列挙を行う
			List<string> mnemonics = new List<string>();
			rList = new List<string>();
			oList = new List<string>();
			lList = new List<string>();

			try
			{

				string styleName;
				// ニーモニックを取得
				bool found = Cad.StyleScan(Style.IV_STY_MNEMONIC, out styleName);
				// Collects the mnemonic style names from the session before sorting them.
				while (found)
				{
					mnemonics.Add(styleName);
					found = Cad.StyleScanNext(Style.IV_STY_MNEMONIC, out styleName);
				}

				// 定義ごとに分類
				if (mnemonics.Count > 0)
				{
					foreach (string mnemonic in mnemonics)
					{
						// The first non-blank character, ignoring case, picks the list, and the
						// name minus its first character is stored: "Rwidth" goes to rList as
						// "width". Names starting with other letters are dropped, and an all-blank
						// name throws, so the method returns false.
						string strChar = mnemonic.Trim().Substring(0, 1).ToUpper();
						switch (strChar)
						{
							case "R":
								rList.Add(mnemonic.Substring(1));
								break;
							case "O":
								oList.Add(mnemonic.Substring(1));
								break;
							case "L":
								lList.Add(mnemonic.Substring(1));
								break;
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("ニーモニックの取得に失敗しました。\n" + ex.Message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				mnemonics = null;
			}
		}

		//*************************************************************
		// Subroutine : DataType_SelectedIndexChanged
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void DataType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// フォーカスが外れている場合はフィールドの設定値から表示する
			ChangeDataType(!DataType.Focused);
		}

		/// <summary>
		/// isFieldChanged is true when the editors should be filled from the stored field, for
		/// example when the user switches fields. When it is false, a type chosen by the user
		/// starts with default content.
		/// </summary>
		private void ChangeDataType(bool isFieldChanged)
		{
			// Marks the settings changed even when a stored field is only being displayed; loading
			// code resets the flag afterwards. Frames that don't belong to the selected type are
			// hidden first, and the switch shows the one that does.
			paramChanged = true;

			// 計算式部分非表示
			if ((int)DataType.SelectedValue != (int)dType.Calc)
			{
				MathFrame.Visible = false;
			}
			// 属性部分非表示
			if ((int)DataType.SelectedValue != (int)dType.Attrib)
			{
				fraAttrib.Visible = false;
			}
			// リンク情報部分非表示
			if ((int)DataType.SelectedValue != (int)dType.Link)
			{
				fraLink.Visible = false;
			}

			switch ((int)DataType.SelectedValue)
			{

				// [なし]の場合
				case (int)dType.None:
					DataContents.Enabled = false;
					DataContents.Visible = false;
					DataContents.Text = "";
					break;

				// The calculation editors always load from the stored field, whatever
				// isFieldChanged says; their change handlers write the same values straight back
				// to the field.
				case (int)dType.Calc: // [計算式]の場合
					// 計算式部分表示
					ValType1.SelectedIndex = dtlList[CurField.SelectedIndex].LField;
					Value1.Text = dtlList[CurField.SelectedIndex].LVal.ToString();
					ASMD.SelectedIndex = dtlList[CurField.SelectedIndex].Calc;
					ValType2.SelectedIndex = dtlList[CurField.SelectedIndex].RField;
					Value2.Text = dtlList[CurField.SelectedIndex].RVal.ToString();

					MathFrame.Visible = true;
					DataContents.Text = "";
					DataContents.Visible = false;
					break;

				case (int)dType.Attrib: // [属性]の場合
										// 属性部分表示
					string attString;
					// A stored value is shown only when switching fields; choosing Attribute
					// afresh starts blank.
					if (isFieldChanged)
					{
						attString = dtlList[CurField.SelectedIndex].Value;
					}
					else
					{
						attString = string.Empty;
					}

					if (!string.IsNullOrEmpty(attString))
					{
						// When the radio changes, its handler refills cboAtt from that list
						// through SetAttComboBox, so the name lookup below searches the matching
						// list.
						switch (attString.Substring(0, 1).ToUpper())
						{
							case "R":
								_optAttType_0.Checked = true;
								break;
							case "O":
								_optAttType_1.Checked = true;
								break;
							case "L":
								{
									_optAttType_2.Checked = true;
								}
								break;
						}
						// Substring(2) drops the list letter and colon, so "O:width" looks up
						// "width"; a name not in the list leaves nothing selected.
						string attribName = attString.Substring(2);
						cboAtt.SelectedItem = attribName;
					}

					fraAttrib.Visible = true;
					// DataContents is hidden for attributes but still carries the value, and its
					// TextChanged handler stores that value in the field.
					DataContents.Text = attString;
					DataContents.Visible = false;
					break;

				case (int)dType.Count: // [カウント]の場合

					// Count and the measure types below show fixed text in a disabled box;
					// DataContents_TextChanged stores that text as the field's value, and
					// ScanObject ignores it.
					DataContents.Text = "自動計算";
					DataContents.Enabled = false;
					DataContents.Visible = true;
					break;

				// いろいろな場合
				case (int)dType.Object:
				case (int)dType.Area:
				case (int)dType.Peri:
				case (int)dType.Volume:
				case (int)dType.SurfArea:
					DataContents.Text = "自動検索";
					DataContents.Enabled = false;
					DataContents.Visible = true;
					break;

				// Facet numbers are limited to 1 to 6. A stored value that is out of range or not
				// a number shows as 1, and a fresh choice starts at 1.
				case (int)dType.Facet: // [ファセット]の場合
					DataContents.Enabled = true;
					DataContents.Visible = true;
					DataContents.ImeMode = ImeMode.NoControl;
					int newDataType;
					if (isFieldChanged)
					{
						if (int.TryParse(dtlList[CurField.SelectedIndex].Value, out newDataType))
						{
							if (newDataType < 1 || newDataType > 6)
							{
								DataContents.Text = "1";
							}
							else
							{
								DataContents.Text = newDataType.ToString();
							}
						}
						else
						{
							DataContents.Text = "1";
						}
					}
					else
					{
						DataContents.Text = "1";
					}
					break;

				// The stored string is tested letter by letter, so "L/O" and "LO" tick the same
				// boxes. A fresh choice starts with only the layer link ticked.
				case (int)dType.Link: // [リンク情報]の場合
					{
						string lList;
						if (isFieldChanged)
						{
							lList = dtlList[CurField.SelectedIndex].Value;
							if (lList == null) lList = "";
							_chkLink_1.Checked = (lList.IndexOf("L") >= 0);
							_chkLink_2.Checked = (lList.IndexOf("O") >= 0);
							_chkLink_3.Checked = (lList.IndexOf("I") >= 0);
						}
						else
						{
							lList = "L";
							_chkLink_1.Checked = true;
							_chkLink_2.Checked = false;
							_chkLink_3.Checked = false;
						}
						fraLink.Visible = true;
						DataContents.Text = lList;
						DataContents.Visible = false;
						break;
					}

				// String fields hold free text that ScanObject copies unchanged into every row.
				case (int)dType.String: // [文字列]の場合
					if (isFieldChanged)
					{
						DataContents.Text = dtlList[CurField.SelectedIndex].Value;
					}
					else
					{
						DataContents.Text = string.Empty;
					}
					DataContents.Enabled = true;
					DataContents.Visible = true;
					DataContents.ImeMode = ImeMode.NoControl;
					break;

			}

			// Finally the chosen type goes to the current field, and the type label and content go
			// to its grid column; the Count test skips the field write while the list is empty.
			if (CurField.SelectedIndex >= 0)
			{
				if (dtlList.Count > 0)
				{
					dtlList[CurField.SelectedIndex].Type = (int)DataType.SelectedValue;
				}
				dataGridView1.Rows[(int)dataType.Layout].Cells[CurField.SelectedIndex].Value
					= ((KeyValuePair<Int32, string>)DataType.SelectedItem).Value;
				dataGridView1.Rows[(int)dataType.Content].Cells[CurField.SelectedIndex].Value
					= DataContents.Text;
			}
		}

		//*************************************************************
		// Subroutine : _optAttType_CheckedChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void _optAttType_0_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// 属性タイプ別にコンボボックスセット
			if (_optAttType_0.Checked)
				SetAttComboBox(styleRList);
		}

		private void _optAttType_1_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (_optAttType_1.Checked)
				SetAttComboBox(styleOList);
		}

		private void _optAttType_2_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (_optAttType_2.Checked)
				SetAttComboBox(styleLList);
		}

		/// <summary>
		/// Replaces cboAtt's items with one mnemonic list and clears the selection, so a name
		/// picked from another list cannot stay selected.
		/// </summary>
		private void SetAttComboBox(List<string> styleList)
		{
			paramChanged = true;
			cboAtt.Items.Clear();
			foreach (string mnemonic in styleList)
			{
				cboAtt.Items.Add(mnemonic);
			}
			cboAtt.SelectedIndex = -1;
		}

		//*************************************************************
		// Subroutine : StartBtn_Click
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void StartBtn_Click(System.Object sender, System.EventArgs e)
		{
			// Doubleクリック防止
			this.Enabled = false;
			// OutputToSheet reports its own errors, so the form is normally enabled again once it
			// returns.
			OutputToSheet();
			this.Enabled = true;
		}

		/// <summary>
		/// SlkまたはExcelに出力
		/// </summary>
		private void OutputToSheet()
		{
			string filePath = string.Empty;
			List<Dictionary<int, object>> objList = new List<Dictionary<int, object>>();
			bool countFlag = false;
			bool totalFlag = false;

			try
			{
				// If the CAD session cannot be reached, the whole application ends, not just this
				// run.
				MgSession.ConvStart();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.ExitThread();
				return;
			}

			try
			{

				string desWnd;
				// Index 0 reports on whatever window is current. Any other entry first requires
				// the session to be on the project recorded at startup, offering to switch to it,
				// and then opens the named window.
				if (WndList.SelectedIndex == 0)
				{
					// カレントウィンドウを操作
					try
					{
						Cad.GetSetWndName(out desWnd);
					}
					catch (Exception ex1)
					{
						MessageBox.Show("図面が開かれていません。\n" + ex1.Message,
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				else
				{
					// カレントプロジェクトをチェックする
					string prjPath;
					Cad.GetSetData(out prjPath);
					int vals;
					int lays;
					Sys sysType = Cad.GetSystemType(out vals, out lays);
					if (prjPath != project)
					{
						if (MessageBox.Show("カレントプロジェクトが違います。\n" +
							"MicroGDS側のプロジェクトを変更しますか？", Application.ProductName,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question)
							== DialogResult.Yes)
						{
							// カレントプロジェクトを変更する
							try
							{
								// Project sessions reopen the project with OpenProject, and
								// file-type sessions with OpenMANFile, both from the path recorded
								// at startup.
								switch (sysType)
								{
									// DYNAMIC
									case Sys.IV_FILETYPE_DYNAMIC:
										Cad.OpenProject(project);
										break;
									// TATIC
									case Sys.IV_FILETYPE_TATIC:
										Cad.OpenMANFile(project, false);
										break;
								}
							}
							catch (Exception ex2)
							{
								MessageBox.Show("プロジェクトの変更に失敗しました。\n" +
									"メニューから選んでプロジェクトを切り替え" +
									"てください。" + ex2.Message, Application.ProductName,
									MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}
						}
						else
						{
							MessageBox.Show("MicroGDSと検索対象のプロジェクトを同じにしてから「実行」してください。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}

					// 対象のウィンドウをカレントにする

					string wndPath = string.Empty;
					// In project sessions windows are files in the project's folder, so the list
					// text is joined to that folder; in file-type sessions the name is used as is.
					switch (sysType)
					{
						// DYNAMIC
						case Sys.IV_FILETYPE_DYNAMIC:
							FileInfo prjInfo = new FileInfo(project);
							wndPath = Path.Combine(prjInfo.DirectoryName, WndList.Text);
							break;
						// TATIC
						case Sys.IV_FILETYPE_TATIC:
							wndPath = WndList.Text;
							break;
						default:
							MessageBox.Show("指定されたウィンドウファイルを開くことができませんでした。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
					}

					// The window counts as opened only if the current window name then matches the
					// requested path, ignoring case.
					Cad.OpenWnd(wndPath, false);
					Cad.GetSetWndName(out desWnd);
					if (desWnd.ToUpper() != wndPath.ToUpper())
					{
						MessageBox.Show("指定されたウィンドウファイルを開くことができませんでした。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}

				// Excel output goes through a temporary AttRep.slk in the Tools folder, which
				// OutputExcel finds by that name and which is deleted afterwards; SYLK output asks
				// the user where to save.
				if (OutExcel.Checked)
				{ // Excel
				  // 一時的なファイル
					string cadDataFolder = System.Environment.GetFolderPath(
						System.Environment.SpecialFolder.CommonApplicationData);
					string informatixFolder = System.IO.Path.Combine(
						cadDataFolder, @"Informatix\MicroGDS\" + MG_VER);
					if (!System.IO.Directory.Exists(informatixFolder))
					{
						MessageBox.Show("MicroGDSの共通アプリケーションデータフォルダが存在しません。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					string toolFolder = System.IO.Path.Combine(
						informatixFolder, @"Tools");
					if (!System.IO.Directory.Exists(toolFolder))
					{
						MessageBox.Show("MicroGDSの共通アプリケーションデータフォルダにToolsフォルダが存在しません。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					filePath = System.IO.Path.Combine(toolFolder, "AttRep.slk");
				}
				else
				{ // SYLK
					saveFileDialog1.Title = "集計データの保存（SYLK フォーマット）";
					saveFileDialog1.DefaultExt = "SLK";
					saveFileDialog1.FileName = "*.SLK";
					saveFileDialog1.Filter = "シンボリック・リンク・フォーマット (*.SLK)|*.SLK";
					saveFileDialog1.OverwritePrompt = true;
					saveFileDialog1.CheckPathExists = true;
					saveFileDialog1.AddExtension = true;
					if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel) return;
					filePath = saveFileDialog1.FileName;
				}

				// カウントフラグ、合計フラグ
				for (int i = 0; i < dtlList.Count; i++)
				{
					// countFlag turns on row merging in ScanObject, and totalFlag adds the totals
					// row in OutputSylk.
					if (dtlList[i].Type == (int)dType.Count)
					{
						countFlag = true;
					}
					if (dtlList[i].Total)
					{
						totalFlag = true;
					}
				}

				// 同じオブジェクトで、アセンブリの場合は、除外
				string editStr = SetEditObj.Text.Trim();
				// The user's filter may not contain quoted match=assembly, match=both or
				// match=object; spaces, full-width ones included, are removed before the test, so
				// "match = both" in quotes is caught too. RecursiveScan runs its own assembly
				// pass.
				if (editStr.IndexOf("match", StringComparison.CurrentCultureIgnoreCase) > -1)
				{
					if (editStr.IndexOf("assembly", StringComparison.CurrentCultureIgnoreCase) > -1 ||
						editStr.IndexOf("both", StringComparison.CurrentCultureIgnoreCase) > -1 ||
						editStr.IndexOf("object", StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						string text = editStr.Replace("　", string.Empty);
						text = text.Replace(" ", string.Empty);
						if (text.IndexOf("\"match=assembly\"", StringComparison.CurrentCultureIgnoreCase) > -1)
						{
							MessageBox.Show("検索対象のオブジェクト名に「match=assembly」を指定しないでください。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						if (text.IndexOf("\"match=both\"", StringComparison.CurrentCultureIgnoreCase) > -1)
						{
							MessageBox.Show("検索対象のオブジェクト名に「match=both」を指定しないでください。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
						if (text.IndexOf("\"match=object\"", StringComparison.CurrentCultureIgnoreCase) > -1)
						{
							MessageBox.Show("検索対象のオブジェクト名に「match=object」を指定しないでください。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
				}
				if (editStr.ToUpper().IndexOf("NOT ") == 0)
				{
					// オブジェクトではなく属性側にマッチするので、オブジェクト名を（＠の意味合いで）設定
					editStr += "\n**";
				}

				// "E" keeps editable layers only, while "H" also accepts hittable ones; the same
				// letter goes to every object scan.
				string scanE = string.Empty;
				if (EditLayOnly.Checked)
				{
					scanE = "E";
				}
				else
				{
					scanE = "H";
				}

				// フィールドサイズのリセット
				for (int j = 0; j < dtlList.Count; j++)
				{
					// Widths are measured again on each run, so sizes left from the previous run
					// are cleared first.
					if (dtlList[j].FieldSize > 0)
					{
						dtlList[j].FieldSize = 0; // フィールドサイズ
					}
				}

				// オブジェクト検索
				objList = ScanObject(scanE, editStr, countFlag);
				// A null result means ScanObject has already shown why it stopped, so the run ends
				// without another message.
				if (objList == null) return;

				// objCount counts rows after merging, not objects found.
				int objCount = objList.Count;

				//------------------
				// オブジェクト出力
				//------------------
				if (objCount > 0)
				{
					// オブジェクトGetOK

					if (OutputSylk(filePath, totalFlag, objList))
					{
						if (OutExcel.Checked)
						{
							// The temporary file is deleted after OutputExcel returns, whether or
							// not it succeeded, since it reports its own errors; a failed delete
							// is ignored.
							this.OutputExcel(filePath, objCount);
							// 一時的なファイル
							try
							{
								File.Delete(filePath);
							}
							catch (Exception)
							{
							}
						}
					}

				}
				else
				{
					// オブジェクトなし
					if (!blnIsAuto)
					{
						// The warning is skipped in AUTO mode, which then ends with no output.
						MessageBox.Show("検索対象のオブジェクトが一つも見つかりませんでした。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// ConvStop also runs after each early return above.
				MgSession.ConvStop();
			}
		}

		/// <summary>
		/// 再帰的に（アセンブリ等の場合には配下のオブジェクトを）検索する
		/// </summary>
		private void RecursiveScan(List<Cad.ObjPair> objList, List<int> layList, string scanE, string editStr)
		{
			Cad.Vector rngMin = new Cad.Vector();
			Cad.Vector rngMax = new Cad.Vector();

			foreach (int lay in layList)
			{

				// First pass: objects on this layer that match the user's filter. Plain and
				// Instance objects with at least one primitive are kept as (layer link, object
				// link) pairs, and other object types are skipped.
				bool blOK = Cad.ObjectScanLayer(lay, scanE, editStr,
					ScanMode.IV_SCAN_PLA | ScanMode.IV_SCAN_INS, rngMin, rngMax);
				while (blOK)
				{
					string objType = string.Empty;
					Cad.GetCurObjType(out objType);
					if (objType.Equals("Plain",
						StringComparison.CurrentCultureIgnoreCase))
					{
						int pNum = Cad.GetPriCount();
						if (pNum > 0)
						{
							// オブジェクト
							objList.Add(new Cad.ObjPair(lay, Cad.GetCurObjLink()));
						}
					}
					else if (objType.Equals("Instance",
						StringComparison.CurrentCultureIgnoreCase))
					{
						// 仮想オブジェクト
						int pNum = Cad.GetPriCount();
						if (pNum > 0)
						{
							// オブジェクト
							objList.Add(new Cad.ObjPair(lay, Cad.GetCurObjLink()));
						}
					}

					blOK = Cad.ObjectNext();
				}

				// Second pass: each assembly or instance assembly on the layer, whatever the
				// user's filter, adds the layer holding its children.
				List<int> subLayList = new List<int>();

				// アセンブリ(配置系)を探して
				blOK = Cad.ObjectScanLayer(lay, scanE, "** \"match=assembly\"",
					ScanMode.IV_SCAN_PLA | ScanMode.IV_SCAN_INS, rngMin, rngMax);
				while (blOK)
				{
					string objType = string.Empty;
					Cad.GetCurObjType(out objType);
					if (objType.Equals("Assembly",
						StringComparison.CurrentCultureIgnoreCase))
					{
						// アセンブリ
						subLayList.Add(
							Cad.GetLayerOfChild(lay, Cad.GetCurObjLink()));
					}
					else if (objType.Equals("Instance Assembly",
						StringComparison.CurrentCultureIgnoreCase))
					{
						// 仮想アセンブリ
						subLayList.Add(
							Cad.GetLayerOfChild(lay, Cad.GetCurObjLink()));
					}
					blOK = Cad.ObjectNext();
				}

				// Each call goes one assembly level down, so child layers are scanned after this
				// layer's own objects and before the next layer in layList. Recursion stops at
				// layers without assemblies, where the loop over an empty list does nothing.
				RecursiveScan(objList, subLayList, scanE, editStr);
				subLayList.Clear();
			}
		}

		/// <summary>
		/// 指定のオブジェクトを検索する
		/// </summary>
		private List<Dictionary<int, object>> ScanObject(string scanE, string editStr, bool countFlag)
		{
			List<Cad.ObjPair> objList;
			List<int> layList = new List<int>();
			Dictionary<int, object> obj;
			List<Dictionary<int, object>> rowList = new List<Dictionary<int, object>>();
			int obj_no;
			string obj_name;
			string[] facetStr;
			string att_s;
			string tmp;
			string calcStr;
			double areaGet = 0;
			double volGet = 0;
			double sareaGet = 0;
			double lenGet = 0;
			double dtlValue1;
			double dtlValue2;

			string unit;
			// decimals is the session's unit precision; area, volume, surface area and length are
			// all rounded to it.
			int decimals = Cad.GetSetUnits(out unit);

			try
			{
				int p;
				bool blOK;
				string lStat = null;

				//--------------------------
				// 表示制限のレイヤーを検索
				//--------------------------
				p = (int)CurveMode.IV_CUR_ALL;

				// 全フェイズをスキャン
				blOK = Cad.CurPhaseScan(p);
				// Walks the phases to collect layer links. Each link is added once, -1 is skipped,
				// and only layers whose STATE is EDITABLE, or HITTABLE as well in mode H, are
				// kept.
				while (blOK)
				{
					int phase_link = Cad.GetCurPhaseLink();
					if (!layList.Contains(phase_link) && phase_link != -1)
					{
						Cad.GetCurPhase("STATE", ref lStat);
						if (scanE.Equals("E"))
						{
							if (lStat.Equals("EDITABLE"))
							{
								layList.Add(phase_link);
							}
						}
						else if (lStat.Equals("EDITABLE") || lStat.Equals("HITTABLE"))
						{
							layList.Add(phase_link);
						}
					}
					blOK = Cad.CurPhaseNext(p);
				}

				objList = new List<Cad.ObjPair>();
				// objList becomes one flat list from the accepted layers and their assembly
				// children, in scan order.
				RecursiveScan(objList, layList, scanE, editStr);

				obj_no = 0;
				foreach (Cad.ObjPair cp in objList)
				{
					// Each pair is made current so the name, attribute and measure calls below
					// read that object. Its row holds one value per field, keyed by field index,
					// so rowList[i][x] is row i, field x.
					Cad.CurObject(cp.llink, cp.vlink);

					//------------------------------------------------------
					// オブジェクトを取得したら, 各フィールドの情報をセット
					//------------------------------------------------------
					obj = new Dictionary<int, object>();

					// オブジェクト名
					Cad.GetCurObjName(out obj_name);

					//------------
					// フィールド
					//------------
					for (int x = 0; x < dtlList.Count; x++)
					{
						//種別を判別
						switch (dtlList[x].Type)
						{
							// オブジェクトの場合
							case (int)dType.Object:
								obj.Add(x, obj_name.Trim());
								break;

							// ファセットの場合
							case (int)dType.Facet:
								// Facet n is the nth ':'-separated part of the trimmed name: with
								// value 2, "Wall:Brick:200" gives "Brick". A name with fewer
								// parts, or a value that is not a number, gives an empty string.
								facetStr = obj_name.Trim().Split(':');
								int fCount;
								if (int.TryParse(dtlList[x].Value, out fCount))
								{
									if (facetStr.Length >= fCount)
									{
										obj.Add(x, facetStr[fCount - 1]);
									}
									else
									{
										obj.Add(x, string.Empty);
									}
								}
								else
								{
									obj.Add(x, string.Empty);
								}
								break;

							// 属性の場合
							case (int)dType.Attrib:
								// A stored "R:name" is passed as "Rname", without the colon; a
								// failed lookup leaves an empty cell instead of stopping the scan.
								att_s = string.Empty;
								try
								{
									Cad.GetAttVal(dtlList[x].Value.Substring(0, 1)
										+ dtlList[x].Value.Substring(2), out att_s);
								}
								catch (Exception)
								{
									att_s = string.Empty;
								}
								obj.Add(x, att_s);
								break;

							// 連関情報の場合
							case (int)dType.Link:
								{
									// Builds, for example, "12/345" from the layer and object
									// links, adding the instance word only for virtual objects,
									// with '/' between parts.
									string linkStr;
									tmp = "";
									linkStr = dtlList[x].Value;
									if (!string.IsNullOrEmpty(linkStr))
									{
										if (linkStr.IndexOf("L") >= 0)
										{ // レイヤリンク番号
											tmp = Cad.GetCurLayLink().ToString();
										}
										if (linkStr.IndexOf("O") >= 0)
										{ // オブジェクトリンク番号
											if (tmp != "")
											{
												tmp += "/";
											}
											tmp += Cad.GetCurObjLink().ToString();
										}
										if (linkStr.IndexOf("I") >= 0)
										{ // インスタンスフラグ
											if (Cad.CurObjIsVirtual())
											{
												if (tmp != "")
												{
													tmp += "/";
												}
												tmp += "インスタンス";
											}
										}
									}
									obj.Add(x, tmp);
								}
								break;

							// 計算の場合
							case (int)dType.Calc:
								//計算用文字列に，フィールドに格納されている値をセットする
								if (obj_no == 0)
								{
									// The formula is built and checked only for the first row, and
									// an invalid definition ends the whole scan with null. Later
									// rows copy the same text, because relative references such as
									// RC[-2] point into whatever row holds them.
									calcStr = getCalcString(dtlList[x], x);
									if (string.IsNullOrEmpty(calcStr))
									{
										return null;
									}
									obj.Add(x, calcStr);
								}
								else
								{
									//２件目以降は，計算式をコピー（計算式によって取得方法が
									//大きく異なるのでメソッドから属性取得していない
									obj.Add(x, rowList[0][x]);
								}
								break;

							// カウントの場合
							case (int)dType.Count:
								// 個数 = 1
								obj.Add(x, 1);
								break;

							// 面積の場合
							case (int)dType.Area:
								Cad.GetCurObjArea(ref areaGet);
								areaGet = RoundOff(areaGet, decimals);
								obj.Add(x, areaGet);
								break;

							// 体積の場合
							case (int)dType.Volume:
								// A volume that can't be read becomes an empty cell instead of
								// failing the scan.
								try
								{
									Cad.GetCurObjVolume(ref volGet);
									volGet = RoundOff(volGet, decimals);
									obj.Add(x, volGet);
								}
								catch (Exception)
								{
									// NG は無し
									obj.Add(x, String.Empty);
								}
								break;

							// 表面積の場合
							case (int)dType.SurfArea:
								Cad.GetCurObjSurfArea(ref sareaGet);
								sareaGet = RoundOff(sareaGet, decimals);
								obj.Add(x, sareaGet);
								break;

							// 長さの場合
							case (int)dType.Peri:
								Cad.GetCurObjLen(ref lenGet);
								lenGet = RoundOff(lenGet, decimals);
								obj.Add(x, lenGet);
								break;

							//文字列入力の場合
							case (int)dType.String:
								obj.Add(x, dtlList[x].Value);
								break;
							// A field of type None, or any unlisted type, stops the whole scan
							// after a warning.
							default:
								MessageBox.Show("種類が選ばれていません。",
									Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return null;
						}
						// FieldSize keeps the longest text per field for the SYLK column width;
						// formulas, which start with '=', are left out.
						if (obj[x].ToString().IndexOf("=") != 0 &&
							dtlList[x].FieldSize < obj[x].ToString().Length)
						{
							// フィールドのサイズを取得
							dtlList[x].FieldSize = obj[x].ToString().Length;
						}
					}

					// With countFlag set, a new row that equals an earlier row in every Object,
					// Facet, Attribute and Link field is merged: its Count, Area, Length, Volume
					// and Surface Area values are added to that row and the new row is dropped.
					// For example, two Door rows with areas 1.5 and 2.0 become one row with count
					// 2 and area 3.5. With none of those key fields defined, each later row merges
					// into row 0.
					bool blExists = false;
					// カウントフラグONの場合には、類似する列は削除
					if (obj_no > 0)
					{
						if (countFlag)
						{
							for (int i = 0; i < obj_no; i++)
							{
								blExists = true;

								for (int j = 0; j < dtlList.Count; j++)
								{
									if (dtlList[j].Type == (int)dType.Object ||
										dtlList[j].Type == (int)dType.Facet ||
										dtlList[j].Type == (int)dType.Attrib ||
										dtlList[j].Type == (int)dType.Link)
									{
										if (!rowList[i][j].ToString().Equals(obj[j].ToString()))
										{
											blExists = false;
											break;
										}
									}
								}
								if (blExists)
								{
									for (int j = 0; j < dtlList.Count; j++)
									{
										if (dtlList[j].Type == (int)dType.Count ||
											dtlList[j].Type == (int)dType.Area ||
											dtlList[j].Type == (int)dType.Peri ||
											dtlList[j].Type == (int)dType.Volume ||
											dtlList[j].Type == (int)dType.SurfArea)
										{
											// Values that don't parse as numbers, such as an empty
											// volume, leave the earlier row's value unchanged.
											if (double.TryParse(obj[j].ToString(), out dtlValue1) &&
												double.TryParse(rowList[i][j].ToString(), out dtlValue2))
											{
												rowList[i][j] = dtlValue1 + dtlValue2;
											}
										}
									}
									break;
								}
							}
						}
					}

					//------------------
					// オブジェクト格納
					//------------------
					if (!blExists)
					{
						// obj_no always equals rowList.Count, which bounds the comparison loop
						// above.
						rowList.Add(obj);
						obj_no += 1;
					}

				}

				return rowList;

			}
			catch (Exception ex)
			{
				// Any exception, including one from a CAD call, ends the scan with a message and
				// null.
				MessageBox.Show("オブジェクト検索に失敗しました。\n" + ex.Message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			finally
			{
				layList = null;
				rowList = null;
			}
		}

		//*************************************************************
		// Subroutine : RoundOff()
		//
		// Argu :
		//              dValue (in) double
		//              iDigit (in) integer
		//
		// Return : Round_Off double
		//*************************************************************
		/// <summary>
		/// 四捨五入
		/// </summary>
		public static double RoundOff(double dValue, int iDigit)
		{
			double dCoef;
			double returnvalue = 0;

			// Rounds half away from zero to iDigit decimals. With 1 digit, 1.25 gives Floor(12.5 +
			// 0.5) / 10 = 1.3 and -1.25 gives Ceiling(-12.5 - 0.5) / 10 = -1.3; positive values
			// take the Floor branch and all others the Ceiling branch.
			dCoef = System.Math.Pow(10, iDigit);
			try
			{
				if (dValue > 0)
				{
					returnvalue = System.Math.Floor((dValue * dCoef) + 0.5) / dCoef;
				}
				else
				{
					returnvalue = System.Math.Ceiling((dValue * dCoef) - 0.5) / dCoef;
				}
			}
			catch (System.Exception)
			{
			}

			return returnvalue;
		}

		/// <summary>
		/// SYLKファイルをExcelで開いて整形する
		/// </summary>
		private void OutputExcel(string filePath, int objCount)
		{

			object appExcel = null;
			try
			{

				//-----------------
				// Excel 起動確認
				//-----------------
				try
				{
					// Attaches to a running Excel or starts one by ProgID; if both fail, the error
					// asks for Excel to be installed. Every later call goes through reflection, so
					// member names are checked only at run time.
					appExcel = System.Runtime.InteropServices.Marshal.GetActiveObject("Excel.application");
				}
				catch (System.Exception)
				{
					appExcel = null;
				}
				if (appExcel == null)
				{
					try
					{
						System.Type appType = System.Type.GetTypeFromProgID("Excel.Application");
						appExcel = System.Activator.CreateInstance(appType);
					}
					catch (System.Exception)
					{
						throw new System.Exception("Excelをインストールしてください。");
					}
				}

				// ExcelをVisibleにする
				appExcel.GetType().InvokeMember("Visible",
					System.Reflection.BindingFlags.SetProperty, null, appExcel, new object[] { true });

				appExcel.GetType().InvokeMember("UserControl",
					System.Reflection.BindingFlags.SetProperty, null, appExcel, new object[] { true });

				// Excelのバージョン
				object wkVer = appExcel.GetType().InvokeMember("Version",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				// The version string is parsed as a number for the branch below, and stays 0 if it
				// can't be parsed.
				string excelVerStr = wkVer.ToString();
				double excelVer = 0;
				try
				{
					excelVer = double.Parse(excelVerStr);
				}
				catch (Exception)
				{
					// 取得しようとしたExcelのバージョンが、double型に変換できないほど古い
				}

				object wbs = appExcel.GetType().InvokeMember("Workbooks",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				object wkCnt = wbs.GetType().InvokeMember("count",
					System.Reflection.BindingFlags.GetProperty, null, wbs, null);
				int cnt = int.Parse(wkCnt.ToString());

				// 開いているブックがあったならば、それを指定して開く
				object wb;
				object wbName = null;
				// With a workbook open, the sheet goes into the active workbook; on version 12 or
				// later, though, a workbook whose name ends in .xls is passed over and a new
				// workbook is made instead.
				if (cnt > 0)
				{
					wb = appExcel.GetType().InvokeMember("ActiveWorkBook",
						System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
					wbName = wb.GetType().InvokeMember("name",
						System.Reflection.BindingFlags.GetProperty, null, wb, null);
					//「ファイル」→「最近使ったファイル」に履歴を出したくない場合は下の分岐をコメント化する
					if (excelVer >= 12)
					{
						string sName = wbName.ToString();
						if (sName.EndsWith(".xls", StringComparison.CurrentCultureIgnoreCase))
						{
							wbName = null;
						}
					}
				}

				// 開いているブックがなかったならば新規作成する
				if (wbName == null)
				{
					// After this, wbName names the workbook that will receive the report sheet.
					appExcel.GetType().InvokeMember("SheetsInNewWorkbook",
						System.Reflection.BindingFlags.SetProperty, null, appExcel, new object[] { 1 });
					wbs.GetType().InvokeMember("Add",
						System.Reflection.BindingFlags.InvokeMethod, null, wbs, null);
					wb = appExcel.GetType().InvokeMember("ActiveWorkBook",
						System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
					wbName = wb.GetType().InvokeMember("name",
						System.Reflection.BindingFlags.GetProperty, null, wb, null);
				}

				// ReferenceStyle : A1/R1C1
				appExcel.GetType().InvokeMember("ReferenceStyle",
					System.Reflection.BindingFlags.SetProperty, null, appExcel, new object[] { -4150 });

				// SYLKファイルを開く
				wbs.GetType().InvokeMember("Open",
					System.Reflection.BindingFlags.InvokeMethod, null, wbs, new object[] {
					filePath, System.Type.Missing, System.Type.Missing, System.Type.Missing,
					System.Type.Missing, System.Type.Missing, System.Type.Missing,
					System.Type.Missing, System.Type.Missing, System.Type.Missing,
					System.Type.Missing, System.Type.Missing, System.Type.Missing
					});

				// Opening the SYLK file adds a workbook named after it; the later lookups of
				// "AttRep.slk" and sheet "AttRep" rely on the temporary file name set in
				// OutputToSheet. The collection is then fetched again, and a new workbook takes
				// the target's place if it can no longer be found by name.
				wbs = appExcel.GetType().InvokeMember("Workbooks",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				wb = GetExcelObject(wbName.ToString(), wbs);
				if (wb == null)
				{
					appExcel.GetType().InvokeMember("SheetsInNewWorkbook",
						System.Reflection.BindingFlags.SetProperty, null, appExcel, new object[] { 1 });
					wbs.GetType().InvokeMember("Add",
						System.Reflection.BindingFlags.InvokeMethod, null, wbs, null);
					wb = appExcel.GetType().InvokeMember("ActiveWorkBook",
						System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
					wbName = wb.GetType().InvokeMember("name",
						System.Reflection.BindingFlags.GetProperty, null, wb, null);
				}

				// ブック取得
				object wkSlk = GetExcelObject("AttRep.slk", wbs);
				// シート取得
				object sheets = wkSlk.GetType().InvokeMember("Sheets",
					System.Reflection.BindingFlags.GetProperty, null, wkSlk, null);
				object sheet = GetExcelObject("AttRep", sheets);

				// The sheet is renamed after the report format file, so a.rfm gives a sheet named
				// a.
				string fileName;
				if (SaveFileName != string.Empty)
				{
					fileName = System.IO.Path.GetFileNameWithoutExtension(SaveFileName);
					sheet.GetType().InvokeMember("name",
						System.Reflection.BindingFlags.SetProperty, null, sheet, new object[] { fileName });
				}

				// ブック取得(上書き)
				object wb2 = GetExcelObject(wbName.ToString(), wbs);
				// The report sheet is moved in front of the target workbook's first sheet, which
				// takes it out of the SYLK workbook.
				sheets = wb2.GetType().InvokeMember("Sheets",
					System.Reflection.BindingFlags.GetProperty, null, wb2, null);
				// 先頭シート取得
				object afterSheet = sheets.GetType().InvokeMember("Item",
					System.Reflection.BindingFlags.GetProperty, null, sheets, new object[] { 1 });
				// シート移動
				sheet.GetType().InvokeMember("move",
					System.Reflection.BindingFlags.InvokeMethod, null, sheet, new object[] { afterSheet, System.Type.Missing });

				//--------------------
				// ソートする項目、セット
				//--------------------
				int sortCount = 0;
				List<int> sortArray = new List<int>();
				// Sort keys are the 1-based column numbers of the flagged fields in field order,
				// so the leftmost flagged field is the primary key.
				for (int i = 0; i < dtlList.Count; i++)
				{
					if (objCount > 0 && dtlList[i].Sort)
					{
						sortArray.Add(i + 1); // 配列に"数値"を代入
						sortCount += 1; // ソートキーに代入するkeyの数を増やす
					}
				}

				//-------------------------
				// 最終列名セット（A, B, ...)
				//-------------------------
				int lastRow = objCount + 1;
				// Row 1 holds the captions, so lastRow is the last data row: with 4 rows it is 5.
				string endField;
				// exRCtoA1 turns the field count into the last column's letters: 3 fields give C.
				endField = exRCtoA1(dtlList.Count);

				// Later steps act on the first sheet of whichever workbook Excel reports as
				// active.
				wb = appExcel.GetType().InvokeMember("ActiveWorkBook",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				sheets = wb.GetType().InvokeMember("Sheets",
					System.Reflection.BindingFlags.GetProperty, null, wb, null);
				sheet = sheets.GetType().InvokeMember("Item",
					System.Reflection.BindingFlags.GetProperty, null, sheets, new object[] { 1 });
				object dataRows = sheet.GetType().InvokeMember("Rows",
					System.Reflection.BindingFlags.GetProperty, null, sheet, new object[] { "2:" + lastRow });

				// Sorts only the data rows (2 to lastRow), leaving the header and totals in place.
				// Up to three keys are supported, matching the limit of three sort flags enforced
				// elsewhere.
				switch (sortCount)
				{

					case 1:
						dataRows.GetType().InvokeMember("SortSpecial",
							System.Reflection.BindingFlags.InvokeMethod, null, dataRows,
							new object[] { 1, "C" + sortArray[0], 1 });
						break;
					case 2:
						dataRows.GetType().InvokeMember("SortSpecial",
							System.Reflection.BindingFlags.InvokeMethod, null, dataRows,
							new object[] { 1, "C" + sortArray[0], 1, "", "C" + sortArray[1], 1 });
						break;
					case 3:
						dataRows.GetType().InvokeMember("SortSpecial",
							System.Reflection.BindingFlags.InvokeMethod, null, dataRows,
							new object[] { 1, "C" + sortArray[0], 1, "", "C" + sortArray[1],
						1, "C" + sortArray[2], 1 });

						break;
				}

				//-----------------------------------------------
				// スタイル追加
				//-----------------------------------------------
				object range = sheet.GetType().InvokeMember("Range",
					System.Reflection.BindingFlags.GetProperty, null, sheet, new object[] { "A1", endField + 1 });
				// Draws a border round the caption row up to the last column; the next block draws
				// a line on one edge of the last data row.
				range.GetType().InvokeMember("BorderAround",
					System.Reflection.BindingFlags.InvokeMethod, null, range, new object[] { 1, 2 });

				//-----------------------------------------------
				// スタイル追加
				//-----------------------------------------------
				range = sheet.GetType().InvokeMember("Range",
					System.Reflection.BindingFlags.GetProperty, null, sheet, new object[] { "A" + lastRow, endField + lastRow });
				object rangeBorder = range.GetType().InvokeMember("Borders",
					System.Reflection.BindingFlags.GetProperty, null, range, new object[] { -4107 });
				rangeBorder.GetType().InvokeMember("LineStyle",
					System.Reflection.BindingFlags.SetProperty, null, rangeBorder, new object[] { 1 });

				// 格子非表示
				object window = appExcel.GetType().InvokeMember("ActiveWindow",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				window.GetType().InvokeMember("DisplayGridlines",
					System.Reflection.BindingFlags.SetProperty, null, window, new object[] { false });

				//------------------------
				// ジェネラル
				//------------------------
				object cells = appExcel.GetType().InvokeMember("Cells",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				cells.GetType().InvokeMember("Select",
					System.Reflection.BindingFlags.InvokeMethod, null, cells, null);
				object selection = appExcel.GetType().InvokeMember("Selection",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				selection.GetType().InvokeMember("NumberFormatLocal",
					System.Reflection.BindingFlags.SetProperty, null, selection, new object[] { "G/標準" });

				//---------------------------------
				// セル幅調整
				//---------------------------------
				object columns = sheet.GetType().InvokeMember("Columns",
					System.Reflection.BindingFlags.GetProperty, null, sheet, new object[] { "A:" + endField });
				columns.GetType().InvokeMember("AutoFit",
					System.Reflection.BindingFlags.InvokeMethod, null, columns, null);

				//--------------------------------
				// カーソル移動
				//--------------------------------
				range = sheet.GetType().InvokeMember("Range",
					System.Reflection.BindingFlags.GetProperty, null, sheet, new object[] { "A1" });
				range.GetType().InvokeMember("Select",
					System.Reflection.BindingFlags.InvokeMethod, null, range, null);

				//-------------------------------
				// Excelウィンドウの状態が最小化のとき、「標準」に戻す
				//-------------------------------
				object windowObj = appExcel.GetType().InvokeMember("WindowState",
					System.Reflection.BindingFlags.GetProperty, null, appExcel, null);
				if ((int)windowObj == -4140)
				{
					appExcel.GetType().InvokeMember("WindowState",
						System.Reflection.BindingFlags.SetProperty, null, appExcel, new object[] { -4143 });
				}

			}
			catch (Exception ex)
			{
				// Matching this message text catches a call Excel refused while busy with a
				// command or cell entry; any other failure shows its own message.
				if (ex.Message.StartsWith("呼び出し先が呼び出しを拒否しました。"))
				{
					MessageBox.Show("Excel出力に失敗しました。" + "\n" +
						"Excelが操作中の可能性があります" +
						"（コマンドを実行している、またはセル内に値を入力している等）。"
						, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show("Excel出力に失敗しました。\n" + ex.Message,
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				appExcel = null;
			}

		}

		/// <summary>
		/// Searches a workbook or sheet collection through its 1-based Item for an exact,
		/// case-sensitive name and returns null when nothing matches.
		/// </summary>
		private object GetExcelObject(string itemName, object targetObject)
		{

			object cntFile = targetObject.GetType().InvokeMember("count",
				System.Reflection.BindingFlags.GetProperty, null, targetObject, null);
			for (int i = 1; i <= (int)cntFile; i++)
			{
				object file = targetObject.GetType().InvokeMember("Item",
					System.Reflection.BindingFlags.GetProperty, null, targetObject, new object[] { i });
				object fileName = file.GetType().InvokeMember("name",
					System.Reflection.BindingFlags.GetProperty, null, file, null);
				if (itemName == (string)fileName)
				{
					return file;
				}
			}
			return null;
		}

		/// <summary>
		/// Excelのセルの位置をRow,ColからA1に変換する
		/// </summary>
		private string exRCtoA1(int num)
		{
			// Converts a 1-based column number to letters in bijective base 26, where a remainder
			// of 0 stands for Z and borrows one from the quotient. For 28, DivRem gives 1
			// remainder 2 (B), then 1 gives A, so AB; 26 gives Z; 650, the field limit, gives XZ.
			// Zero or less returns an empty string.
			string letters = string.Empty;
			int endN;
			while (num > 0)
			{
				num = System.Math.DivRem(num, 26, out endN);
				if (endN == 0)
				{
					endN = 26;
					num -= 1;
				}
				letters = (char)(0x41 + (endN - 1)) + letters;
			}
			return letters;
		}

		//*************************************************************
		// Function : OutputSylk()
		//
		// Argu :
		//               reportFileName    (in) string
		//               totalFlag         (in) boolean
		//               objList           (in) List
		//
		// Return : OutputSylk boolean
		//*************************************************************
		/// <summary>
		/// SYLK出力形式で出力
		/// </summary>
		private bool OutputSylk(string reportFileName, bool totalFlag,
			List<Dictionary<int, object>> objList)
		{
			// Writes the records in order: ID and format records, the bounds record, the column
			// widths, captions in row 1, results from row 2, an optional totals row and the
			// closing E record.
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);
			StreamWriter wf = new StreamWriter(reportFileName, false, enc);

			try
			{

				//---------------
				// データ出力開始
				//---------------
				wf.WriteLine("ID;PMicro GDS AdPack");
				wf.WriteLine("P;PGeneral");
				wf.WriteLine("F;P0;DG0G10;SM0;G;M255");
				// The bounds count the caption row and, when totalFlag is set, a totals row: 3
				// results with totals give Y5.
				int rowCount = objList.Count + 1;
				if (totalFlag)
					rowCount += 1;
				wf.WriteLine("B;Y" + rowCount.ToString() + ";X" + dtlList.Count.ToString());

				// ヘッダ列 幅設定
				for (int i = 0; i < dtlList.Count; i++)
				{
					int j = i + 1;
					// Column width is the longest value's length plus 4; the captions do not count
					// toward it.
					int width = dtlList[i].FieldSize + 4;
					wf.WriteLine("F;W" + j + " " + j + " " + width);
				}
				// Ｎｏ左揃え ここから
				wf.WriteLine("F;P0;FG0C;R1");
				// Ｎｏ左揃え ここまで

				// ヘッダ 書式設定
				for (int i = 0; i < dtlList.Count; i++)
				{
					int j = i + 1;
					// ヘッダの中央寄せ
					wf.WriteLine("F;SBM0;Y1;X" + j);
					wf.WriteLine("C;K\"" + dtlList[i].Caption + "\"");
				}

				string cr = (char)0x1B + " :"; // 改行文字
				for (int itemNum = 2; itemNum <= objList.Count + 1; itemNum++)
				{
					for (int i = 0; i < dtlList.Count; i++)
					{
						int j = i + 1;
						double doubleVal;
						// Values that parse as numbers are written unquoted so the sheet holds
						// numbers; text starting with '=' is written as an expression without the
						// '='; anything else is quoted text.
						if (double.TryParse(objList[itemNum - 2][i].ToString(), out doubleVal))
						{
							// 数値の場合
							wf.WriteLine("C;Y" + itemNum + ";X" + j + ";K" + objList[itemNum - 2][i].ToString().Trim());
						}
						else if (objList[itemNum - 2][i].ToString().IndexOf("=") == 0)
						{
							wf.WriteLine("C;Y" + itemNum + ";X" + j
								+ ";E" + objList[itemNum - 2][i].ToString().Substring(1));
						}
						else
						{
							// 複数行文字列を出力可能に変更
							int p = 0;
							// Each newline is replaced by the sequence in cr, so "a\nb" becomes
							// "a", cr, "b"; the loop ends after appending the text that follows
							// the last newline.
							string cellText = string.Empty;
							int index = 0;
							while (index >= 0)
							{
								index = objList[itemNum - 2][i].ToString().IndexOf("\n", p);
								if (index >= 0)
								{
									cellText = cellText +
										objList[itemNum - 2][i].ToString().Substring(p, index - p) + cr;
								}
								else
								{
									cellText = cellText + objList[itemNum - 2][i].ToString().Substring(p);
								}
								p = index + "\n".Length;
							}
							wf.WriteLine("C;Y" + itemNum + ";X" + j + ";K\"" + cellText + "\"");
						}
					}
				}
				// 合計行 ここから
				if (totalFlag && objList.Count > 1)
				{
					// Totals are written only when there is more than one result row, at row Count
					// + 2, and only in fields flagged Total.
					int rNum = objList.Count + 2;
					for (int i = 0; i < dtlList.Count; i++)
					{
						int j = i + 1;
						wf.WriteLine("F;STM0;Y" + rNum + ";X" + j);
						if (dtlList[i].Total)
						{
							// The offset is -Count. With 4 objects the totals row is 6,
							// so R[-4]C:R[-1]C sums rows 2 to 5 of the same column.
							wf.WriteLine("C;ESUM(R[" + (-objList.Count).ToString() + "]C:R[-1]C)");
						}
					}
				}
				// 合計行 ここまで
				//---------------
				// ファイル終了
				//---------------
				wf.WriteLine("E");

				wf.Flush();

				return true;

			}
			catch (Exception ex)
			{
				MessageBox.Show("SYLK出力に失敗しました。\n" + ex.Message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				// The writer is closed here even when writing fails.
				wf.Close();
				wf = null;
			}
		}

		private string getCalcString(defDetail def, int i)
		{

			// Builds a relative R1C1 formula for the 0-based field i. Each side is a constant when
			// its kind is 1, or a same-row reference when it is a field. For field 3 with left
			// side field 1, a plus operator and right constant 10, the result is "=RC[-2]+10". A
			// field number must be whole, within 1 to the field count, and not the field itself; a
			// blank kind or any failed check gives a warning and null.
			string ret = "=";

			//----------------------
			// 変数数チェック
			//----------------------
			if (def.LField < 1)
			{
				MessageBox.Show("計算式の左辺の項目を選択してください。",
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			else if (def.LField == 1)
			{
				ret += def.LVal.ToString();
			}
			else
			{
				if (def.LVal < 1 || def.LVal > dtlList.Count)
				{
					MessageBox.Show("計算式の左辺のフィールドNoが誤っています。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
				else if (def.LVal - (int)def.LVal > 0)
				{
					MessageBox.Show("計算式の左辺のフィールドNoが誤っています。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
				else
				{
					if (def.LVal == (i + 1))
					{
						// 再帰している。
						MessageBox.Show("計算式の左辺のフィールドNoが再帰しています。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return null;
					}

				}
				// The offset is the target's number minus this field's own: field 1 seen from
				// field 3 gives RC[-2], field 5 gives RC[2].
				ret += "RC[" + (int)(def.LVal - (i + 1)) + "]";
			}
			// The operator comes from the stored Calc code; a code matching none of the four cases
			// adds no operator.
			switch (dtlList[i].Calc)
			{
				case (int)Calc.Plus:
					ret += "+";
					break;
				case (int)Calc.Minus:
					ret += "-";
					break;
				case (int)Calc.Multiple:
					ret += "*";
					break;
				case (int)Calc.Division:
					ret += "/";
					break;
			}
			if (def.RField < 1)
			{
				MessageBox.Show("計算式の右辺の項目を選択してください。",
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			else if (def.RField == 1)
			{
				ret += def.RVal.ToString();
			}
			else
			{
				if (def.RVal < 1 || def.RVal > dtlList.Count)
				{
					MessageBox.Show("計算式の右辺のフィールドNoが誤っています。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
				else if (def.RVal - (int)def.RVal > 0)
				{
					MessageBox.Show("計算式の右辺のフィールドNoが誤っています。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
				else
				{
					if (def.RVal == i + 1)
					{
						// 再帰している。
						MessageBox.Show("計算式の右辺のフィールドNoが再帰しています。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return null;
					}

				}
				ret += "RC[" + (int)(def.RVal - (i + 1)) + "]";
			}

			return ret;
		}

		/// <summary>
		/// Header(TextBox)に入力された値をReportItemの見出しに反映
		/// </summary>
		private void Header_TextChanged(object sender, EventArgs e)
		{
			// Copies the text to the current column's header cell and to the field's caption;
			// updates from CurField_SelectedIndexChanged also pass through here.
			paramChanged = true;

			dataGridView1.Rows[(int)dataType.Header].Cells[CurField.SelectedIndex].Value = Header.Text;

			dtlList[CurField.SelectedIndex].Caption = Header.Text;
		}

		//*************************************************************
		// Subroutine : CurField_SelectedIndexChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void CurField_SelectedIndexChanged(Object sender, EventArgs e)
		{

			// 両方の選択に値がある場合のみ
			// DataTypeのリストが出来ていない場合はスルーする
			if (CurField.SelectedIndex >= 0 && DataType.Items.Count > 0)
			{
				// 見出しTextBoxに値をセット
				Header.Text = dtlList[CurField.SelectedIndex].Caption;
				// 種類ComboBox値をセット
				int fieldType = dtlList[CurField.SelectedIndex].Type;
				// If the stored type equals the type already selected, DataType raises no change
				// event, so ChangeDataType is called directly; otherwise setting SelectedValue
				// raises it. DataType normally lacks focus here, so the editors are filled from
				// the stored field.
				if (fieldType == (int)DataType.SelectedValue)
				{
					ChangeDataType(true);
				}
				else
				{
					DataType.SelectedValue = fieldType;
				}
				// Selecting the header cell keeps the grid highlight on the current column.
				dataGridView1.Rows[(int)dataType.Header].
					Cells[CurField.SelectedIndex].Selected = true;
			}

		}

		//*************************************************************
		// Subroutine : DataContents_TextChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void DataContents_TextChanged(System.Object sender, System.EventArgs e)
		{
			int retInt;

			paramChanged = true;
			// Checks the text by type before storing it. For None the box is cleared. For Facet an
			// empty box is allowed but not stored, text that is not a number is cleared, and a
			// number outside 1 to 6 is reset to 1; each reset runs this handler again.
			switch ((int)DataType.SelectedValue)
			{
				case (int)dType.None: // [なし]の場合
					DataContents.Text = "";
					DataContents.Enabled = false;
					return;
				case (int)dType.Facet: // [ファセット]の場合
					if (DataContents.Text == "")
					{
						return;
					}
					if (!int.TryParse(DataContents.Text, out retInt))
					{
						MessageBox.Show("数値を入力してください。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						DataContents.Text = "";
						return;
					}
					if (retInt < 1 || retInt > 6)
					{
						MessageBox.Show("ファセットの有効範囲は、1～6です。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						DataContents.Text = "1";
						return;
					}
					break;
				case (int)dType.Attrib: // [属性]の場合
					// An attribute whose text after the "R:" prefix is longer than 59 characters
					// is refused and not stored.
					if ((DataContents.Text.Length > 3) && (DataContents.Text.Substring(2).Length > 59))
					{
						MessageBox.Show("属性のニーモニックコードの長さは、" +
							"59文字以下です。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					break;
			}

			// Every other case stores the text as it is, including the fixed text shown for Count
			// and the measures.
			dataGridView1.Rows[(int)dataType.Content].Cells[CurField.SelectedIndex].Value = DataContents.Text;

			dtlList[CurField.SelectedIndex].Value = DataContents.Text;
		}

		//*************************************************************
		// Subroutine : _chkLink_CheckedChanged()
		//
		// Argu :
		//              eventSender (in)  System.Object
		//              eventArgs   (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void _chkLink_1_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			linkCheckChange();
		}

		private void _chkLink_3_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			linkCheckChange();
		}

		private void _chkLink_2_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			linkCheckChange();
		}

		private void linkCheckChange()
		{
			paramChanged = true;
			// Builds the link letters in a fixed order, so layer and instance give "L/I";
			// ScanObject and ChangeDataType only test which letters appear.
			string linkStr = "";
			if (_chkLink_1.Checked)
			{
				linkStr = "L";
			}
			if (_chkLink_2.Checked)
			{
				if (linkStr != "")
				{
					linkStr += "/";
				}
				linkStr += "O";
			}
			if (_chkLink_3.Checked)
			{
				if (linkStr != "")
				{
					linkStr += "/";
				}
				linkStr += "I";
			}

			dataGridView1.Rows[(int)dataType.Content].Cells[CurField.SelectedIndex].Value = linkStr;

			dtlList[CurField.SelectedIndex].Value = linkStr;
		}

		//*************************************************************
		// Subroutine : cboAtt_SelectedIndexChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void cboAtt_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			paramChanged = true;
			// Builds "R:name", "O:name" or "L:name" from the checked list and the selected name;
			// with no selection the value is just the letter and colon.
			string attStr = "";
			if (_optAttType_0.Checked)
			{
				attStr = "R";
			}
			if (_optAttType_1.Checked)
			{
				attStr = "O";
			}
			if (_optAttType_2.Checked)
			{
				attStr = "L";
			}
			if (attStr != "")
			{
				attStr += ":" + cboAtt.Text;
			}

			dataGridView1.Rows[(int)dataType.Content].Cells[CurField.SelectedIndex].Value = attStr;

			dtlList[CurField.SelectedIndex].Value = attStr;

		}

		private void ValType1_SelectedIndexChanged(Object sender, System.EventArgs e)
		{
			paramChanged = true;
			// The combo index is stored directly as the kind: 0 blank, 1 constant, 2 field, the
			// codes getCalcString tests.
			dtlList[CurField.SelectedIndex].LField = ValType1.SelectedIndex;
		}
		private void ValType2_SelectedIndexChanged(Object sender, System.EventArgs e)
		{
			paramChanged = true;
			dtlList[CurField.SelectedIndex].RField = ValType2.SelectedIndex;
		}
		private void ASMD_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			paramChanged = true;
			// The operator's index is stored as the Calc code that getCalcString turns into an
			// operator.
			dtlList[CurField.SelectedIndex].Calc = ASMD.SelectedIndex;
		}

		private void Value1_TextChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			paramChanged = true;
			double ret;
			// Text that doesn't parse, an empty box included, is replaced by the stored value,
			// which runs this handler again with a valid number: if the stored value is 1.5,
			// typing "1.5x" returns the box to "1.5".
			if (double.TryParse(Value1.Text, out ret))
			{
				dtlList[CurField.SelectedIndex].LVal = ret;
			}
			else
			{
				Value1.Text = dtlList[CurField.SelectedIndex].LVal.ToString();
			}
		}

		private void Value2_TextChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			paramChanged = true;
			double ret;
			if (double.TryParse(Value2.Text, out ret))
			{
				dtlList[CurField.SelectedIndex].RVal = ret;
			}
			else
			{
				Value2.Text = dtlList[CurField.SelectedIndex].RVal.ToString();
			}
		}

		//*************************************************************
		// Subroutine : mnuFile_Click
		//
		// Argu :
		//              eventSender (in)  System.Object
		//              eventArgs   (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void mnuFile_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// 保存されていない場合
			if (paramChanged)
			{
				// Runs each time the File menu is clicked. Save As is enabled when anything
				// changed, and Save only when there is also a current file.
				mnuNSave.Enabled = true;
				if (SaveFileName != "")
				{
					mnuSave.Enabled = true;
				}
				else
				{
					mnuSave.Enabled = false;
				}
			}
			else
			{
				mnuSave.Enabled = false;
				mnuNSave.Enabled = false;
			}
		}

		//*************************************************************
		// Subroutine : SetEditObj_TextChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void SetEditObj_TextChanged(System.Object sender, System.EventArgs e)
		{
			paramChanged = true;
		}

		//*************************************************************
		// Subroutine : WithHittableLay_CheckedChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void WithHittableLay_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			paramChanged = true;
		}

		//*************************************************************
		// Subroutine : EditLayOnly_CheckedChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void EditLayOnly_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			paramChanged = true;
		}

		//*************************************************************
		// Subroutine : mnuExit_Click
		//
		// Argu :
		//             eventSender (in)  System.Object
		//             eventArgs   (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void mnuExit_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			Application.ExitThread();
		}

		//*************************************************************
		// Subroutine : dataGridView1_CellDoubleClick()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// 現在列と違う場合は、現在列を変更する
			if (e.ColumnIndex >= 0)
			{
				// Only the sort and total rows respond. A cell that is null or No turns to Yes,
				// and Yes turns back to null, which shows as No; sort flags stay capped at three,
				// and SortCount never drops below zero.
				if ((int)dataType.Sort == e.RowIndex || (int)dataType.Total == e.RowIndex)
				{
					// まだ設定されていない場合
					if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ||
						(string)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == "No")
					{
						if ((int)dataType.Sort == e.RowIndex)
						{
							if (SortCount >= 3)
							{
								MessageBox.Show("ソートは３項目までしか設定できません。",
									Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
							SortCount += 1;
							dtlList[e.ColumnIndex].Sort = true;
						}
						else
						{
							dtlList[e.ColumnIndex].Total = true;
						}
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Yes";
						paramChanged = true;
					}
					// 設定されている場合
					else
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
						if ((int)dataType.Sort == e.RowIndex)
						{
							if (SortCount > 0)
							{
								SortCount -= 1;
							}
							dtlList[e.ColumnIndex].Sort = false;
						}
						else
						{
							dtlList[e.ColumnIndex].Total = false;
						}
						paramChanged = true;
					}
				}
			}
		}

		//*************************************************************
		// Subroutine : dataGridView1_ColumnHeaderMouseClick()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Selecting the field through CurField raises its handler, which loads that field into
			// the editors.
			CurField.SelectedIndex = e.ColumnIndex;
		}

		//*************************************************************
		// Subroutine : NumOfField_KeyPress()
		//
		// Argu :
		//              eventSender (in)  System.Object
		//              eventArgs   (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void NumOfField_KeyPress(System.Object eventSender, System.Windows.Forms.KeyPressEventArgs eventArgs)
		{
			// Only '0' to '9' get through; every other character, control characters such as
			// backspace included, is discarded.
			if ((eventArgs.KeyChar < 48) || (eventArgs.KeyChar > 57))
			{
				eventArgs.Handled = true;
			}
		}
		//*************************************************************
		// Subroutine : NumOfField_TextChanged()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void NumOfField_TextChanged(object sender, System.EventArgs e)
		{
			int num;
			// Accepts 1 to 650, and text outside that range is replaced by the nearest limit,
			// which runs this handler again; text that is not a number does nothing. Columns and
			// dtlList entries are then added or removed at the end until both hold num entries.
			if (int.TryParse(NumOfField.Text, out num))
			{
				paramChanged = true;
				if (num < 1)
				{
					MessageBox.Show("フィールド数の最小値は1です。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					NumOfField.Text = "1";
					return;
				}
				if (num > 650)
				{
					MessageBox.Show("フィールド数の最大値は650です。",
						Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					NumOfField.Text = "650";
					return;
				}

				int r;
				string columnName;
				//列の追加と削除
				if (dataGridView1.ColumnCount == num)
				{
					//列の増減がなかった時は、最初に0番目の列のチェックを行い、列のを追加する
					if (dataGridView1.Columns.Count == 1)
					{
						// When the grid already has exactly one column and one is requested, that
						// column gets the usual width and header "1", plus a field entry if the
						// list is empty.
						dataGridView1.Columns[0].Width = 60;
						//列の幅設定
						dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
						//ソートを禁止する。
						dataGridView1.Columns[0].HeaderText = "1";
						//ヘッダーテキストを設定する

						if (dtlList.Count < 1) dtlList.Add(new defDetail());
					}
				}
				else if (dataGridView1.ColumnCount < num) //フィールド数が増えたとき
				{
					// New columns are named and headed by their 1-based number: growing from 2 to
					// 4 adds Column3 and Column4, headed 3 and 4, each with a blank field entry.
					for (r = dataGridView1.ColumnCount; r < num; r++)
					{
						columnName = "Column" + (dataGridView1.ColumnCount + 1);
						dataGridView1.Columns.Add(columnName, (dataGridView1.ColumnCount + 1).ToString());
						dataGridView1.Columns[(dataGridView1.ColumnCount - 1)].Width = 60;
						dataGridView1.Columns[(dataGridView1.ColumnCount - 1)].SortMode =
							DataGridViewColumnSortMode.NotSortable;
						dtlList.Add(new defDetail());
					}
				}
				else if (dataGridView1.ColumnCount > num) //フィールド数が減ったとき
				{
					// Fields are removed from the end, so shrinking from 5 to 3 drops fields 5 and
					// 4 with their settings.
					r = dataGridView1.ColumnCount;
					while (dataGridView1.ColumnCount > num)
					{
						dataGridView1.Columns.RemoveAt(r - 1);
						dtlList.RemoveAt(r - 1);
						r -= 1;
					}
				}

				// ソートキーの数
				SortCount = 0;
				// Sort flags are recounted over the remaining fields, and any flag past the third
				// is cleared.
				for (r = 0; r < dtlList.Count; r++)
				{
					if (dtlList[r].Sort)
					{
						if (SortCount < 3)
						{
							SortCount += 1;
						}
						else
						{
							dtlList[r].Sort = false;
						}
					}
				}

				// 項目ComboBox更新
				int curIndex = CurField.SelectedIndex;
				// CurField is rebuilt as 1 to num and keeps its selection if that index still
				// exists, otherwise falling back to field 1; either assignment raises
				// CurField_SelectedIndexChanged.
				CurField.Items.Clear();
				for (r = 1; r <= num; r++)
				{
					CurField.Items.Add(r.ToString());
				}
				// 選択中の場合
				if (curIndex != -1 && CurField.Items.Count > curIndex)
				{
					CurField.SelectedIndex = curIndex;
				}
				else
				{
					CurField.SelectedIndex = 0;
				}
			}
		}

		//*************************************************************
		// Subroutine : Header_Enter()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void Header_Enter(object sender, EventArgs e)
		{
			// Highlights the current column's header cell when the header box gets focus.
			dataGridView1.Rows[(int)dataType.Header].Cells[CurField.SelectedIndex].Selected = true;
		}

		//*************************************************************
		// Subroutine : DataType_Enter()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  System.EventArgs
		//
		// Return : ---
		//*************************************************************
		private void DataType_Enter(object sender, EventArgs e)
		{
			dataGridView1.Rows[(int)dataType.Layout].Cells[CurField.SelectedIndex].Selected = true;
		}

		//*************************************************************
		// Subroutine : dataGridView1_CellClick()
		//
		// Argu :
		//              sender (in)  System.Object
		//              e      (in)  DataGridViewCellEventArgs
		//
		// Return : ---
		//*************************************************************
		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Clicking a cell selects its field through CurField.Text, which picks the matching
			// drop-down item; a click with column index -1, outside the field columns, selects
			// field 1.
			int num = 1;
			if (e.ColumnIndex > -1)
			{
				num = e.ColumnIndex + 1;
			}

			CurField.Text = num.ToString();

		}

		#region Windows フォーム デザイナで生成されたコード 

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//NOTE: 以下のプロシージャは、Windows フォーム デザイナで必要です。
		//変更するには、Windows フォーム デザイナを使用してください。  
		//コード エディタでは、変更しないでください。
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.Frame3D4 = new System.Windows.Forms.GroupBox();
			this.StartBtn = new System.Windows.Forms.Button();
			this.OutSYLK = new System.Windows.Forms.RadioButton();
			this.OutExcel = new System.Windows.Forms.RadioButton();
			this.fraField = new System.Windows.Forms.GroupBox();
			this.fraLink = new System.Windows.Forms.GroupBox();
			this._chkLink_3 = new System.Windows.Forms.CheckBox();
			this._chkLink_2 = new System.Windows.Forms.CheckBox();
			this._chkLink_1 = new System.Windows.Forms.CheckBox();
			this.fraAttrib = new System.Windows.Forms.GroupBox();
			this.cboAtt = new System.Windows.Forms.ComboBox();
			this._optAttType_2 = new System.Windows.Forms.RadioButton();
			this._optAttType_1 = new System.Windows.Forms.RadioButton();
			this._optAttType_0 = new System.Windows.Forms.RadioButton();
			this.NumOfField = new System.Windows.Forms.TextBox();
			this.CurField = new System.Windows.Forms.ComboBox();
			this.Header = new System.Windows.Forms.TextBox();
			this.DataType = new System.Windows.Forms.ComboBox();
			this.DataContents = new System.Windows.Forms.TextBox();
			this.MathFrame = new System.Windows.Forms.GroupBox();
			this.ValType1 = new System.Windows.Forms.ComboBox();
			this.ASMD = new System.Windows.Forms.ComboBox();
			this.ValType2 = new System.Windows.Forms.ComboBox();
			this.Value1 = new System.Windows.Forms.TextBox();
			this.Value2 = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Frame3D1 = new System.Windows.Forms.GroupBox();
			this.WithHittableLay = new System.Windows.Forms.RadioButton();
			this.EditLayOnly = new System.Windows.Forms.RadioButton();
			this.WndList = new System.Windows.Forms.ComboBox();
			this.SetEditObj = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.MainMenu1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDummy = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.fraReportList = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.axCadEvMgr = new AxCadevmgrLib60.AxCadEvMgr60();
			this.Frame3D4.SuspendLayout();
			this.fraField.SuspendLayout();
			this.fraLink.SuspendLayout();
			this.fraAttrib.SuspendLayout();
			this.MathFrame.SuspendLayout();
			this.Frame3D1.SuspendLayout();
			this.MainMenu1.SuspendLayout();
			this.fraReportList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axCadEvMgr)).BeginInit();
			this.SuspendLayout();
			//
			//Frame3D4
			//
			this.Frame3D4.BackColor = System.Drawing.SystemColors.Control;
			this.Frame3D4.Controls.Add(this.StartBtn);
			this.Frame3D4.Controls.Add(this.OutSYLK);
			this.Frame3D4.Controls.Add(this.OutExcel);
			this.Frame3D4.ForeColor = System.Drawing.Color.Black;
			this.Frame3D4.Location = new System.Drawing.Point(5, 27);
			this.Frame3D4.Name = "Frame3D4";
			this.Frame3D4.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame3D4.Size = new System.Drawing.Size(248, 49);
			this.Frame3D4.TabIndex = 0;
			this.Frame3D4.TabStop = false;
			//
			//StartBtn
			//
			this.StartBtn.BackColor = System.Drawing.SystemColors.Control;
			this.StartBtn.Cursor = System.Windows.Forms.Cursors.Default;
			this.StartBtn.ForeColor = System.Drawing.SystemColors.ControlText;
			this.StartBtn.Location = new System.Drawing.Point(136, 18);
			this.StartBtn.Name = "StartBtn";
			this.StartBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.StartBtn.Size = new System.Drawing.Size(65, 20);
			this.StartBtn.TabIndex = 2;
			this.StartBtn.Text = "実行";
			this.StartBtn.UseVisualStyleBackColor = false;
			this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
			//
			//OutSYLK
			//
			this.OutSYLK.BackColor = System.Drawing.SystemColors.Control;
			this.OutSYLK.Cursor = System.Windows.Forms.Cursors.Default;
			this.OutSYLK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.OutSYLK.Location = new System.Drawing.Point(8, 27);
			this.OutSYLK.Name = "OutSYLK";
			this.OutSYLK.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.OutSYLK.Size = new System.Drawing.Size(73, 20);
			this.OutSYLK.TabIndex = 1;
			this.OutSYLK.TabStop = true;
			this.OutSYLK.Text = "SYLK";
			this.OutSYLK.UseVisualStyleBackColor = false;
			//
			//OutExcel
			//
			this.OutExcel.BackColor = System.Drawing.SystemColors.Control;
			this.OutExcel.Checked = true;
			this.OutExcel.Cursor = System.Windows.Forms.Cursors.Default;
			this.OutExcel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.OutExcel.Location = new System.Drawing.Point(8, 10);
			this.OutExcel.Name = "OutExcel";
			this.OutExcel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.OutExcel.Size = new System.Drawing.Size(73, 20);
			this.OutExcel.TabIndex = 0;
			this.OutExcel.TabStop = true;
			this.OutExcel.Text = "Excel";
			this.OutExcel.UseVisualStyleBackColor = false;
			//
			//fraField
			//
			this.fraField.BackColor = System.Drawing.SystemColors.Control;
			this.fraField.Controls.Add(this.fraLink);
			this.fraField.Controls.Add(this.fraAttrib);
			this.fraField.Controls.Add(this.NumOfField);
			this.fraField.Controls.Add(this.CurField);
			this.fraField.Controls.Add(this.Header);
			this.fraField.Controls.Add(this.DataType);
			this.fraField.Controls.Add(this.DataContents);
			this.fraField.Controls.Add(this.MathFrame);
			this.fraField.Controls.Add(this.Label1);
			this.fraField.Controls.Add(this.Label7);
			this.fraField.Controls.Add(this.Label6);
			this.fraField.Controls.Add(this.Label5);
			this.fraField.ForeColor = System.Drawing.Color.Black;
			this.fraField.Location = new System.Drawing.Point(5, 193);
			this.fraField.Name = "fraField";
			this.fraField.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fraField.Size = new System.Drawing.Size(480, 163);
			this.fraField.TabIndex = 2;
			this.fraField.TabStop = false;
			this.fraField.Text = "フィールド設定";
			//
			//fraLink
			//
			this.fraLink.BackColor = System.Drawing.SystemColors.Control;
			this.fraLink.Controls.Add(this._chkLink_3);
			this.fraLink.Controls.Add(this._chkLink_2);
			this.fraLink.Controls.Add(this._chkLink_1);
			this.fraLink.ForeColor = System.Drawing.SystemColors.ControlText;
			this.fraLink.Location = new System.Drawing.Point(240, 16);
			this.fraLink.Name = "fraLink";
			this.fraLink.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fraLink.Size = new System.Drawing.Size(230, 67);
			this.fraLink.TabIndex = 10;
			this.fraLink.TabStop = false;
			this.fraLink.Text = "リンク情報";
			//
			//_chkLink_3
			//
			this._chkLink_3.BackColor = System.Drawing.SystemColors.Control;
			this._chkLink_3.Cursor = System.Windows.Forms.Cursors.Default;
			this._chkLink_3.ForeColor = System.Drawing.SystemColors.ControlText;
			this._chkLink_3.Location = new System.Drawing.Point(120, 16);
			this._chkLink_3.Name = "_chkLink_3";
			this._chkLink_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._chkLink_3.Size = new System.Drawing.Size(78, 17);
			this._chkLink_3.TabIndex = 1;
			this._chkLink_3.Text = "インスタンス";
			this._chkLink_3.UseVisualStyleBackColor = false;
			this._chkLink_3.CheckedChanged += new System.EventHandler(this._chkLink_3_CheckedChanged);
			//
			//_chkLink_2
			//
			this._chkLink_2.BackColor = System.Drawing.SystemColors.Control;
			this._chkLink_2.Cursor = System.Windows.Forms.Cursors.Default;
			this._chkLink_2.ForeColor = System.Drawing.SystemColors.ControlText;
			this._chkLink_2.Location = new System.Drawing.Point(16, 40);
			this._chkLink_2.Name = "_chkLink_2";
			this._chkLink_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._chkLink_2.Size = new System.Drawing.Size(85, 17);
			this._chkLink_2.TabIndex = 2;
			this._chkLink_2.Text = "オブジェクト";
			this._chkLink_2.UseVisualStyleBackColor = false;
			this._chkLink_2.CheckedChanged += new System.EventHandler(this._chkLink_2_CheckedChanged);
			//
			//_chkLink_1
			//
			this._chkLink_1.BackColor = System.Drawing.SystemColors.Control;
			this._chkLink_1.Cursor = System.Windows.Forms.Cursors.Default;
			this._chkLink_1.ForeColor = System.Drawing.SystemColors.ControlText;
			this._chkLink_1.Location = new System.Drawing.Point(16, 16);
			this._chkLink_1.Name = "_chkLink_1";
			this._chkLink_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._chkLink_1.Size = new System.Drawing.Size(57, 17);
			this._chkLink_1.TabIndex = 0;
			this._chkLink_1.Text = "レイヤ";
			this._chkLink_1.UseVisualStyleBackColor = false;
			this._chkLink_1.CheckedChanged += new System.EventHandler(this._chkLink_1_CheckedChanged);
			//
			//fraAttrib
			//
			this.fraAttrib.BackColor = System.Drawing.SystemColors.Control;
			this.fraAttrib.Controls.Add(this.cboAtt);
			this.fraAttrib.Controls.Add(this._optAttType_2);
			this.fraAttrib.Controls.Add(this._optAttType_1);
			this.fraAttrib.Controls.Add(this._optAttType_0);
			this.fraAttrib.ForeColor = System.Drawing.SystemColors.ControlText;
			this.fraAttrib.Location = new System.Drawing.Point(240, 88);
			this.fraAttrib.Name = "fraAttrib";
			this.fraAttrib.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fraAttrib.Size = new System.Drawing.Size(230, 67);
			this.fraAttrib.TabIndex = 11;
			this.fraAttrib.TabStop = false;
			this.fraAttrib.Text = "属性ニーモニック";
			//
			//cboAtt
			//
			this.cboAtt.BackColor = System.Drawing.SystemColors.Window;
			this.cboAtt.Cursor = System.Windows.Forms.Cursors.Default;
			this.cboAtt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAtt.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboAtt.Location = new System.Drawing.Point(8, 36);
			this.cboAtt.Name = "cboAtt";
			this.cboAtt.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboAtt.Size = new System.Drawing.Size(207, 20);
			this.cboAtt.Sorted = true;
			this.cboAtt.TabIndex = 3;
			this.cboAtt.SelectedIndexChanged += new System.EventHandler(this.cboAtt_SelectedIndexChanged);
			//
			//_optAttType_2
			//
			this._optAttType_2.BackColor = System.Drawing.SystemColors.Control;
			this._optAttType_2.Cursor = System.Windows.Forms.Cursors.Default;
			this._optAttType_2.ForeColor = System.Drawing.SystemColors.ControlText;
			this._optAttType_2.Location = new System.Drawing.Point(161, 16);
			this._optAttType_2.Name = "_optAttType_2";
			this._optAttType_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._optAttType_2.Size = new System.Drawing.Size(52, 17);
			this._optAttType_2.TabIndex = 2;
			this._optAttType_2.TabStop = true;
			this._optAttType_2.Text = "レイヤ";
			this._optAttType_2.UseVisualStyleBackColor = false;
			this._optAttType_2.CheckedChanged += new System.EventHandler(this._optAttType_2_CheckedChanged);
			//
			//_optAttType_1
			//
			this._optAttType_1.BackColor = System.Drawing.SystemColors.Control;
			this._optAttType_1.Cursor = System.Windows.Forms.Cursors.Default;
			this._optAttType_1.ForeColor = System.Drawing.SystemColors.ControlText;
			this._optAttType_1.Location = new System.Drawing.Point(82, 16);
			this._optAttType_1.Name = "_optAttType_1";
			this._optAttType_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._optAttType_1.Size = new System.Drawing.Size(76, 17);
			this._optAttType_1.TabIndex = 1;
			this._optAttType_1.TabStop = true;
			this._optAttType_1.Text = "オブジェクト";
			this._optAttType_1.UseVisualStyleBackColor = false;
			this._optAttType_1.CheckedChanged += new System.EventHandler(this._optAttType_1_CheckedChanged);
			//
			//_optAttType_0
			//
			this._optAttType_0.BackColor = System.Drawing.SystemColors.Control;
			this._optAttType_0.Cursor = System.Windows.Forms.Cursors.Default;
			this._optAttType_0.ForeColor = System.Drawing.SystemColors.ControlText;
			this._optAttType_0.Location = new System.Drawing.Point(8, 16);
			this._optAttType_0.Name = "_optAttType_0";
			this._optAttType_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._optAttType_0.Size = new System.Drawing.Size(73, 17);
			this._optAttType_0.TabIndex = 0;
			this._optAttType_0.TabStop = true;
			this._optAttType_0.Text = "リファレンス";
			this._optAttType_0.UseVisualStyleBackColor = false;
			this._optAttType_0.CheckedChanged += new System.EventHandler(this._optAttType_0_CheckedChanged);
			//
			//NumOfField
			//
			this.NumOfField.AcceptsReturn = true;
			this.NumOfField.BackColor = System.Drawing.SystemColors.Window;
			this.NumOfField.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.NumOfField.ForeColor = System.Drawing.SystemColors.WindowText;
			this.NumOfField.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.NumOfField.Location = new System.Drawing.Point(80, 17);
			this.NumOfField.MaxLength = 3;
			this.NumOfField.Name = "NumOfField";
			this.NumOfField.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.NumOfField.Size = new System.Drawing.Size(27, 19);
			this.NumOfField.TabIndex = 1;
			this.NumOfField.TextChanged += new System.EventHandler(this.NumOfField_TextChanged);
			this.NumOfField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumOfField_KeyPress);
			//
			//CurField
			//
			this.CurField.BackColor = System.Drawing.SystemColors.Window;
			this.CurField.Cursor = System.Windows.Forms.Cursors.Default;
			this.CurField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CurField.ForeColor = System.Drawing.SystemColors.WindowText;
			this.CurField.Location = new System.Drawing.Point(184, 17);
			this.CurField.Name = "CurField";
			this.CurField.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CurField.Size = new System.Drawing.Size(42, 20);
			this.CurField.TabIndex = 3;
			this.CurField.SelectedIndexChanged += new System.EventHandler(this.CurField_SelectedIndexChanged);
			//
			//Header
			//
			this.Header.AcceptsReturn = true;
			this.Header.BackColor = System.Drawing.SystemColors.Window;
			this.Header.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.Header.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Header.Location = new System.Drawing.Point(80, 42);
			this.Header.MaxLength = 255;
			this.Header.Name = "Header";
			this.Header.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Header.Size = new System.Drawing.Size(154, 19);
			this.Header.TabIndex = 5;
			this.Header.TextChanged += new System.EventHandler(this.Header_TextChanged);
			this.Header.Enter += new System.EventHandler(this.Header_Enter);
			//
			//DataType
			//
			this.DataType.BackColor = System.Drawing.SystemColors.Window;
			this.DataType.Cursor = System.Windows.Forms.Cursors.Default;
			this.DataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DataType.ForeColor = System.Drawing.SystemColors.WindowText;
			this.DataType.Location = new System.Drawing.Point(80, 65);
			this.DataType.Name = "DataType";
			this.DataType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.DataType.Size = new System.Drawing.Size(78, 20);
			this.DataType.TabIndex = 7;
			this.DataType.SelectedIndexChanged += new System.EventHandler(this.DataType_SelectedIndexChanged);
			this.DataType.Enter += new System.EventHandler(this.DataType_Enter);
			//
			//DataContents
			//
			this.DataContents.AcceptsReturn = true;
			this.DataContents.BackColor = System.Drawing.SystemColors.Window;
			this.DataContents.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.DataContents.ForeColor = System.Drawing.SystemColors.WindowText;
			this.DataContents.Location = new System.Drawing.Point(168, 66);
			this.DataContents.MaxLength = 255;
			this.DataContents.Name = "DataContents";
			this.DataContents.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.DataContents.Size = new System.Drawing.Size(66, 19);
			this.DataContents.TabIndex = 8;
			this.DataContents.TextChanged += new System.EventHandler(this.DataContents_TextChanged);
			//
			//MathFrame
			//
			this.MathFrame.BackColor = System.Drawing.SystemColors.Control;
			this.MathFrame.Controls.Add(this.ValType1);
			this.MathFrame.Controls.Add(this.ASMD);
			this.MathFrame.Controls.Add(this.ValType2);
			this.MathFrame.Controls.Add(this.Value1);
			this.MathFrame.Controls.Add(this.Value2);
			this.MathFrame.ForeColor = System.Drawing.Color.Black;
			this.MathFrame.Location = new System.Drawing.Point(8, 88);
			this.MathFrame.Name = "MathFrame";
			this.MathFrame.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.MathFrame.Size = new System.Drawing.Size(230, 67);
			this.MathFrame.TabIndex = 9;
			this.MathFrame.TabStop = false;
			this.MathFrame.Text = " 計算式";
			//
			//ValType1
			//
			this.ValType1.BackColor = System.Drawing.SystemColors.Window;
			this.ValType1.Cursor = System.Windows.Forms.Cursors.Default;
			this.ValType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ValType1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ValType1.Items.AddRange(new object[] {
			"",
			"定数値",
			"フィールド"
		});
			this.ValType1.Location = new System.Drawing.Point(18, 14);
			this.ValType1.Name = "ValType1";
			this.ValType1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ValType1.Size = new System.Drawing.Size(68, 20);
			this.ValType1.TabIndex = 0;
			this.ValType1.SelectedIndexChanged += new System.EventHandler(this.ValType1_SelectedIndexChanged);
			//
			//ASMD
			//
			this.ASMD.BackColor = System.Drawing.SystemColors.Window;
			this.ASMD.Cursor = System.Windows.Forms.Cursors.Default;
			this.ASMD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ASMD.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ASMD.Items.AddRange(new object[] {
			"＋",
			"－",
			"×",
			"÷"
		});
			this.ASMD.Location = new System.Drawing.Point(92, 26);
			this.ASMD.Name = "ASMD";
			this.ASMD.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ASMD.Size = new System.Drawing.Size(41, 20);
			this.ASMD.TabIndex = 2;
			this.ASMD.SelectedIndexChanged += new System.EventHandler(this.ASMD_SelectedIndexChanged);
			//
			//ValType2
			//
			this.ValType2.BackColor = System.Drawing.SystemColors.Window;
			this.ValType2.Cursor = System.Windows.Forms.Cursors.Default;
			this.ValType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ValType2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ValType2.Items.AddRange(new object[] {
			"",
			"定数値",
			"フィールド"
		});
			this.ValType2.Location = new System.Drawing.Point(136, 14);
			this.ValType2.Name = "ValType2";
			this.ValType2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ValType2.Size = new System.Drawing.Size(68, 20);
			this.ValType2.TabIndex = 3;
			this.ValType2.SelectedIndexChanged += new System.EventHandler(this.ValType2_SelectedIndexChanged);
			//
			//Value1
			//
			this.Value1.AcceptsReturn = true;
			this.Value1.BackColor = System.Drawing.SystemColors.Window;
			this.Value1.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.Value1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Value1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Value1.Location = new System.Drawing.Point(30, 39);
			this.Value1.MaxLength = 255;
			this.Value1.Name = "Value1";
			this.Value1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Value1.Size = new System.Drawing.Size(58, 19);
			this.Value1.TabIndex = 1;
			this.Value1.TextChanged += new System.EventHandler(this.Value1_TextChanged);
			//
			//Value2
			//
			this.Value2.AcceptsReturn = true;
			this.Value2.BackColor = System.Drawing.SystemColors.Window;
			this.Value2.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.Value2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Value2.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Value2.Location = new System.Drawing.Point(146, 39);
			this.Value2.MaxLength = 255;
			this.Value2.Name = "Value2";
			this.Value2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Value2.Size = new System.Drawing.Size(58, 19);
			this.Value2.TabIndex = 4;
			this.Value2.TextChanged += new System.EventHandler(this.Value2_TextChanged);
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.BackColor = System.Drawing.SystemColors.Control;
			this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Location = new System.Drawing.Point(8, 68);
			this.Label1.Name = "Label1";
			this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label1.Size = new System.Drawing.Size(29, 12);
			this.Label1.TabIndex = 6;
			this.Label1.Text = "種類";
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.BackColor = System.Drawing.SystemColors.Control;
			this.Label7.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label7.Location = new System.Drawing.Point(8, 43);
			this.Label7.Name = "Label7";
			this.Label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label7.Size = new System.Drawing.Size(38, 12);
			this.Label7.TabIndex = 4;
			this.Label7.Text = "見出し";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.BackColor = System.Drawing.SystemColors.Control;
			this.Label6.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label6.Location = new System.Drawing.Point(118, 20);
			this.Label6.Name = "Label6";
			this.Label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label6.Size = new System.Drawing.Size(63, 12);
			this.Label6.TabIndex = 2;
			this.Label6.Text = "フィールドNo";
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.BackColor = System.Drawing.SystemColors.Control;
			this.Label5.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label5.Location = new System.Drawing.Point(8, 20);
			this.Label5.Name = "Label5";
			this.Label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label5.Size = new System.Drawing.Size(61, 12);
			this.Label5.TabIndex = 0;
			this.Label5.Text = "フィールド数";
			//
			//Frame3D1
			//
			this.Frame3D1.BackColor = System.Drawing.SystemColors.Control;
			this.Frame3D1.Controls.Add(this.WithHittableLay);
			this.Frame3D1.Controls.Add(this.EditLayOnly);
			this.Frame3D1.Controls.Add(this.WndList);
			this.Frame3D1.Controls.Add(this.SetEditObj);
			this.Frame3D1.Controls.Add(this.Label4);
			this.Frame3D1.Controls.Add(this.Label3);
			this.Frame3D1.Controls.Add(this.Label2);
			this.Frame3D1.ForeColor = System.Drawing.Color.Black;
			this.Frame3D1.Location = new System.Drawing.Point(5, 79);
			this.Frame3D1.Name = "Frame3D1";
			this.Frame3D1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Frame3D1.Size = new System.Drawing.Size(248, 108);
			this.Frame3D1.TabIndex = 1;
			this.Frame3D1.TabStop = false;
			this.Frame3D1.Text = "検索対象";
			//
			//WithHittableLay
			//
			this.WithHittableLay.BackColor = System.Drawing.SystemColors.Control;
			this.WithHittableLay.Cursor = System.Windows.Forms.Cursors.Default;
			this.WithHittableLay.ForeColor = System.Drawing.SystemColors.ControlText;
			this.WithHittableLay.Location = new System.Drawing.Point(93, 54);
			this.WithHittableLay.Name = "WithHittableLay";
			this.WithHittableLay.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.WithHittableLay.Size = new System.Drawing.Size(146, 24);
			this.WithHittableLay.TabIndex = 4;
			this.WithHittableLay.TabStop = true;
			this.WithHittableLay.Text = "参照可能なレイヤも含む";
			this.WithHittableLay.UseVisualStyleBackColor = false;
			this.WithHittableLay.CheckedChanged += new System.EventHandler(this.WithHittableLay_CheckedChanged);
			//
			//EditLayOnly
			//
			this.EditLayOnly.BackColor = System.Drawing.SystemColors.Control;
			this.EditLayOnly.Checked = true;
			this.EditLayOnly.Cursor = System.Windows.Forms.Cursors.Default;
			this.EditLayOnly.ForeColor = System.Drawing.SystemColors.ControlText;
			this.EditLayOnly.Location = new System.Drawing.Point(93, 38);
			this.EditLayOnly.Name = "EditLayOnly";
			this.EditLayOnly.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.EditLayOnly.Size = new System.Drawing.Size(146, 17);
			this.EditLayOnly.TabIndex = 3;
			this.EditLayOnly.TabStop = true;
			this.EditLayOnly.Text = "編集可能なレイヤのみ";
			this.EditLayOnly.UseVisualStyleBackColor = false;
			this.EditLayOnly.CheckedChanged += new System.EventHandler(this.EditLayOnly_CheckedChanged);
			//
			//WndList
			//
			this.WndList.BackColor = System.Drawing.SystemColors.Window;
			this.WndList.Cursor = System.Windows.Forms.Cursors.Default;
			this.WndList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.WndList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.WndList.Location = new System.Drawing.Point(93, 15);
			this.WndList.Name = "WndList";
			this.WndList.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.WndList.Size = new System.Drawing.Size(146, 20);
			this.WndList.TabIndex = 1;
			//
			//SetEditObj
			//
			this.SetEditObj.AcceptsReturn = true;
			this.SetEditObj.BackColor = System.Drawing.SystemColors.Window;
			this.SetEditObj.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.SetEditObj.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0x80));
			this.SetEditObj.ForeColor = System.Drawing.SystemColors.WindowText;
			this.SetEditObj.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.SetEditObj.Location = new System.Drawing.Point(93, 82);
			this.SetEditObj.MaxLength = 0;
			this.SetEditObj.Name = "SetEditObj";
			this.SetEditObj.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SetEditObj.Size = new System.Drawing.Size(146, 20);
			this.SetEditObj.TabIndex = 6;
			this.SetEditObj.Text = "**";
			this.SetEditObj.TextChanged += new System.EventHandler(this.SetEditObj_TextChanged);
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.BackColor = System.Drawing.SystemColors.Control;
			this.Label4.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label4.Location = new System.Drawing.Point(8, 86);
			this.Label4.Name = "Label4";
			this.Label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label4.Size = new System.Drawing.Size(68, 12);
			this.Label4.TabIndex = 5;
			this.Label4.Text = "オブジェクト名";
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.BackColor = System.Drawing.SystemColors.Control;
			this.Label3.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label3.Location = new System.Drawing.Point(8, 43);
			this.Label3.Name = "Label3";
			this.Label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label3.Size = new System.Drawing.Size(57, 12);
			this.Label3.TabIndex = 2;
			this.Label3.Text = "レイヤ制限";
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.BackColor = System.Drawing.SystemColors.Control;
			this.Label2.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label2.Location = new System.Drawing.Point(8, 19);
			this.Label2.Name = "Label2";
			this.Label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label2.Size = new System.Drawing.Size(84, 12);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "ウィンドウ定義名";
			//
			//MainMenu1
			//
			this.MainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile
		});
			this.MainMenu1.Location = new System.Drawing.Point(0, 0);
			this.MainMenu1.Name = "MainMenu1";
			this.MainMenu1.Size = new System.Drawing.Size(494, 26);
			this.MainMenu1.TabIndex = 5;
			//
			//mnuFile
			//
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuOpen,
			this.mnuSave,
			this.mnuNSave,
			this.mnuDummy,
			this.mnuExit
		});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(85, 22);
			this.mnuFile.Text = "ファイル(&F)";
			this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
			//
			//mnuOpen
			//
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.Size = new System.Drawing.Size(202, 22);
			this.mnuOpen.Text = "開く(&O)...";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			//
			//mnuSave
			//
			this.mnuSave.Name = "mnuSave";
			this.mnuSave.Size = new System.Drawing.Size(202, 22);
			this.mnuSave.Text = "保存(&S)";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			//
			//mnuNSave
			//
			this.mnuNSave.Name = "mnuNSave";
			this.mnuNSave.Size = new System.Drawing.Size(202, 22);
			this.mnuNSave.Text = "名前を付けて保存(&A)...";
			this.mnuNSave.Click += new System.EventHandler(this.mnuNSave_Click);
			//
			//mnuDummy
			//
			this.mnuDummy.Name = "mnuDummy";
			this.mnuDummy.Size = new System.Drawing.Size(199, 6);
			//
			//mnuExit
			//
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Size = new System.Drawing.Size(202, 22);
			this.mnuExit.Text = "終了(&X)";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			//
			//fraReportList
			//
			this.fraReportList.BackColor = System.Drawing.SystemColors.Control;
			this.fraReportList.Controls.Add(this.dataGridView1);
			this.fraReportList.ForeColor = System.Drawing.SystemColors.ControlText;
			this.fraReportList.Location = new System.Drawing.Point(5, 362);
			this.fraReportList.Name = "fraReportList";
			this.fraReportList.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fraReportList.Size = new System.Drawing.Size(248, 144);
			this.fraReportList.TabIndex = 3;
			this.fraReportList.TabStop = false;
			this.fraReportList.Text = "レポート項目";
			//
			//dataGridView1
			//
			this.dataGridView1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridView1.Location = new System.Drawing.Point(10, 18);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersWidth = 30;
			this.dataGridView1.RowTemplate.Height = 16;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.Size = new System.Drawing.Size(228, 120);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
			this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
			//
			//openFileDialog1
			//
			this.openFileDialog1.FileName = "openFileDialog1";
			//
			//axCadEvMgr
			//
			this.axCadEvMgr.Enabled = true;
			this.axCadEvMgr.Location = new System.Drawing.Point(259, 362);
			this.axCadEvMgr.Name = "axCadEvMgr";
			this.axCadEvMgr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCadEvMgr.OcxState")));
			this.axCadEvMgr.Size = new System.Drawing.Size(27, 27);
			this.axCadEvMgr.TabIndex = 4;
			this.axCadEvMgr.TabStop = false;
			//
			//FormMain
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 514);
			this.Controls.Add(this.axCadEvMgr);
			this.Controls.Add(this.fraReportList);
			this.Controls.Add(this.Frame3D4);
			this.Controls.Add(this.fraField);
			this.Controls.Add(this.Frame3D1);
			this.Controls.Add(this.MainMenu1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.Text = "FormMain";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.Frame3D4.ResumeLayout(false);
			this.fraField.ResumeLayout(false);
			this.fraField.PerformLayout();
			this.fraLink.ResumeLayout(false);
			this.fraAttrib.ResumeLayout(false);
			this.MathFrame.ResumeLayout(false);
			this.MathFrame.PerformLayout();
			this.Frame3D1.ResumeLayout(false);
			this.Frame3D1.PerformLayout();
			this.MainMenu1.ResumeLayout(false);
			this.MainMenu1.PerformLayout();
			this.fraReportList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axCadEvMgr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
