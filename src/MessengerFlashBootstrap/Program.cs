/*
 * Entry point that shows a command line help box and exits when /? or /help is among the
 * arguments, otherwise runs the startup form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace MessengerFlashBootstrap
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (args.Length != 0)
			{
				// The arguments are copied to a list so Contains can test for either help switch;
				// no other switch is read here.
				List<string> argsLst = new List<string>(args);
				if (argsLst.Contains("/?") || argsLst.Contains("/help"))
				{
					MessageBox.Show("Messenger Flash Reviver " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "" + "\r\n"
						+ "Command Line Arguments" + "\r\n\r\n\r\n"
						+"/run\t\tAutomatically starts" +"\r\n"
						+"/exe [PathToExe]\tSets the path to the executable" +"\r\n"
						+"/nobackup\tTurns off making a backup of the file" +"\r\n"
						+"/nomsgrstart\tStops Messenger from being restarted" +"\r\n"
						+"/norestartwin\tStops Windows from being autorestarted" +"\r\n"
						+"/? or /help\tThis screen" +"\r\n"
						+"\r\nErrors return levels -2 through -10." +"\r\n"+"Successes return 0 or 2.", "Messenger Flash Reviver", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Exits with code 0 right after the box is closed, so the startup form never
					// opens.
					Environment.Exit(0);
				}
			}
			// Blocks in the message loop until the startup form closes.
			Application.Run(new frmStartup());
		}
	}
}
