/*
 * The patcher's entry point sets up logging and the language from the UI culture, then copies
 * command-line switches into MsgrFlashCore's static flags. With /run it patches at once with no
 * window. Otherwise it opens frmMain, whose constructor reads those flags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace MessengerFlashReviver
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
            MsgrFlashCore.SetupListener();
            // The table is started before any window exists, because frmMain's texts come from it.
            LangTable.Start(CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName);
            // Matching is exact and case-sensitive, as in the launcher.
            MsgrFlashCore.arguments = new List<string>(args);
            // Only the first "/exe" counts, and the path is the argument after it. With
            // {"/run","/exe","C:\a b\x.exe"} the index is 1 and the path is args[2]. A trailing or
            // absent /exe falls back to the detected executable.
            int exe = MsgrFlashCore.arguments.IndexOf("/exe");
            string filename = (exe != -1 && exe + 1 < args.Length) ? args[exe + 1] : MsgrFlashCore.GetMessengerExecutable();
            if (MsgrFlashCore.arguments.Contains("/nobackup"))
                MsgrFlashCore.backupbeforepatching = false;
            if (MsgrFlashCore.arguments.Contains("/nomsgrstart"))
                MsgrFlashCore.startmessengeronsuccess = false;
            if (MsgrFlashCore.arguments.Contains("/norestartwin"))
                MsgrFlashCore.autorestartwindows = false;
            // The flags above are set before Start reads them.
            if (MsgrFlashCore.arguments.Contains("/run"))
            {
                MsgrFlashCore.autostart = true;
                MsgrFlashCore.Start(filename);
                // A reboot happens only when the patch asks for one and /norestartwin was not
                // given.
                if (MsgrFlashCore.needrestart && MsgrFlashCore.autorestartwindows)
                    ExecUtils.RestartWindows();
                return;
            }
            Application.Run(new frmMain(filename));
        }
    }
}
