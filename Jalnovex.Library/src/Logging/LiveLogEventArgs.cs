/*
 * Event data carrying a non-null batch of log messages; GetMessages hands back the same array
 * passed in, not a copy.
 */
namespace Jalnovex.Library.Logging
{
    using System;

    public class LiveLogEventArgs : EventArgs
    {
        private readonly LogMessage[] messages;

        public LiveLogEventArgs(LogMessage[] messages)
        {
            if (messages == null)
            {
                throw new ArgumentNullException("messages");
            }

            this.messages = messages;
        }

        public LogMessage[] GetMessages()
        {
            return messages;
        }
    }
}
