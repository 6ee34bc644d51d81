/*
 * Write builds one LogMessage stamped with the current UTC time, the thread name from Translation,
 * this process's name and the category's name. It then hands that same instance to each sink in
 * Sinks whose IsCategoryEnabled accepts the category. The WriteIfEnabled overloads first ask
 * whether any sink takes the category, so nothing is built or formatted when none does. The
 * exception helpers log at Warning through that path. Both loops iterate the array from ToArray
 * rather than the list itself.
 */
namespace Jalnovex.Library.Logging
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Jalnovex.Library.Collections;

    /// <summary>
    /// The process-wide log: each message goes to every registered sink whose enabled categories
    /// include the message's category.
    /// </summary>
    public static class Log
    {
        private static readonly CxList<ILogSink> sinks = new CxList<ILogSink>();
        /// <summary>
        /// Read once, when the class is first used, and reused as SourceProcess on every message.
        /// </summary>
        private static readonly string processName = Process.GetCurrentProcess().ProcessName;

        public static CxList<ILogSink> Sinks
        {
            get { return sinks; }
        }

        // True when at least one registered sink takes the category.
        public static bool IsCategoryEnabled(LogCategory logCategory)
        {
            foreach (ILogSink sink in sinks.ToArray())
            {
                if (sink.IsCategoryEnabled(logCategory))
                {
                    return true;
                }
            }
            return false;
        }

        public static void Write(LogCategory logCategory, string source, string message)
        {
            // Type is the category's enum name: Warning gives "Warning", and a combined Error |
            // Warning gives "Error, Warning".
            LogMessage logMessage = new LogMessage
            {
                Category = logCategory,
                UtcTimestamp = CxUtcTimestamp.Now,
                ThreadId = Translation.CurrentThreadName(),
                SourceProcess = processName,
                Source = source,
                Type = logCategory.ToString(),
                Message = message
            };
            foreach (ILogSink sink in sinks.ToArray())
            {
                if (sink.IsCategoryEnabled(logCategory))
                {
                    sink.Write(logMessage);
                }
            }
        }

        public static void WriteIfEnabled(LogCategory logCategory, string source, string message)
        {
            if (IsCategoryEnabled(logCategory))
            {
                Write(logCategory, source, message);
            }
        }

        public static void WriteIfEnabled(LogCategory logCategory, string source, string format, params object[] args)
        {
            if (IsCategoryEnabled(logCategory))
            {
                // Formatting waits until some sink takes the category, so a bad format string
                // throws FormatException only then.
                Write(logCategory, source, string.Format(format, args));
            }
        }

        public static void WriteExceptionCatch(string source, Exception exception)
        {
            // Frame 1 is this overload's caller, so the logged name is the method holding the
            // catch.
            WriteExceptionCatch(source, exception, new StackFrame(1).GetMethod());
        }

        public static void WriteExceptionCatch(string source, Exception exception, MethodBase method)
        {
            WriteIfEnabled(LogCategory.Warning, source, "Exception caught in {0}: {1}", method.Name, exception);
        }

        public static void WriteExceptionThrow(string source, Exception exception, MethodBase method)
        {
            WriteIfEnabled(LogCategory.Warning, source, "Exception thrown in {0}: {1}", method.Name, exception);
        }
    }
}
