namespace Jalnovex.Library.Logging
{
   using System;
   using System.Diagnostics.CodeAnalysis;

   /// <summary>
   /// Writes one serialized LogMessage per line, after a header line in each new file.
   /// </summary>
   public class FileLogSink : TextFileLoggerBase, ILogSink
   {
      // Configuration properties
      private LogCategory enabledCategories;

      [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Is correct")]
      [CxAnalysisSuppression]
      public FileLogSink(string baseDirectory, string dateSubDirectory, string baseFileName)
         : base(baseDirectory, dateSubDirectory, baseFileName)
      {
         this.FileExtension = ".log";
         this.EnabledCategories = LogCategory.All;
      }

      #region Configuration

      /// <summary>
      /// Gets or sets the log categories which should be written to the file
      /// this logger is writing to. These should be loaded from the config, but
      /// they can be changed during runtime as well.
      /// </summary>
      public LogCategory EnabledCategories
      {
         get { return this.enabledCategories; }
         set { this.enabledCategories = value; }
      }

      /// <summary>
      /// Used to determine if a category is being written to the log
      /// </summary>
      /// <param name="logCategory">The category to test</param>
      /// <returns>True if the category is enabled, false if not</returns>
      public bool IsCategoryEnabled(LogCategory logCategory)
      {
         // Bit-flag test: true if any bit of the given category is enabled.
         return (logCategory & this.EnabledCategories) != 0;
      }

      #endregion Configuration
      /// <summary>
      /// Calls base.WriteLog
      /// </summary>
      /// <param name="message">Not null</param>
      /// <returns>True if the message was written, is null or its category is disabled, false if writing failed</returns>
      public bool Write(LogMessage message)
      {
         if (message == null || !this.IsCategoryEnabled(message.Category))
         {
            // A null or filtered-out message counts as written.
            return true;
         }

         DateTime date = CxUtcTimestamp.ToDateTime( message.UtcTimestamp);
         return this.WriteLog( date, () => WriteInternal(message));
      }

      private void WriteInternal(LogMessage message)
      {
         if (message != null)
         {
            // Write the line to the file
            string tempstring = message.Serialize();
            // Called only from within WriteLog, under the lock and after the stream has been
            // opened.
            this.stream.WriteLine(tempstring);
         }
      }

      /// <summary>
      /// Writes out all the given messages using a single lock. Comparable to writing
      /// one message at a time, but slightly more efficient if flushing multiple
      /// messages to a file.
      /// </summary>
      /// <returns>The number of messages handled before a write failed, or the array length if none failed</returns>
      public int Write(LogMessage[] messages)
      {
         if (messages == null)
         {
            return 0;
         }
         else
         {
            int index;

            // The outer lock is re-entered by WriteLog on the same thread, so a batch is never
            // interleaved with other writers.
            lock (this.lockObject)
            {
               for (index = 0; index < messages.Length; index++)
               {
                  LogMessage msg = messages[index];
                  // Null and filtered-out entries are skipped but still counted in the returned
                  // index.
                  if (msg != null && this.IsCategoryEnabled(msg.Category))
                  {
                     DateTime date = CxUtcTimestamp.ToDateTime( msg.UtcTimestamp);

                     if (!this.WriteLog( date, () => WriteInternal(msg)))
                     {
                        return index;
                     }
                  }
               }

               index = messages.Length;
            }

            return index;
         }
      }

      /// <summary>
      /// Called when a new file is opened.  This writes out the header line.
      /// </summary>
      protected override void NewFileOpened()
      {
         base.NewFileOpened();

         // Write the header
         this.stream.WriteLine("UtcTimestamp\tMicroseconds\tThreadId\tSourceProcess\tSource\tType\tMessage");
      }
   }
}
