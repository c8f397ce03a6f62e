/*
 * Helpers for rewriting an executable in place: ending running processes that share its name,
 * cutting the certificate table out of a PE image, and restarting Windows. The methods share no
 * state and log each step through Trace. UnsignFile works on one in-memory copy of the file: it
 * checks the headers at each step, leaves the file untouched on any mismatch, and writes the file
 * back only once, at the end.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace MessengerFlashReviver
{
    static class ExecUtils
    {
        /// <summary>
        /// Kill every running process named as the file, so it can be replaced
        /// </summary>
        public static void SearchandKill(string filename)
        {
            // GetProcessesByName wants a bare name, so "C:\x\msnmsgr.exe" is matched as "msnmsgr",
            // from any folder.
            string name = Path.GetFileNameWithoutExtension(filename);
            Trace.TraceInformation("Searching for running {0}", name);
            foreach (Process process in Process.GetProcessesByName(name))
            {
                // A failure on one process is logged and the loop goes on to the rest.
                try
                {
                    Trace.TraceInformation("Killing process {0}", process.Id);
                    process.Kill();
                    // Waiting means that no process killed here is still running when the method
                    // returns.
                    process.WaitForExit();
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Remove the Authenticode signature, which no longer matches the patched file
        /// </summary>
        public static void UnsignFile(string filename)
        {
            Trace.TraceInformation("Removing signature from {0}", filename);
            byte[] bytes = File.ReadAllBytes(filename);
            // 0x40 bytes is the DOS header, which is needed to read the offset at 0x3C.
            if (bytes.Length < 0x40 || bytes[0] != 'M' || bytes[1] != 'Z')
            {
                Trace.TraceInformation("Not a PE image");
                return;
            }
            int pe = BitConverter.ToInt32(bytes, 0x3C);
            // The signature, the 20-byte file header and the 2-byte magic must fit, so with pe =
            // 0x80 the file needs at least 0x9A bytes.
            if (pe < 0 || pe + 24 + 2 > bytes.Length || BitConverter.ToUInt32(bytes, pe) != 0x00004550)
            {
                Trace.TraceInformation("Not a PE image");
                return;
            }
            // optional header follows the 4-byte signature and the 20-byte file header
            int optional = pe + 24;
            ushort magic = BitConverter.ToUInt16(bytes, optional);
            // PE32+ (0x20B) puts the data directories at 112 and their count at 108; PE32 puts
            // them at 96 and 92. For optional = 0x98 that gives 0xF8 and 0xF4.
            int directories = optional + (magic == 0x20B ? 112 : 96);
            int count = optional + (magic == 0x20B ? 108 : 92);
            // At least five directories must be declared and present, so that index 4 exists.
            if ((magic != 0x10B && magic != 0x20B) || directories + 5 * 8 > bytes.Length || BitConverter.ToInt32(bytes, count) < 5)
            {
                Trace.TraceInformation("No certificate table");
                return;
            }
            // data directory 4 is the certificate table; its address is a file offset
            int entry = directories + 4 * 8;
            int address = BitConverter.ToInt32(bytes, entry);
            int size = BitConverter.ToInt32(bytes, entry + 4);
            // The long cast keeps address + size from overflowing int before the bounds check.
            if (address <= 0 || size <= 0 || (long)address + size > bytes.Length)
            {
                Trace.TraceInformation("No certificate table");
                return;
            }
            // The entry is cleared in the array before copying, so the zeroed entry is carried
            // into the shorter result whenever it lies before the table.
            Array.Clear(bytes, entry, 8);
            byte[] unsigned = new byte[bytes.Length - size];
            // The bytes before and after the table are joined, so a 0x210-byte file with a
            // 0x10-byte table at 0x200 becomes 0x200 bytes.
            Array.Copy(bytes, unsigned, address);
            Array.Copy(bytes, address + size, unsigned, address, bytes.Length - address - size);
            File.WriteAllBytes(filename, unsigned);
            Trace.TraceInformation("Removed {0} bytes of certificate table", size);
        }

        /// <summary>
        /// Restart Windows at once
        /// </summary>
        public static void RestartWindows()
        {
            Trace.TraceInformation("Restarting Windows");
            // The shutdown is requested with no delay, and the call does not wait for it.
            Process.Start("shutdown.exe", "/r /t 0");
        }
    }
}
