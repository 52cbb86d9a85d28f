using System.IO;
using System;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// Writes the comms library's log lines to NWComms.log in LogDir (nowhere while LogDir is
    /// unset). Subclasses override Log to send the lines elsewhere as well.
    /// </summary>
    public class Logger
    {
        static readonly object _FileLock = new object();

        /// <summary>Folder of the log file; either separator may be used.</summary>
        public static string LogDir { get; set; }

        public void LogInfo(string message)
        {
            Log(LogLevel.Info, message);
        }

        public void LogWarning(string message)
        {
            Log(LogLevel.Warn, message);
        }

        public void LogError(string message)
        {
            Log(LogLevel.Error, message);
        }

        protected virtual void Log(LogLevel logLevel, string message)
        {
            string dir = LogDir;
            if (string.IsNullOrEmpty(dir))
                return;

            dir = dir.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-5} {2}{3}", DateTime.Now, logLevel, message, Environment.NewLine);
            lock (_FileLock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "NWComms.log"), line);
            }
        }
    }
}
