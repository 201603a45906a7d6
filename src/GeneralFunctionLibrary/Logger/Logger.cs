using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace L2.GeneralFunctionLibrary.Logger
{
    /// <summary>
    /// Writes log lines (time, level, source, text and any exception) to System.Diagnostics.Trace.
    /// Debug lines are written only while the application's config file sets the appSettings key
    /// "L2.DebugLogging" to true.
    /// </summary>
    public class Logger
    {
        private readonly string _source;

        public Logger(Type source)
        {
            _source = source.FullName;
        }

        public static bool IsDebugEnabled()
        {
            bool enabled;
            return bool.TryParse(ConfigurationManager.AppSettings["L2.DebugLogging"], out enabled) && enabled;
        }

        public void Debug(string message, params object[] args)
        {
            if (IsDebugEnabled())
                Write("DEBUG", _source, Format(message, args), null);
        }

        public void Info(string message, params object[] args)
        {
            Write("INFO", _source, Format(message, args), null);
        }

        public void Error(string message, params object[] args)
        {
            Write("ERROR", _source, Format(message, args), null);
        }

        public static void LogDebug(string message, [CallerFilePath] string source = "")
        {
            if (IsDebugEnabled())
                Write("DEBUG", Path.GetFileNameWithoutExtension(source), message, null);
        }

        public static void LogInfo(string message, [CallerFilePath] string source = "")
        {
            Write("INFO", Path.GetFileNameWithoutExtension(source), message, null);
        }

        public static void LogError(string message, Exception exception, [CallerFilePath] string source = "")
        {
            Write("ERROR", Path.GetFileNameWithoutExtension(source), message, exception);
        }

        /// <summary>
        /// A message is formatted only when arguments are given, so a text holding braces is
        /// written as it is.
        /// </summary>
        private static string Format(string message, object[] args)
        {
            return args == null || args.Length == 0 ? message : string.Format(message, args);
        }

        private static void Write(string level, string source, string message, Exception exception)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} - {3}", DateTime.Now, level, source, message);
            if (exception != null)
                line += Environment.NewLine + exception;
            Trace.WriteLine(line);
        }
    }
}
