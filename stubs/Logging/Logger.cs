// Stand-in for the maker's logging library (Alritra.Logging), which can't be had.
// Written from its callers only: static methods that append one line each to a log file.
using System;
using System.IO;

namespace Alritra.Logging
{
    /// <summary>
    /// The category a logged error belongs to.
    /// </summary>
    public enum Category
    {
        Undefined,
        Device,
        Error,
        Exception,
        Framework,
        System
    }

    /// <summary>
    /// Writes the program's log lines to a text file in the user's temporary folder.
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// The file the lines go to.
        /// </summary>
        public static string LogFile
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName + ".log");
            }
        }

        /// <summary>
        /// Writes a plain line.
        /// </summary>
        public static void Write(string text)
        {
            WriteLine("Info", text);
        }

        /// <summary>
        /// Writes a line of the program's general flow.
        /// </summary>
        public static void WriteGeneral(string text)
        {
            WriteLine("General", text);
        }

        /// <summary>
        /// Writes a line of the traffic with the device.
        /// </summary>
        public static void WriteCommunication(string text)
        {
            WriteLine("Communication", text);
        }

        /// <summary>
        /// Writes an error.
        /// </summary>
        public static void WriteError(string text)
        {
            WriteError(text, Category.Error);
        }

        /// <summary>
        /// Writes an error of the given category.
        /// </summary>
        public static void WriteError(string text, Category category)
        {
            WriteLine("Error/" + category, text);
        }

        /// <summary>
        /// Writes an exception with its stack.
        /// </summary>
        public static void WriteException(Exception exception)
        {
            WriteLine("Exception", exception == null ? string.Empty : exception.ToString());
        }

        /// <summary>
        /// Writes an exception given as text.
        /// </summary>
        public static void WriteException(string text)
        {
            WriteLine("Exception", text);
        }

        private static void WriteLine(string kind, string text)
        {
            lock (_lock)
            {
                try
                {
                    File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}{3}", DateTime.Now, kind, text, Environment.NewLine));
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
