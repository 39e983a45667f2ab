using System;
using System.Diagnostics;

namespace Utilities {
    public class SystemUtil {
        /// <summary>
        /// Opens a file or URL with the system's handler: xdg-open on Unix, where Mono's shell
        /// execute can't open a URL, and the shell elsewhere.
        /// </summary>
        public static void FileExecute(string path, bool waitForExit, bool hidden) {
            ProcessStartInfo info;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                info = new ProcessStartInfo("xdg-open", "\"" + path + "\"") { UseShellExecute = false };
            else
                info = new ProcessStartInfo(path) { UseShellExecute = true };
            if (hidden) {
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.CreateNoWindow = true;
            }
            Process p = Process.Start(info);
            if (waitForExit)
                p.WaitForExit();
        }
    }
}
