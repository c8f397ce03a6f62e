/*
 * The patcher's main window shows the path it was given, lets the user browse for another one, and
 * starts patching. Its Advanced menu mirrors MsgrFlashCore's static flags in both directions: the
 * constructor copies the flags into the check marks, and each click flips both at once. The
 * language items restart LangTable with a code from the languages table and then rewrite every
 * text through SetTexts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MessengerFlashReviver.Properties;

namespace MessengerFlashReviver
{
    public partial class frmMain : Form
    {
        // Each table's name in its own language, and the code LangTable knows it by.
        private static readonly string[,] languages = new string[,] {
            { "English", "eng" }, { "Español", "spa" }, { "Français", "fra" }, { "Português", "por" },
            { "Magyar", "hun" }, { "Ελληνικά", "ell" }, { "Русский", "rus" }, { "Nederlands", "nld" } };

        public frmMain(string filename)
        {
            InitializeComponent();
            this.Text = MsgrFlashCore.appName;
            this.Icon = Resources.MessengerFlashReviver;
            // filename is either the /exe argument or the detected Messenger executable.
            txtLocation.Text = filename;
            mnuRestart.Checked = MsgrFlashCore.startmessengeronsuccess;
            mnuBackupFile.Checked = MsgrFlashCore.backupbeforepatching;
            for (int i = 0; i < languages.GetLength(0); i++)
            {
                // The code is copied into a local on each pass. A lambda that captured i would
                // read it at click time, when i is 8, and fall outside the table.
                string code = languages[i, 1];
                // Items are added in table order, so the menu lists the languages as the table
                // does.
                mnuLanguage.MenuItems.Add(languages[i, 0], (sender, e) => { LangTable.Start(code); SetTexts(); });
            }
            // The first texts come from whichever table Program.Main or a caller started.
            SetTexts();
        }

        /// <summary>
        /// Set every text of the window and menu from the current language table
        /// </summary>
        private void SetTexts()
        {
            // Every key used here must exist in each table, which EveryTableHoldsTheEnglishKeys
            // checks.
            lblInstr.Text = LangTable.GS("LBL_INSTR");
            lblLocation.Text = LangTable.GS("LBL_LOCATION");
            btnBrowse.Text = LangTable.GS("BTN_BROWSE");
            btnStart.Text = LangTable.GS("BTN_START");
            btnAdvanced.Text = LangTable.GS("BTN_ADVANCED");
            btnHelp.Text = LangTable.GS("BTN_HELP");
            mnuRestart.Text = LangTable.GS("MNU_RESTART");
            mnuBackupFile.Text = LangTable.GS("MNU_BACKUPFILE");
            mnuShowLog.Text = LangTable.GS("MNU_SHOWLOG");
            mnuLanguage.Text = LangTable.GS("MNU_LANGUAGE");
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Only .exe files are shown. Cancelling leaves the current path as it was.
                dialog.Filter = "*.exe|*.exe";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtLocation.Text = dialog.FileName;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Start is given the text box contents exactly as typed.
            MsgrFlashCore.Start(txtLocation.Text);
            // Unlike /run, a window session always asks before restarting and ignores
            // autorestartwindows.
            if (MsgrFlashCore.needrestart)
            {
                var res = MessageBox.Show(LangTable.GS("QUESTION_RESTARTWINDOWS"), MsgrFlashCore.appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                    ExecUtils.RestartWindows();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // These switches and exit codes are the ones Program.Main and the tests use.
            MessageBox.Show(MsgrFlashCore.appName + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n"
                + "Command Line Arguments" + "\r\n\r\n\r\n"
                + "/run\t\tAutomatically starts\r\n/exe [PathToExe]\tSets the path to the executable\r\n"
                + "/nobackup\tTurns off making a backup of the file\r\n/nomsgrstart\tStops Messenger from being restarted\r\n"
                + "/norestartwin\tStops Windows from being autorestarted\r\n/? or /help\tThis screen\r\n"
                + "\r\nErrors return levels -2 through -10.\r\nSuccesses return 0 or 2.", MsgrFlashCore.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void mnuRestart_Click(object sender, EventArgs e)
        {
            // The chained assignment flips the check mark and stores the same value, so the next
            // Start honours it.
            MsgrFlashCore.startmessengeronsuccess = mnuRestart.Checked = !mnuRestart.Checked;
        }

        private void mnuBackupFile_Click(object sender, EventArgs e)
        {
            // Same pattern as above: the menu state and the flag cannot drift apart.
            MsgrFlashCore.backupbeforepatching = mnuBackupFile.Checked = !mnuBackupFile.Checked;
        }

        private void mnuShowLog_Click(object sender, EventArgs e)
        {
            // Logging writes under the same folder
            Process.Start("explorer.exe", Path.Combine(Path.GetTempPath(), "MessengerFlashReviver"));
        }
    }
}
