/*
 * Patches a Messenger executable by replacing every occurrence of one 16-byte pattern with
 * another. It then registers a class key, places a bundled msgrwink.dll beside the executable and
 * swaps the patched copy in over the original. Start drives the sequence in this order: read,
 * search, stop running instances, optional backup, write the patched copy to the temp folder,
 * registry, wink extraction, replacement, cleanup, and optionally record the path for restart.
 * Static flags shared across the class steer this. Under autostart most failures end the process
 * with a distinct negative exit code instead of showing a dialog, and needrestart is set when a
 * file could only be queued for replacement at reboot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using MessengerFlashReviver.Properties;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Principal;

namespace MessengerFlashReviver
{
    class MsgrFlashCore
    {
        public static List<string> arguments;

        public static readonly string appName = "Messenger Flash Reviver";

        /// <summary>
        /// Set to true when a file could only be scheduled to replace its target at the next
        /// reboot.
        /// </summary>
        public static bool needrestart = false;
        public static bool startmessengeronsuccess = true;
        public static bool backupbeforepatching = true;
        public static bool autorestartwindows = true;
        /// <summary>
        /// When true, failures in Start are logged and end the process with an exit code instead of
        /// showing dialogs.
        /// </summary>
        public static bool autostart = false;

        /// <summary>
        /// Pattern searched for in the executable. It must be the same length as newbytes, because
        /// PatchFlash overwrites it in place, byte for byte.
        /// </summary>
        private static byte[] flashbytes = new byte[16] { 0x6E, 0xDB, 0x7C, 0xD2, 0x6D, 0xAE, 0xCF, 0x11, 0x96, 0xB8, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00 };

        /// <summary>
        /// Replacement pattern. CheckIfFilePatched also uses it to recognise a file that was
        /// already patched.
        /// </summary>
        private static byte[] newbytes = new byte[16] { 0x92, 0x3F, 0x40, 0xEA, 0x99, 0x0D, 0x0A, 0x46, 0xB0, 0x27, 0xDC, 0x65, 0x6C, 0xED, 0x17, 0x51 };

        /// <summary>
        /// Only MOVEFILE_REPLACE_EXISTING and MOVEFILE_DELAY_UNTIL_REBOOT are combined in this
        /// class.
        /// </summary>
        [Flags]
        private enum MoveFileFlags
        {
            MOVEFILE_REPLACE_EXISTING = 0x00000001,
            MOVEFILE_COPY_ALLOWED = 0x00000002,
            MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004,
            MOVEFILE_WRITE_THROUGH = 0x00000008,
            MOVEFILE_CREATE_HARDLINK = 0x00000010,
            MOVEFILE_FAIL_IF_NOT_TRACKABLE = 0x00000020
        }

        /// <summary>
        /// With the delay flag, the rename is only registered to run at the next boot. A false
        /// return means even that registration failed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);

        [DllImport("version.dll", SetLastError = true)]
        private static extern uint GetFileVersionInfoSizeEx(uint dwFlags, string lptstrFilename, uint lpdwHandleUnused);

        [DllImport("version.dll", SetLastError = true)]
        private static extern bool GetFileVersionInfoEx(uint dwFlags, string lptstrFilename, uint dwHandleIgnored, uint dwLen, byte[] lpData);

        [DllImport("version.dll", SetLastError = true)]
        private static extern bool VerQueryValue(byte[] pBlock, string pSubBlock, out string pValue, out uint len);

        /// <summary>
        /// Start flash patching
        /// </summary>
        public static void Start(string filename)
        {
            Trace.TraceInformation("Starting with {0}", filename);
            byte[] filebytes;

            // A missing or unreadable file ends the run. Under autostart the process exits with
            // -2; otherwise an error dialog is shown and Start returns.
            try
            {
                Trace.TraceInformation("Checking if file exists");
                if(!File.Exists(filename))
                {
                    if(autostart)
                    {
                        Trace.TraceError("File doesn't exist.");
                        Environment.Exit(-2);
                        return;
                    }
                    ErrorMessage(LangTable.GS("ERR_FILE_NOT_EXIST"));
                    return;
                }

                Trace.TraceInformation("Trying to read bytes");
                filebytes = File.ReadAllBytes(filename);
            }
            catch(Exception ex)
            {
                if(autostart)
                {
                    Trace.TraceError(ex.ToString());
                    Environment.Exit(-2);
                    return;
                }
                ErrorMessage(LangTable.GS("ERR_FILE_NO_READ"), ex.ToString());
                return;
            }

            // Starts empty, so an exception during the search is treated like finding no match and
            // falls into the already-patched or no-pattern branch.
            List<int> positions = new List<int>();
            try
            {
                positions = FindFlashPositions(filebytes, flashbytes);
            }
            catch(Exception er)
            {
                Trace.TraceError(er.ToString());
            }

            // The original pattern is absent here. If the replacement pattern is present, the file
            // is reported as already patched (exit -3); otherwise there is nothing to patch (exit
            // -4).
            if(positions.Count == 0)
            {
                if(CheckIfFilePatched(filename))
                {
                    if (autostart)
                    {
                        Trace.TraceInformation("File already patched, exiting with -3...");
                        Environment.Exit(-3);
                        return;
                    }
                    InfoMessage(LangTable.GS("INFO_FILEALREADYPATCHED"));
                    return;
                }
                if(autostart)
                {
                    Trace.TraceInformation("No flash detected, exiting with -4...");
                    Environment.Exit(-4);
                    return;
                }
                InfoMessage(LangTable.GS("INFO_NOFLASHDETECTED"));
                return;
            }

            // search and kill any running msnmsgr.exe to avoid patching issues
            ExecUtils.SearchandKill(filename);

            Trace.TraceInformation("Backup before patching? {0}", backupbeforepatching);
            // A failed backup aborts with -5 under autostart. Interactively, the user may choose
            // to continue without a backup.
            if (backupbeforepatching == true)
            {
                try
                {
                    BackupFile(filename);
                }
                catch(Exception bex)
                {
                    Trace.TraceError("Couldn't backup file");
                    Trace.TraceError(bex.ToString());
                    if(autostart)
                    {
                        Trace.TraceInformation("Couldn't backup file, exiting with -5...");
                        Environment.Exit(-5);
                        return;
                    }
                    var resbackup = MessageBox.Show(LangTable.GS("QUESTION_COULDNTBACKUP"), MsgrFlashCore.appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resbackup == DialogResult.No)
                        return;
                }
            }

            // PatchFlash writes only the temp copy, so failing here (exit -6) leaves the
            // executable's contents unchanged.
            try {
                PatchFlash(filename, positions);
            }
            catch(Exception exs)
            {
                if(autostart)
                {
                    Trace.TraceInformation("Couldn't patch flash, exiting with -6...");
                    Environment.Exit(-6);
                    return;
                }
                ErrorMessage(LangTable.GS("ERR_UNABLE_TO_PATCH"), exs.ToString());
                return;
            }
            // Registry failure exits with -7 under autostart.
            try { 
                RegistryUtils.AddNewFlashKey();
            }
            catch(Exception rex)
            {
                if(autostart)
                {
                    Trace.TraceInformation("Couldn't add flash regkey, exiting with -7...");
                    Environment.Exit(-7);
                    return;
                }
                ErrorMessage(LangTable.GS("ERR_UNABLE_TO_REGISTRY"), rex.ToString());
                return;
            }
            // Wink extraction failure exits with -8 under autostart.
            try { 
                ExtractWinkBinary(filename);
            }
            catch(Exception eex)
            {
                if (autostart)
                {
                    Trace.TraceInformation("Couldn't extract wink binary, exiting with -8...");
                    Environment.Exit(-8);
                    return;
                }
                ErrorMessage(LangTable.GS("ERR_UNABLE_TO_CPYFLASH"), eex.ToString());
                return;
            }
            // If the direct copy throws, the temp copy is queued to replace the executable at next
            // boot. The run then returns with needrestart set and skips the temp file deletion,
            // since the queued rename still needs that file. If queuing also fails, both modes
            // exit with -9.
            try { 
                UpdateWithPatchedFile(filename);
            }
            catch(Exception ex)
            {
                Trace.TraceError(ex.ToString());
                if(!MoveFileEx(GetNewNameWithPath(filename), filename, MoveFileFlags.MOVEFILE_REPLACE_EXISTING | MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT))
                {
                    if (autostart)
                    {
                        Trace.TraceInformation("Couldn't add file to change on restart, exiting with -9...");
                        Environment.Exit(-9);
                        return;
                    }
                    MessageBox.Show(LangTable.GS("ERR_UNABLE_TO_MOVEFILEEX"), appName, MessageBoxButtons.OK,  MessageBoxIcon.Error);
                    Environment.Exit(-9);
                    return;
                }
                else
                {
                    Trace.TraceInformation("Needs restart");
                    needrestart = true;
                    return;
                }
            }

            // Failing to delete the temp copy is only logged and does not stop the run.
            try
            {
                Trace.TraceInformation("Delete temporary patch file");
                DeleteTempPatchFile(filename);
            }
            catch(Exception pex)
            {
                Trace.TraceError(pex.ToString());
            }
            Trace.TraceInformation("Start Messenger on restart? {0}", startmessengeronsuccess);
            // Exit code 2 follows any SetExecutable call that did not throw, even one that skipped
            // writing because its folder was missing. An exception there, or
            // startmessengeronsuccess being false, gives exit code 0.
            if (startmessengeronsuccess == true)
            {
                try { 
                    SetExecutable(filename);
                    Environment.Exit(2);
                    return;
                }
                catch(Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    Environment.Exit(0);
                    return;
                }
            }
            Environment.Exit(0);
            return;
        }

        /// <summary>
        /// Check if file is already patched
        /// </summary>
        private static bool CheckIfFilePatched(string filename)
        {
            Trace.TraceInformation("Checking if file is patched: {0}", filename);
            // Rereads the file from disk and reports it as patched when the replacement pattern
            // occurs at least once. A read error is not caught here and propagates to Start.
            if(FindFlashPositions(File.ReadAllBytes(filename), newbytes).Count > 0)
            {
                Trace.TraceInformation("Already patched");
                // file already patched
                return true;
            }
            return false;
        }

        /// <summary>
        /// Start debugging
        /// </summary>
        public static void SetupListener()
        {
            // output technical logging to file
            Trace.Listeners.Add(Logging.StartListener("MessengerFlashReviver"));
            Trace.AutoFlush = true; // just incase app crashes
        }

        /// <summary>
        /// Extract wink binary to folder
        /// </summary>
        private static void ExtractWinkBinary(string filename)
        {
            // Writes the embedded msgrwink resource to a fixed temp name, stamps it with a
            // hard-coded last-write time, then copies it beside the target executable, overwriting
            // any existing msgrwink.dll.
            Trace.TraceInformation("Extract wink binary from {0}", filename);
            FileInfo info = new FileInfo(filename);
            string tempname = Path.Combine(Path.GetTempPath(), "msgrwink.dll.mfrnew");
            File.WriteAllBytes(tempname, Properties.Resources.msgrwink);
            Trace.TraceInformation("Wrote out bytes to {0}", tempname);

            FileInfo tempinfo = new FileInfo(tempname);
            tempinfo.LastWriteTimeUtc = new DateTime(2016, 9, 23, 18, 21, 50);

            string winkname = Path.Combine(info.DirectoryName, "msgrwink.dll");
            // When the copy throws, the replacement is queued for reboot. If queuing fails, the
            // process exits with -9 in both modes. If it succeeds, only needrestart is set, so
            // Start carries on.
            try
            {
                Trace.TraceInformation("Copying msgrwink to folder");
                File.Copy(tempname, winkname, true);
            }
            catch(Exception ex)
            {
                Trace.TraceError(ex.ToString());
                if (!MoveFileEx(tempname, winkname, MoveFileFlags.MOVEFILE_REPLACE_EXISTING | MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT))
                {
                    if(autostart)
                    {
                        Trace.TraceInformation("Couldn't add wink file to change on restart, exiting with -9...");
                        Environment.Exit(-9);
                        return;
                    }
                    MessageBox.Show(LangTable.GS("ERR_UNABLE_TO_MOVEFILEEX"), MsgrFlashCore.appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(-9);
                }
                else
                {
                    Trace.TraceInformation("Needs restart");
                    needrestart = true;
                }
            }
        }

        /// <summary>
        /// Backup the existing file before patching
        /// </summary>
        private static void BackupFile(string filename)
        {
            Trace.TraceInformation("Backing up file {0}", filename);
            // CREATE BACKUP OF EXISTING FILE
            FileInfo info = new FileInfo(filename);
            // rename with no .dll extension so it doesn't show in dll directory
            string newname = Path.Combine(info.DirectoryName, info.Name + ".mfrbackup");
            Trace.TraceInformation("newname: {0}", newname);
            // Existing backups are never overwritten. If msnmsgr.exe.mfrbackup exists, the loop
            // tries msnmsgr.exe.mfrbackup1, msnmsgr.exe.mfrbackup2 and so on, and uses the first
            // free name.
            if (File.Exists(newname))
            {
                int i = 1;
                for (; File.Exists(newname + i.ToString()); i++) ;
                newname = newname + i.ToString();
                Trace.TraceInformation("newname: {0}", newname);
            }

            File.Copy(filename, newname, true);
        }

        /// <summary>
        /// Find positions with the flashbytes
        /// </summary>
        private static List<int> FindFlashPositions(byte[] msgrbytes, byte[] searchflashbytes)
        {
            Trace.TraceInformation("Finding flash locations in file");
            // Each search resumes one byte past the previous hit, so offsets come out in ascending
            // order and overlapping matches are also collected. The loop ends when ByteSearch
            // returns -1.
            int res = 0;
            List<int> positions = new List<int>();
            while (res != -1)
            {
                res = ByteSearch(msgrbytes, searchflashbytes, res + 1);
                if (res != -1)
                    positions.Add(res);
            }
            return positions;
        }

        /// <summary>
        /// Check if we're okay to overwrite the existing patched file
        /// </summary>
        private static bool CheckIfOkayExisting(string patchfile)
        {
            // Returns false only when the temp patch file already exists and the user answers No;
            // otherwise it returns true.
            Trace.TraceInformation("Checking if existing: {0}", patchfile);
            // already exists, ask
            if (File.Exists(GetNewNameWithPath(patchfile)))
            {
                Trace.TraceInformation("Exists.");
                var res = MessageBox.Show("An existing incomplete patch file already exists in this folder.\r\n\r\nAre you sure you want to overwrite it?", appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                    return false;
            }
            Trace.TraceInformation("Okay to override");
            return true;
        }

        /// <summary>
        /// Actually patch the file
        /// </summary>
        private static bool PatchFlash(string patchfile, List<int> positions)
        {
            // Rereads the file instead of reusing Start's buffer, overwrites the pattern at each
            // offset, and writes the result to the temp path from GetNewNameWithPath. It always
            // returns true; errors surface as exceptions.
            Trace.TraceInformation("Patching flash in binary, patchfile {0}, positions {1}", patchfile, positions.Count);
            byte[] bytes = File.ReadAllBytes(patchfile);
            foreach (int pos in positions)
            {
                // ByteSearch only returns offsets that leave a full pattern length in the buffer.
                // Both patterns are 16 bytes, so pos + k stays in range as long as the file has
                // not changed since it was searched.
                for (int k = 0; k < newbytes.Length; k++)
                {
                    bytes[pos + k] = newbytes[k];
                }
            }

            Trace.TraceInformation("Write out to disk");
            File.WriteAllBytes(GetNewNameWithPath(patchfile), bytes);
            // UnsignFile is applied to the temp copy before that copy replaces the original.
            ExecUtils.UnsignFile(GetNewNameWithPath(patchfile));
            return true;
        }

        /// <summary>
        /// Overwrite the current EXE binary with the new one
        /// </summary>
        private static void UpdateWithPatchedFile(string filename)
        {
            // The overwrite flag lets the patched temp copy replace the original. This throws if
            // the target cannot be written, which Start handles by queuing the replacement for
            // reboot.
            File.Copy(GetNewNameWithPath(filename), filename, true);
        }

        /// <summary>
        /// Delete temporary patch file
        /// </summary>
        private static void DeleteTempPatchFile(string filename)
        {
            File.Delete(GetNewNameWithPath(filename));
        }

        /// <summary>
        /// byte search function
        /// </summary>
        private static int ByteSearch(byte[] src, byte[] pattern, int startbyte = 0)
        {
            // This is one past the last start offset where the whole pattern fits. For example, a
            // 20-byte source and a 16-byte pattern give 5, so i runs from startbyte up to 4.
            int maxFirstCharSlot = src.Length - pattern.Length + 1;
            for (int i = startbyte; i < maxFirstCharSlot; i++)
            {
                // A cheap first-byte check skips most offsets before the full comparison.
                if (src[i] != pattern[0])
                    continue;

                int j = pattern.Length - 1;
                // Compares the remaining bytes from the end backwards. The loop stops at the first
                // mismatch; j reaching 0 means bytes 1 to n-1 matched, and byte 0 was already
                // checked above.
                for (; j >= 1 && src[i + j] == pattern[j]; j--) ;
                if (j == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns a new temporary filename
        /// </summary>
        private static string GetNewNameWithPath(string file)
        {
            // Only the file name is kept, so the temp name for any msnmsgr.exe is
            // msnmsgr.exe.mfrnew in the user's temp folder.
            FileInfo newinfo = new FileInfo(file);
            return Path.Combine(Path.GetTempPath(), newinfo.Name + ".mfrnew");
        }

        /// <summary>
        /// Returns default Messenger location
        /// </summary>
        public static string GetMessengerExecutable()
        {
            // Tries the Windows Live folder first, then the older MSN folder, both under the
            // 32-bit Program Files. The literal "None" signals that neither was found, so callers
            // must compare against that text rather than null.
            Trace.TraceInformation("Looking for Messenger executable...");
            string path = ProgramFilesx86() + @"\Windows Live\Messenger\msnmsgr.exe";
            if (File.Exists(path))
                return path;
            path = ProgramFilesx86() + @"\MSN Messenger\msnmsgr.exe";
            if (File.Exists(path))
                return path;
            return "None";
        }

        /// <summary>
        /// Returns correct Program Files or Program Files (x86) directory, dependent on arch
        /// </summary>
        private static string ProgramFilesx86()
        {
            // A 64-bit process (8-byte pointers), or a 32-bit process under WOW64 where
            // PROCESSOR_ARCHITEW6432 is set, means 64-bit Windows. Then the x86 folder is taken
            // from the registry value if it names an existing directory, otherwise from the
            // environment variable. On 32-bit Windows, ProgramFiles is already the right folder.
            if (8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                using (var regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion", false))
                {
                    if (regkey != null && regkey.GetValue("ProgramFilesDir (x86)") != null && Directory.Exists(regkey.GetValue("ProgramFilesDir (x86)").ToString()))
                        return regkey.GetValue("ProgramFilesDir (x86)").ToString();
                }
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }
            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Save out the executable file to use on restart
        /// </summary>
        private static void SetExecutable(string filename)
        {
            Trace.TraceInformation("Save out executable for restart...");
            // Builds the TEMP\MsgrFlashReviver folder under the parent of the system folder; for
            // example, C:\Windows\System32 gives C:\Windows\TEMP\MsgrFlashReviver. The folder is
            // not created here, so nothing is saved if it is absent.
            string tempfile = Path.Combine(Path.Combine(Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName, "TEMP"), "MsgrFlashReviver");
            if(!Directory.Exists(tempfile))
            {
                Trace.TraceWarning("Folder doesn't exist");
                return;
            }
            // The path is passed through CaesarCipher with the argument -1701, and the result
            // replaces any earlier content of data.tmp.
            string cfilename = MString.MString.CaesarCipher(filename, -1701);
            File.WriteAllText(Path.Combine(tempfile, "data.tmp"), cfilename);
            Trace.TraceInformation("...complete");
        }

        /// <summary>
        /// Log an error or exception and show a message
        /// </summary>
        private static void ErrorMessage(string error, string exception = "")
        {
            // The dialog blocks, so the log entry is written only after the user dismisses it. An
            // empty exception string skips the second trace line.
            MessageBox.Show(error, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Trace.TraceError(error);
            if (exception != String.Empty)
                Trace.TraceError(exception);
        }

        /// <summary>
        /// Log and information or exception and show a message
        /// </summary>
        private static void InfoMessage(string info, string exception = "")
        {
            // Logs the message at information level but any exception text at error level, after
            // the dialog is closed.
            MessageBox.Show(info, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Trace.TraceInformation(info);
            if (exception != String.Empty)
                Trace.TraceError(exception);
        }
    }
}
