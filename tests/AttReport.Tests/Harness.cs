using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AttReport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AttReport.Tests
{
	/// <summary>
	/// A stand-in CAD session (stubs/microgds) on a drawing of the test's own, registered in a
	/// folder of its own (TMPDIR), so that it is the only session the program sees.
	/// </summary>
	internal sealed class Session : IDisposable
	{
		private static readonly string TempRoot = Path.GetTempPath();
		public static readonly string Tools = "/usr/share/Informatix/MicroGDS/11.0/Tools";
		public readonly string Dir = Path.Combine(TempRoot, "AttReportTest" + Guid.NewGuid().ToString("N"));
		public readonly Process Process;

		public Session(params string[] drawing)
		{
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("TMPDIR", Dir);
			File.WriteAllLines(Drawing, drawing);
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "stubs/microgds"))) root = Path.GetDirectoryName(root);
			Process = Process.Start(new ProcessStartInfo(Path.Combine(root, "stubs/microgds"), "\"" + Drawing + "\"") { UseShellExecute = false });
			for (int i = 0; i < 100 && !File.Exists(Path.Combine(Dir, "MicroGDS/" + Process.Id)); i++) Thread.Sleep(50);
		}

		public string Drawing { get { return Path.Combine(Dir, "test.drw"); } }

		public string File932(string name, params string[] lines)
		{
			string path = Path.Combine(Dir, name);
			File.WriteAllLines(path, lines, Encoding.GetEncoding(932));
			return path;
		}

		public void End()
		{
			if (!Process.HasExited)
			{
				Process.Kill();
				Process.WaitForExit();
			}
		}

		public void Dispose()
		{
			End();
			Directory.Delete(Dir, true);
		}
	}

	/// <summary>
	/// Runs the program as Program.Main does on a UI thread of its own. Once the form shows,
	/// the script drives it and the form is closed; meanwhile a timer answers each message box
	/// (after the next Action given, the next DialogResult given, else OK) and each file dialog
	/// (the next path given), and keeps the messages' texts.
	/// </summary>
	internal sealed class Ui
	{
		public readonly List<string> Messages = new List<string>();
		public FormMain Form;
		private readonly Queue<object> answers;

		private Ui(object[] answers)
		{
			this.answers = new Queue<object>(answers);
		}

		public static Ui Run(string[] args, Action<Ui> script, params object[] answers)
		{
			Ui ui = new Ui(answers);
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
				answer.Tick += (s, e) => ui.Answer();
				answer.Start();
				System.Windows.Forms.Timer start = new System.Windows.Forms.Timer { Interval = 100 };
				start.Tick += (s, e) =>
				{
					ui.Form = ui.Form ?? FindForm<FormMain>();
					if (script == null || ui.Form == null || !ui.Form.Visible) return;
					start.Stop();
					try { script(ui); }
					catch (Exception ex) { error = ex; }
					if (!ui.Form.IsDisposed) ui.Form.Close();
				};
				start.Start();
				try
				{
					typeof(FormMain).Assembly.GetType("AttReport.Program")
						.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
				}
				catch (Exception ex) { error = error ?? ex; }
				// Application.ExitThread (the CAD's close, File > Exit) ends the program without
				// FormClosed: the process would end and free the tool's mutex, so this thread does.
				Mutex mutex = (Mutex)typeof(FormMain).GetField("toolMutex", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				try { if (mutex != null) mutex.ReleaseMutex(); }
				catch (ApplicationException) { }
				answer.Dispose();
				start.Dispose();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "The program did not end.");
			if (error != null) throw new Exception("The script failed", error);
			return ui;
		}

		private static T FindForm<T>() where T : Form
		{
			// Forms of earlier runs that ended in their Load may stay listed: only this thread's count.
			foreach (Form f in Application.OpenForms)
				if (f is T && !f.InvokeRequired) return (T)f;
			return null;
		}

		private void Answer()
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired)
				{
					Messages.Add((string)Field(f, "msgbox_text"));
					if (answers.Count > 0 && answers.Peek() is Action) ((Action)answers.Dequeue())();
					f.DialogResult = answers.Count > 0 && answers.Peek() is DialogResult ? (DialogResult)answers.Dequeue() : DialogResult.OK;
					return;
				}
			}
			if (Form == null) return;
			foreach (string name in new[] { "saveFileDialog1", "openFileDialog1" })
			{
				FileDialog dialog = (FileDialog)Field(Form, name);
				Form dialogForm = (Form)Field(dialog, "form", typeof(FileDialog));
				if (dialogForm != null && dialogForm.Visible && answers.Count > 0 && answers.Peek() is string)
				{
					((ComboBox)Field(dialog, "fileNameComboBox", typeof(FileDialog))).Text = (string)answers.Dequeue();
					Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
					return;
				}
			}
		}

		public static object Field(object target, string name, Type type = null)
		{
			return (type ?? target.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args)
		{
			Type type = target.GetType();
			MethodInfo method = null;
			for (; method == null; type = type.BaseType)
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			return method.Invoke(target, args);
		}

		/// <summary>Double-clicks a cell of the grid.</summary>
		public void DoubleClick(int field, dataType row)
		{
			Do("dataGridView1_CellDoubleClick", Form, new DataGridViewCellEventArgs(field, (int)row));
		}

		/// <summary>A private handler of the form, called as its event would call it.</summary>
		public object Do(string handler, params object[] args)
		{
			return Call(Form, handler, args.Length > 0 ? args : new object[] { Form, EventArgs.Empty });
		}

		public T Get<T>(string name)
		{
			return (T)Field(Form, name);
		}

		/// <summary>The grid's cell of a field (column) and row; an empty cell shows "No".</summary>
		public object Cell(int field, dataType row)
		{
			return Get<DataGridView>("dataGridView1")[field, (int)row].Value ?? "No";
		}

		/// <summary>Chooses field no (1-based) and gives it a type as the user does.</summary>
		public void SetField(int no, string header, int type)
		{
			Form.CurField.SelectedIndex = no - 1;
			Form.DataType.Focus();
			Form.Header.Text = header;
			Form.DataType.SelectedValue = type;
		}
	}
}
