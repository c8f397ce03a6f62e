using Microsoft.Win32;
using System.Diagnostics;

namespace MessengerFlashReviver
{
    class RegistryUtils
    {
        /// <summary>
        /// Writes out a new Flash CLSID under classes root
        /// </summary>
        public static void AddNewFlashKey()
        {
            Trace.TraceInformation("Adding new registry key for Flash");
            RegistryKey flash = Registry.ClassesRoot.CreateSubKey(@"CLSID\{EA403F92-0D99-460A-B027-DC656CED1751}\InprocServer32");
            flash.SetValue("", "msgrwink");
            flash.Close();
        }
    }
}
