// Stand-in for the maker's shell library (com.mivenia.shell), which can't be had: asks the
// system's own file type association.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace com.mivenia.shell {
    public static class miveniaShell {
        /// <summary>Whether the desktop has a program for the file's type.</summary>
        public static bool IsApplicationLinked(string path) {
            string extension = Path.GetExtension(path);
            if (String.IsNullOrEmpty(extension)) return false;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension)) {
                    return !String.IsNullOrEmpty(key?.GetValue(null) as string);
                }
            }
            string mimeType = XdgMime("query filetype \"" + path + "\"");
            return !String.IsNullOrEmpty(mimeType) && !String.IsNullOrEmpty(XdgMime("query default " + mimeType));
        }

        private static string XdgMime(string arguments) {
            try {
                var info = new ProcessStartInfo("xdg-mime", arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                using (Process process = Process.Start(info)) {
                    string output = process.StandardOutput.ReadToEnd().Trim();
                    process.WaitForExit();
                    return process.ExitCode == 0 ? output : null;
                }
            } catch (Exception) {
                return null;
            }
        }
    }
}
