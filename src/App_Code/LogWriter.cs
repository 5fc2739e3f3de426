/*
 * Appends timestamped, space-separated lines to a log file per type, in a folder read from app
 * settings on each call.
 */
using System;
using System.Configuration;
using System.IO;

namespace FT
{
    public class LogWriter
    {
        // Appends one line to <logType>.log in the folder that LogFilePath names.
        public static void WriteLog(string pageName, string methodName, string message, string logType)
        {
            string logFilePath = Convert.ToString(ConfigurationManager.AppSettings["LogFilePath"]);
            // The file is created if absent, but a missing folder makes AppendAllText throw.
            File.AppendAllText(Path.Combine(logFilePath, logType + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pageName + " " + methodName + " " + message + Environment.NewLine);
        }
    }
}
