/*
 * Writes log messages to the console, one line each, coloured by category, and skips any message
 * whose category shares no flag with the enabled categories. The array overload passes each
 * element through the single-message Write and counts how many went through. Enabled categories
 * start as all and can be changed at any time through the property.
 */
using System;

namespace Jalnovex.Library.Logging
{
    public class ConsoleLogSink : ILogSink
    {

        #region Fields

        #region Private

        LogCategory _enabledCategories;

        #endregion

        #endregion

        #region Construction and Destruction

        #region Public

        public ConsoleLogSink()
        {
            _enabledCategories = LogCategory.All;
        }

        #endregion

        #endregion

        #region Public Methods

        #region ILogSink Members

        public LogCategory EnabledCategories
        {
            get { return _enabledCategories; }
            set { _enabledCategories = value; }
        }

        public bool IsCategoryEnabled(LogCategory logCategory)
        {
            // Categories are combined as flags, so a message passes when any of its bits is also
            // enabled. With only Warning and Error enabled, an Information message gives zero and
            // is dropped.
            return ((logCategory & _enabledCategories) != 0);
        }

        public bool Write(LogMessage message)
        {
            if (message == null)
            {
                // A null message counts as handled, so the array overload counts it and carries
                // on.
                return true;
            }

            if (IsCategoryEnabled(message.Category))
            {
                if (message.Category == LogCategory.Information)
                {
                    Console.ForegroundColor = ConsoleColor.Cyan;
                }
                else if (message.Category == LogCategory.Warning)
                {
                    Console.ForegroundColor = ConsoleColor.Yellow;
                }
                else if (message.Category == LogCategory.Error)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                }
                else if (message.Category == LogCategory.OperatorAttention)
                {
                    Console.ForegroundColor = ConsoleColor.Green;
                }
                else
                {
                    // Any category not matched above, including combined flags, prints in gray.
                    Console.ForegroundColor = ConsoleColor.Gray;
                }

                // The fields are joined by single spaces in this order: timestamp, source, type,
                // then the message text.
                string single = string.Format("{0} {1} {2} {3}", message.UtcTimestampAsString, message.Source, message.Type, message.Message);

                Console.WriteLine(single);
            }

            // Returns true whether the message was printed or filtered out.
            return true;
        }

        public int Write(LogMessage[] messages)
        {
            if (messages == null)
            {
                return 0;
            }

            for (int i = 0; i < messages.Length; i++)
            {
                if (!Write(messages[i]))
                {
                    // The index of the first failing message equals the number written before it.
                    // Because the single Write always returns true, this branch is not reached.
                    return i;
                }
            }

            return messages.Length;
        }

        #endregion

        #endregion

    }
}
