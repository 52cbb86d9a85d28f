using System;
using System.IO;

namespace RALRENOR.NavalWar.NWData
{
    /// <summary>
    /// Writes the server library's warnings and errors to NWData.log in LogDir (nowhere while
    /// LogDir is unset).
    /// </summary>
    public class Logger
    {
        static readonly object _FileLock = new object();

        /// <summary>Folder of the log file; either separator may be used.</summary>
        public static string LogDir { get; set; }

        public void LogWarning(string message)
        {
            Log("Warn", message);
        }

        public void LogError(string message)
        {
            Log("Error", message);
        }

        void Log(string level, string message)
        {
            string dir = LogDir;
            if (string.IsNullOrEmpty(dir))
            {
                return;
            }

            dir = dir.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-5} {2}{3}", DateTime.Now, level, message, Environment.NewLine);
            lock (_FileLock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "NWData.log"), line);
            }
        }
    }
}
