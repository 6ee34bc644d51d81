using System;

namespace Jalnovex.Library.Logging
{
    /// <summary>
    /// Event arguments for the Log class Exception events.
    /// </summary>
    public class LogSinkExceptionEventArgs : EventArgs
    {
        private readonly ILogSink logSink;

        /// <summary>
        /// The sink is stored as given, and null is not rejected.
        /// </summary>
        public LogSinkExceptionEventArgs(ILogSink sink)
        {
            logSink = sink;
        }

        public ILogSink Sink { get { return logSink; } }
    }
}
