using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
	/// <summary>
	/// What the tests of the program share: a copy of the sample instrument behind the T1Dll stand-in,
	/// a working folder and instruments root of their own, message boxes answered (and recorded), and
	/// one teardown that puts back every shared static, even when a setup fails part-way.
	/// </summary>
	public abstract class ProgramTest : IDisposable
	{
		protected readonly string _root = Path.Combine(Path.GetTempPath(), "tiger-test-" + Guid.NewGuid().ToString("N"));
		protected readonly string _device;
		protected readonly List<string> _messages = new List<string>();
		private readonly string _savedDirectory = Environment.CurrentDirectory;
		private readonly string _savedRoot = Configuration.Folders._InstrumentsRoot;
		protected FormMain _form;

		protected ProgramTest()
		{
			try
			{
				ClearStatics();
				string sample = AppDomain.CurrentDomain.BaseDirectory;
				while (!Directory.Exists(Path.Combine(sample, "stubs")))
				{
					sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
				}
				_device = Path.Combine(_root, "instrument");
				Directory.CreateDirectory(_device);
				foreach (string file in Directory.GetFiles(Path.Combine(sample, "stubs", "T1Dll", "SampleInstrument")))
				{
					File.Copy(file, Path.Combine(_device, Path.GetFileName(file)));
				}
				Environment.SetEnvironmentVariable(T1Dll.FolderSetting, _device);
				Directory.CreateDirectory(Configuration.Folders._InstrumentsRoot = Path.Combine(_root, "work", "Instruments"));
				Environment.CurrentDirectory = Path.Combine(_root, "work");
				Global.SoftwareLicence = new SoftwareLicence();
				CubMessageBox.Answer = (text, caption, buttons) => { _messages.Add(text); return (buttons == MessageBoxButtons.YesNo) ? DialogResult.No : DialogResult.OK; };
				Setup();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// A class's own setup, after the shared one (the teardown runs if it fails).
		/// </summary>
		protected virtual void Setup()
		{
		}

		public virtual void Dispose()
		{
			try
			{
				_form?.Dispose();
			}
			finally
			{
				ClearStatics();
				Environment.SetEnvironmentVariable(T1Dll.FolderSetting, null);
				Environment.CurrentDirectory = _savedDirectory;
				Configuration.Folders._InstrumentsRoot = _savedRoot;
				if (Directory.Exists(_root))
				{
					Directory.Delete(_root, true);
				}
			}
		}

		/// <summary>
		/// Drops what a closed window or an earlier test left in the statics the tests share.
		/// </summary>
		private static void ClearStatics()
		{
			T1Dll.InitWithCallback(null, false, null, null, null, null);
			Global.MyInstrument = new Instrument();
			Global.Main = null;
			Global.MainWindow = null;
			Global.FormMain = null;
			Global.SoftwareLicence = null;
			CubMessageBox.Answer = null;
			frmEnterPassword.Answer = null;
		}

		protected static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = ((c is T t) && ((match == null) || match(t))) ? t : Find(c, match);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		protected TreeView Tree
		{
			get { return Find<TreeView>(_form); }
		}

		/// <summary>
		/// Runs the message loop until done holds (at most a minute); returns whether it does.
		/// </summary>
		protected static bool RunUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!done() && (DateTime.Now < end))
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Application.DoEvents();
			return done();
		}

		/// <summary>
		/// Starts the main window as the program does, on its Connect node.
		/// </summary>
		protected void Start()
		{
			_form = new FormMain();
			_form.Show();
			Tree.SelectedNode = Tree.Nodes["Connect"];
			Application.DoEvents();
		}

		/// <summary>
		/// Presses Read in the connect view and runs the message loop until the summary shows.
		/// </summary>
		protected bool Read()
		{
			Tree.SelectedNode = Tree.Nodes["Connect"];
			Application.DoEvents();
			Find<Button>(Find<CtlConnect>(_form), b => b.Text == Language.Read).PerformClick();
			return RunUntil(() => Tree.SelectedNode?.Name == "Summary,T100123");
		}

		/// <summary>
		/// Selects the node that the user clicks: the read instrument's node, or the node reached
		/// from it through these node names.
		/// </summary>
		protected void Select(params string[] path)
		{
			TreeNode node = Tree.Nodes["Connect"].Nodes["Instrument,T100123"];
			foreach (string name in path)
			{
				node = node.Nodes[name];
			}
			Tree.SelectedNode = node;
			Application.DoEvents();
		}

		/// <summary>
		/// Answers the next file dialog with this file, as a user goes to their own folder, types
		/// the file's path and presses Save. Mono shows a file dialog as a form of its own, nested in
		/// CommonDialog; it opens in the folder it last showed (an earlier test's, deleted since) or
		/// else in a Desktop folder that this machine lacks, and there refuses any name.
		/// </summary>
		protected static void ChooseFile(string file)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().DeclaringType == typeof(CommonDialog));
				if (dialog != null)
				{
					timer.Dispose();
					Control personal = Find<Control>(dialog, c => c.Text == "Personal");
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(personal, new object[] { EventArgs.Empty });
					dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
					dialog.AcceptButton.PerformClick();
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Opens the instrument through the stand-in and waits for it.
		/// </summary>
		protected static Instrument Open()
		{
			Instrument instrument = new Instrument();
			ManualResetEvent done = new ManualResetEvent(false);
			int result = -1;
			instrument.OpenCompleted += (sender, args) => { result = args.ResultCode; done.Set(); };
			instrument.OpenBegin(null, true, false);
			Assert.True(done.WaitOne(10000));
			Assert.Equal(0, result);
			return instrument;
		}
	}
}
