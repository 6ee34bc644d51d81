/*
 * Writes an Entering line when created and an Exiting line with the elapsed milliseconds when
 * disposed, both under the EntryExit category. It does nothing when that category is off at
 * construction, and is meant for a using block, where disposal marks the method's exit.
 */
namespace Jalnovex.Library.Logging
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// A logging helper for method entry/exit.
    /// </summary>
    public struct LogEntryExit : IDisposable
    {
        private readonly long startTimestamp;
        private readonly string methodName;
        private readonly string source;
        private readonly string threadName;
        /// <summary>
        /// True only while an exit message is still owed: set from the category check at
        /// construction and cleared by the first Dispose, so a second Dispose writes nothing.
        /// </summary>
        private bool disposed;

        public LogEntryExit(string source)
        {
            disposed = Log.IsCategoryEnabled(LogCategory.EntryExit);
            if (!disposed)
            {
                startTimestamp = 0L;
                this.source = null;
                methodName = null;
                threadName = null;
                return;
            }

            startTimestamp = Stopwatch.GetTimestamp();
            this.source = source;
            // Frame 1 is the method that called this constructor, so its name is the one logged.
            methodName = new StackFrame(1).GetMethod().Name;
            threadName = Translation.CurrentThreadName();
            Log.Write(LogCategory.EntryExit, source, String.Format("TID {0} Entering {1}", threadName, methodName));
        }

        /// <summary>
        /// A one-argument call binds to the constructor above, since C# prefers the overload that
        /// needs no default argument.
        /// </summary>
        public LogEntryExit(string source, string methodName = "")
        {
            disposed = Log.IsCategoryEnabled(LogCategory.EntryExit);
            if (!disposed)
            {
                startTimestamp = 0L;
                this.source = null;
                this.methodName = null;
                threadName = null;
                return;
            }

            startTimestamp = Stopwatch.GetTimestamp();
            this.source = source;
            this.methodName = String.IsNullOrEmpty(methodName) ? new StackFrame(1).GetMethod().Name : methodName;
            threadName = Translation.CurrentThreadName();
            Log.Write(LogCategory.EntryExit, source, String.Format("TID {0} Entering {1}", threadName, this.methodName));
        }

        public void Dispose()
        {
            if (!disposed)
            {
                return;
            }

            // Converts Stopwatch ticks to whole milliseconds, truncating: with a Frequency of
            // 10,000,000 and 25,000,000 elapsed ticks, 25,000,000 * 1000 / 10,000,000 = 2500 ms.
            long timeSpan = (Stopwatch.GetTimestamp() - startTimestamp) * 1000L / Stopwatch.Frequency;
            disposed = false;
            Log.Write(LogCategory.EntryExit, source, String.Format("TID {0} Exiting {1} after {2} ms", threadName, methodName, timeSpan));
        }
    }
}
