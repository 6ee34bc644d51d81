/*
 * Binds a fixed source name to the static Log methods so callers need not pass it each time; the
 * exception and entry/exit helpers also identify the calling method from the stack.
 */
namespace Jalnovex.Library.Logging
{
    using System;
    using System.Diagnostics;

    public class LogSource
    {
        private readonly string name;

        public LogSource(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public void WriteIfEnabled(LogCategory logCategory, string message)
        {
            Log.WriteIfEnabled(logCategory, name, message);
        }

        public void WriteIfEnabled(LogCategory logCategory, string format, params object[] args)
        {
            Log.WriteIfEnabled(logCategory, name, format, args);
        }

        /// <summary>
        /// Returns its argument so a caller can write throw source.WriteExceptionThrow(ex); frame 1
        /// is that caller.
        /// </summary>
        public Exception WriteExceptionThrow(Exception exception)
        {
            if (exception != null && Log.IsCategoryEnabled(LogCategory.Warning))
            {
                Log.WriteExceptionThrow(
                    name, exception, new StackFrame(1).GetMethod());
            }

            return exception;
        }

        public void WriteExceptionCatch(Exception exception)
        {
            if (exception != null && Log.IsCategoryEnabled(LogCategory.Warning))
            {
                Log.WriteExceptionCatch(
                    name, exception, new StackFrame(1).GetMethod());
            }
        }

        // creates a LogEntryExit helper for the calling method
        public IDisposable LogEntryExit()
        {
            // Returning null is harmless in a using statement, which skips Dispose on null.
            if (!Log.IsCategoryEnabled(LogCategory.EntryExit))
            {
                return null;
            }

            // The method name is taken here because frame 1 inside the struct constructor would
            // name this method instead of its caller; the struct is boxed into the returned
            // interface.
            return new LogEntryExit(name, new StackFrame(1).GetMethod().Name);
        }
    }
}
