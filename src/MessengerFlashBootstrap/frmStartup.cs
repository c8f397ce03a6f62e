using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MessengerFlashBootstrap
{
	public partial class frmStartup : Form
	{
		public frmStartup()
		{
			InitializeComponent();
		}

		private void frmStartup_Shown(object sender, EventArgs e)
		{
			Trace.Listeners.Add(Logging.StartListener("MessengerFlashBootstrap"));
			Trace.AutoFlush = true;
			// The patcher leaves the file to start in data.tmp here, but only when the folder exists.
			string tempfolder = null;
			try
			{
				tempfolder = Path.Combine(Path.Combine(Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName, "TEMP"), "MsgrFlashReviver");
				if (!Directory.Exists(tempfolder))
				{
					Trace.TraceInformation("Creating {0}", tempfolder);
					Directory.CreateDirectory(tempfolder);
				}
			}
			catch (Exception ex)
			{
				Trace.TraceError(ex.ToString());
			}
			int exitcode = RunPatcher();
			if (exitcode == 2)
			{
				StartMessenger(tempfolder);
			}
			Environment.ExitCode = exitcode;
			Close();
		}

		/// <summary>
		/// Runs the patcher elevated with the launcher's own arguments and returns its exit code.
		/// </summary>
		private static int RunPatcher()
		{
			string arguments = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(a => a.Contains(" ") ? "\"" + a + "\"" : a));
			ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Application.StartupPath, "MessengerFlashReviver.exe"), arguments)
			{
				UseShellExecute = true,
				Verb = "runas"
			};
			try
			{
				Trace.TraceInformation("Starting {0} {1}", info.FileName, info.Arguments);
				using (Process patcher = Process.Start(info))
				{
					patcher.WaitForExit();
					Trace.TraceInformation("Patcher exited with {0}", patcher.ExitCode);
					return patcher.ExitCode;
				}
			}
			catch (Exception ex)
			{
				// Elevation refused or the patcher missing.
				Trace.TraceError(ex.ToString());
				return -10;
			}
		}

		/// <summary>
		/// Starts Messenger, as the user, from the path the patcher saved.
		/// </summary>
		private static void StartMessenger(string tempfolder)
		{
			try
			{
				string filename = MString.MString.CaesarCipher(File.ReadAllText(Path.Combine(tempfolder, "data.tmp")), 1701);
				Trace.TraceInformation("Starting {0}", filename);
				Process.Start(filename);
			}
			catch (Exception ex)
			{
				Trace.TraceError(ex.ToString());
			}
		}
	}
}
