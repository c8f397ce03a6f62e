/*
 * End-to-end tests run the built patcher under mono with /run and check its exit codes, the
 * patched bytes, the backups and the log. Direct tests cover UnsignFile and the path cipher. Each
 * test works in a new random temp folder, and negative codes are compared as the low byte the
 * process reports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace MessengerFlashReviver.Tests
{
    public class PatcherTests
    {
        /// <summary>
        /// The patcher replaces each occurrence of the first pattern with the second, and the file
        /// keeps its length.
        /// </summary>
        static readonly byte[] flashid = { 0x6E, 0xDB, 0x7C, 0xD2, 0x6D, 0xAE, 0xCF, 0x11, 0x96, 0xB8, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00 };
        static readonly byte[] newid = { 0x92, 0x3F, 0x40, 0xEA, 0x99, 0x0D, 0x0A, 0x46, 0xB0, 0x27, 0xDC, 0x65, 0x6C, 0xED, 0x17, 0x51 };

        /// <summary>
        /// Runs a built program under Mono as a user would, and returns its exit code (modulo 256).
        /// </summary>
        internal static int Run(string exe, params string[] args)
        {
            // Every argument is quoted, so paths with spaces stay whole. Run("a.exe", "/run")
            // passes "\"a.exe\" \"/run\"".
            string quoted = string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\""));
            using (Process process = Process.Start(new ProcessStartInfo("mono", quoted) { UseShellExecute = false }))
            {
                process.WaitForExit();
                // The exit code arrives as a byte, so -3 is compared as -3 & 0xFF, which is 253.
                return process.ExitCode;
            }
        }

        static int RunPatcher(params string[] args)
        {
            return Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MessengerFlashReviver.exe"), args);
        }

        static string NewFolder()
        {
            // A random folder keeps each test clear of earlier files and backups.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void RunRevivesTheFileThenRefusesItAsRevived()
        {
            string file = Path.Combine(NewFolder(), "revive.exe");
            byte[] original = new byte[100];
            // Two copies check that all occurrences are replaced, not only the first.
            flashid.CopyTo(original, 10);
            flashid.CopyTo(original, 60);
            File.WriteAllBytes(file, original);

            // /nomsgrstart keeps the test from starting Messenger afterwards.
            Assert.Equal(0, RunPatcher("/run", "/nomsgrstart", "/exe", file));
            byte[] revived = File.ReadAllBytes(file);
            Assert.Equal(original.Length, revived.Length);
            Assert.Equal(newid, revived.Skip(10).Take(16));
            Assert.Equal(newid, revived.Skip(60).Take(16));
            Assert.Equal(original, File.ReadAllBytes(file + ".mfrbackup"));
            // The patcher also writes msgrwink.dll beside the patched file.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "msgrwink.dll")));

            // A second run over the revived file is refused with -3.
            Assert.Equal(-3 & 0xFF, RunPatcher("/run", "/nomsgrstart", "/exe", file));
        }

        [Fact]
        public void RunRefusesAMissingFileAndOneWithoutFlash()
        {
            string folder = NewFolder();
            string plain = Path.Combine(folder, "plain.exe");
            File.WriteAllBytes(plain, new byte[100]);

            // The all-zero file has no pattern, which gives -4. A missing file gives -2.
            Assert.Equal(-4 & 0xFF, RunPatcher("/run", "/exe", plain));
            string missing = Path.Combine(folder, "missing.exe");
            Assert.Equal(-2 & 0xFF, RunPatcher("/run", "/exe", missing));
            // The log file is named after the day of the month. The refused path must still be
            // logged.
            string log = Path.Combine(Path.GetTempPath(), "MessengerFlashReviver", "MessengerFlashReviver_" + DateTime.Now.Day + ".log");
            Assert.Contains("Starting with " + missing, File.ReadAllText(log));
        }

        [Fact]
        public void BackupIsNumberedWhenOneStandsAndSkippedWithNobackup()
        {
            string folder = NewFolder();
            string numbered = Path.Combine(folder, "numbered.exe");
            string unsaved = Path.Combine(folder, "unsaved.exe");
            // Four zero bytes followed by the pattern is enough for a successful patch.
            File.WriteAllBytes(numbered, new byte[4].Concat(flashid).ToArray());
            File.WriteAllBytes(unsaved, new byte[4].Concat(flashid).ToArray());
            // An existing backup is kept, and the new one gets the next number, ".mfrbackup1".
            File.WriteAllText(numbered + ".mfrbackup", "earlier");

            Assert.Equal(0, RunPatcher("/run", "/nomsgrstart", "/exe", numbered));
            Assert.Equal("earlier", File.ReadAllText(numbered + ".mfrbackup"));
            Assert.True(File.Exists(numbered + ".mfrbackup1"));

            // With /nobackup, no backup file is written at all.
            Assert.Equal(0, RunPatcher("/run", "/nomsgrstart", "/nobackup", "/exe", unsaved));
            Assert.False(File.Exists(unsaved + ".mfrbackup"));
        }

        [Fact]
        public void UnsignFileClearsAndCutsTheCertificateTable()
        {
            // a PE32 image: e_lfanew at 0x80, optional header at 0x98, data directories at 0xF8
            byte[] image = new byte[0x210];
            image[0] = (byte)'M'; image[1] = (byte)'Z';
            // e_lfanew = 0x80, so the optional header is at 0x80 + 24 = 0x98 and the count at 0x98
            // + 92 = 0xF4.
            BitConverter.GetBytes(0x80).CopyTo(image, 0x3C);
            BitConverter.GetBytes(0x00004550).CopyTo(image, 0x80);
            BitConverter.GetBytes((ushort)0x10B).CopyTo(image, 0x98);
            BitConverter.GetBytes(16).CopyTo(image, 0x98 + 92);
            // Directory 4 sits at 0xF8 + 32 = 0x118. It points at the last 0x10 bytes, from 0x200
            // to 0x210.
            BitConverter.GetBytes(0x200).CopyTo(image, 0xF8 + 32);
            BitConverter.GetBytes(0x10).CopyTo(image, 0xF8 + 36);
            string file = Path.Combine(NewFolder(), "signed.exe");
            File.WriteAllBytes(file, image);

            ExecUtils.UnsignFile(file);

            byte[] unsigned = File.ReadAllBytes(file);
            // 0x210 - 0x10 = 0x200 bytes remain.
            Assert.Equal(0x200, unsigned.Length);
            // The directory entry is cleared in the output as well.
            Assert.Equal(new byte[8], unsigned.Skip(0xF8 + 32).Take(8));
        }

        [Fact]
        public void CaesarCipherRoundTrips()
        {
            // The spaces and the é check that every character survives the round trip. A shift of
            // -1701 pairs with the launcher's +1701.
            string path = @"C:\Program Files (x86)\Windows Live\Messenger\msnmsgr.exe é";
            string coded = global::MString.MString.CaesarCipher(path, -1701);
            Assert.NotEqual(path, coded);
            Assert.Equal(path, global::MString.MString.CaesarCipher(coded, 1701));
        }
    }
}
