namespace Jalnovex.Library.Logging
{
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Globalization;
   using System.IO;
   using System.Text;
   using System.Threading;

   /// <summary>
   /// Base for loggers that write to timestamped files under BaseDirectory; all stream access
   /// happens under lockObject, and old files are deleted and compressed on a thread-pool thread
   /// each time a new file is opened.
   /// </summary>
   public class TextFileLoggerBase : IDisposable
   {
      protected readonly object lockObject = new object();

      protected bool disposed;

      // We track what day we opened the last file on so we can tell when our daily file should roll to a new day
      private DateTime lastFileOpenTimestampUtc = DateTime.MinValue;

      // Guards against file collection running on more than one thread at once
      private int fileCollectionTicks;

      protected StreamWriter stream;

      // ----------------------------------------
      // Properties
      // ----------------------------------------

      // Whether to flush the file to disk after each write, defaults to true
      private bool autoFlush = true;

      /// <summary>
      /// Gets or sets whether the log file should be flushed to disk after each message.
      /// </summary>
      public bool AutoFlush
      {
         get { return this.autoFlush; }
         set { this.autoFlush = value; }
      }

      // Whether this logger should use the daily file system or single file
      // It is up to derived classes to choose whether this property can be changed from external classes
      private bool useDailyFile;

      /// <summary>
      /// Gets or sets whether this logger should use a daily rolling file.
      /// </summary>
      public bool UseDailyFile
      {
         get { return this.useDailyFile; }
         set { this.useDailyFile = value; }
      }

      // Max size the log file can get before being rolled
      private long maxFileSize;

      /// <summary>
      /// Gets or sets the max file size for any log file before it is
      /// rolled over to a new log file. If 0, there is no maximum.
      /// </summary>
      public long MaxFileSize
      {
         get { return this.maxFileSize; }
         set { this.maxFileSize = value; }
      }

      // The prefix of all log file names.
      private string baseFileName;

      /// <summary>
      /// Gets the log file name prefix.
      /// </summary>
      public string BaseFileName
      {
         get { return this.baseFileName; }
         private set { this.baseFileName = value; }
      }

      // The directory that all log files will be placed in
      private string baseDirectory;

      /// <summary>
      /// Gets or sets the base directory where all log files will be stored.
      /// </summary>
      public string BaseDirectory
      {
         get { return this.baseDirectory; }
         set { this.baseDirectory = value; }
      }

      // Sub directory auto-created under BaseDirectory using DateTime.ToString()
      private string dateSubDirectory;

      /// <summary>
      /// Gets the sub directory auto-created under BaseDirectory using
      /// DateTime.ToString().
      /// </summary>
      public string DateSubDirectory
      {
         get { return this.dateSubDirectory; }
         private set { this.dateSubDirectory = value; }
      }

      // The build filename this logger is currently writing to.  This may be the same file
      // as the last time running.
      private string fileName;

      /// <summary>
      /// Gets the current log file name being used.
      /// </summary>
      public string FileName
      {
         get { return this.fileName; }
         private set { this.fileName = value; }
      }

      // The log file extension, if any.
      private string fileExtension;

      /// <summary>
      /// Gets or sets the log file extension. Should start with ".".
      /// </summary>
      protected string FileExtension
      {
         get { return this.fileExtension; }
         set { this.fileExtension = value; }
      }

      // Number of files to store in the directory
      private int maxNumFiles;

      /// <summary>
      /// Gets or sets max number of log files. If greater than this amount, 
      /// files will be deleted, oldest first. 0 means there is no amount limit
      /// </summary>
      public int MaxNumFiles
      {
         get { return this.maxNumFiles; }
         set { this.maxNumFiles = value; }
      }

      // Number of days old a log can get before it is deleted
      private int maxDaysOld;

      /// <summary>
      /// Gets or sets the max number of days that files can exist before being deleted.
      /// If a file is older than this amount, it will be deleted from the directory.
      /// 0 means there is no time limit.
      /// </summary>
      public int MaxDaysOld
      {
         get { return this.maxDaysOld; }
         set { this.maxDaysOld = value; }
      }

      // ----------------------------------------
      // Core Methods
      // ----------------------------------------

      [SuppressMessage("Microsoft.Design", "CA1510:UseArgumentNullExceptionThrowHelper", Justification = "Can't use a helper on .NET 3.5, at least not easily")]
      [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Because it's not appropriate")]
      [CxAnalysisSuppression]
      protected TextFileLoggerBase(string baseDirectory, string dateSubDirectory, string baseFileName)
      {
         this.BaseDirectory = Path.GetFullPath(baseDirectory);
         this.DateSubDirectory = dateSubDirectory;
         this.BaseFileName = Path.GetFileName(baseFileName);

         // Formatting the current time once makes a bad format string throw here, not at the first
         // write.
         if (!String.IsNullOrEmpty(dateSubDirectory))
         {
            // Fail fast for invalid date sub directory
            DateTime.UtcNow.ToString(dateSubDirectory);
         }

         // Uses the argument as passed, not the full path stored in BaseDirectory.
         Directory.CreateDirectory(baseDirectory);
      }

      private TextFileLoggerBase()
      {
      }

      // ----------------------------------------
      // Cleanup
      // ----------------------------------------

      [CxAnalysisSuppression]
      public void Dispose()
      {
         this.Dispose(true);

         GC.SuppressFinalize(this);
      }

      [CxAnalysisSuppression]
      protected virtual void Dispose(bool disposing)
      {
         // Checked again inside the lock so two concurrent Dispose calls close the stream only
         // once.
         if (disposing && !this.disposed)
         {
            lock (this.lockObject)
            {
               if (!this.disposed)
               {
                  this.disposed = true;

                  this.CloseStream();
               }
            }
         }
      }

      // ----------------------------------------
      // Derived-class Methods
      // ----------------------------------------

      protected virtual void NewFileOpened()
      {
      }

      protected virtual void ClosingFile()
      {
      }

      protected bool WriteLog(DateTime utcTimeStamp, Action write)
      {
         if (this.disposed)
         {
            throw new ObjectDisposedException(String.Empty);
         }

         try
         {
            string newFile;

            lock (this.lockObject)
            {
               // Checked again under the lock, so a Dispose that ran meanwhile opens no new file.
               if (this.disposed)
               {
                  return false;
               }

               // Check to see if we should roll this file over due to our date
               if ((this.stream != null) && (this.UseDailyFile))
               {
                  // Compares day of year and year separately, so a timestamp earlier than the open
                  // time never rolls the file; only a later calendar day or a later year does.
                  if ((utcTimeStamp.DayOfYear > this.lastFileOpenTimestampUtc.DayOfYear) ||
                       (utcTimeStamp.Year > this.lastFileOpenTimestampUtc.Year))
                  {
                     this.CloseStream();
                  }
               }

               if (this.stream == null)
               {
                  newFile = this.BuildTimedLogFile(utcTimeStamp);

                  // Appends rather than truncates, so a second file opened within the same second
                  // with the same name continues it.
                  this.stream = new StreamWriter(newFile, true, Encoding.UTF8);
                  if (this.stream != null)
                  {
                     // Runs before FileName and the timestamp are set, so a derived header write
                     // only sees the new stream.
                     this.NewFileOpened();
                     this.FileName = newFile;
                     this.lastFileOpenTimestampUtc = utcTimeStamp;

                     WaitCallback callback = new System.Threading.WaitCallback(this.CollectFiles_WaitCallback);
                     // Collection starts only after FileName is set, so the file just opened is
                     // skipped by compression.
                     ThreadPool.QueueUserWorkItem(callback, this);
                  }
               }

               if (this.stream != null)
               {
                  write();

                  if (this.AutoFlush)
                  {
                     this.stream.Flush();
                  }
               }

               // Check to see if we should roll this file over due to its
               // size (Do it after writing so there is something in the file to
               // say why we rolled over)
               FileInfo fi = new FileInfo(this.FileName);
               if ((this.stream != null) &&
                  (this.MaxFileSize > 0) &&
                  (fi.Length >= this.MaxFileSize))
               {
                  this.CloseStream();
               }
            }

            // Any exception, including a failure to open the file, is swallowed and reported only
            // as false.
            return true;
         }
         catch (Exception)
         {
         }

         return false;
      }

      private string BuildTimedLogFile(DateTime timestamp)
      {
         string suffix = "." + timestamp.ToString("yyyyMMdd@HHmmss") + this.FileExtension;
         string newFile = Path.Combine(this.BaseDirectory, this.BaseFileName + suffix);
         if (!String.IsNullOrEmpty(this.DateSubDirectory))
         {
            // DateSubDirectory is a DateTime format string, so each period's files land in their
            // own folder, created on demand.
            string dateSubDirectory = timestamp.ToString(this.DateSubDirectory);

            newFile = Path.Combine(this.BaseDirectory, dateSubDirectory);
            Directory.CreateDirectory(newFile);

            newFile = Path.Combine(newFile, this.BaseFileName + suffix);
         }

         return newFile;
      }

      /// <summary>
      /// Flushes the underlying write stream.
      /// </summary>
      public void Flush()
      {
         if (this.disposed)
         {
            return;
         }

         lock (this.lockObject)
         {
            if (this.stream != null)
            {
               this.stream.Flush();
            }
         }
      }

      private void CollectFiles_WaitCallback(object o)
      {
         try
         {
            // This function may not be called on multiple threads
            if (Interlocked.Increment(ref this.fileCollectionTicks) != 1)
            {
               return;
            }

            // Excess files go first, then old ones, and only what is left is compressed.
            this.RemoveExcessFiles();
            this.RemoveOlderFiles();
            this.CompressFiles();
         }
         finally
         {
            Interlocked.Decrement(ref this.fileCollectionTicks);
         }
      }

      // ----------------------------------------
      // File Cleanup Methods
      // ----------------------------------------

      /// <summary>
      /// Compresses all available log files, except for the one currently being written to
      /// </summary>
      public void CompressFiles()
      {
         // Compress all available files
         string[] files = this.GetLogFileNames();
         if (files == null || files.Length == 0)
         {
            return;
         }

         foreach (string file in files)
         {
            // Exact, case-sensitive string comparison with the path built for the open file.
            if (file == this.FileName)
            {
               continue;
            }
            else if (!file.EndsWith(this.FileExtension, StringComparison.OrdinalIgnoreCase))
            {
               continue;
            }

            string destFile = file + ".gz";

            try
            {
               CxFile.Compress(file, destFile);
               File.Delete(file);
            }
            catch
            {
               // On failure the original is kept and any partial archive is removed.
               try
               {
                  File.Delete(destFile);
               }
               catch
               {
               }
            }
         }
      }

      /// <summary>
      /// Runs through logfiles in the folder and deletes the oldest ones if
      /// there are too many files. The current file is not deleted.
      /// </summary>
      public void RemoveExcessFiles()
      {
         if (this.disposed)
         {
            return;
         }

         int maxFiles = this.MaxNumFiles;
         if (maxFiles <= 0)
         {
            return;
         }

         string[] files = this.GetLogFileNames();
         if (files == null || files.Length == 0)
         {
            return;
         }
         else if (files.Length <= maxFiles)
         {
            return;
         }

         // We sort by the stamps we put in the filenames, not the time
         // filesystem thinks they were last modified.
         string[] fileKeys = new string[files.Length];
         for (int i = 0; i < files.Length; ++i)
         {
            fileKeys[i] = Path.GetFileName(files[i]);
         }

         // Sorts files in step with their keys; this is ordinal only as far as the culture-aware
         // comparer matches it.
         Array.Sort(fileKeys, files);

         // Example: 12 files with MaxNumFiles 10 purges the first 2 after sorting.
         for (int i = 0; i < (files.Length - maxFiles); ++i)
         {
            this.PurgeLogFile(files[i]);
         }
      }

      /// <summary>
      /// Runs through log files in the folder and deletes all files which are
      /// older than MaxDaysOld days.
      /// </summary>
      public void RemoveOlderFiles()
      {
         this.RemoveOlderFiles(this.MaxDaysOld);
      }

      /// <summary>
      /// Runs through log files in the folder and deletes all files which are
      /// older than the given number of days.
      /// </summary>
      /// <param name="inMaxDaysOld">
      /// Number of days to go back from the current time.
      /// </param>
      public void RemoveOlderFiles(int inMaxDaysOld)
      {
         if (this.disposed)
         {
            return;
         }

         // Zero or a negative value turns age-based deletion off.
         if (inMaxDaysOld < 1)
         {
            return;
         }

         string[] files = this.GetLogFileNames();
         if (files == null || files.Length == 0)
         {
            return;
         }

         foreach (string path in files)
         {
            DateTime date;
            if (!this.TryParseFileNameTimestamp(path, out date))
            {
               FileInfo info = new FileInfo(path);
               // Names without a parsable stamp, such as compressed ones, fall back to the
               // creation time.
               date = info.CreationTime;
            }

            // FileLogSink names its files by local time, so the stamp is compared with local
            // time.
            TimeSpan time = DateTime.Now - date;
            if (time.TotalDays > inMaxDaysOld)
            {
               this.PurgeLogFile(path);
            }
         }
      }

      /// <summary>
      /// purges away the file and any empty parent directories that exist
      /// </summary>
      /// <param name="path">The log file to delete</param>
      protected virtual void PurgeLogFile(string path)
      {
         try
         {
            File.Delete(path);

            if (!String.IsNullOrEmpty(this.DateSubDirectory))
            {
               // Goes up from the deleted file and removes empty date folders, stopping at
               // BaseDirectory or at the first folder that is not empty.
               while (true)
               {
                  path = Path.GetDirectoryName(path);

                  if (String.Compare(path, this.BaseDirectory, StringComparison.OrdinalIgnoreCase) == 0)
                  {
                     break;
                  }
                  else if (path.Length < this.BaseDirectory.Length)
                  {
                     break;
                  }
                  else if (Directory.GetDirectories(path).Length != 0)
                  {
                     break;
                  }
                  else if (Directory.GetFiles(path).Length != 0)
                  {
                     break;
                  }

                  Directory.Delete(path);
               }
            }
         }
         catch
         {
         }
      }

      private bool TryParseFileNameTimestamp(string path, out DateTime timestamp)
      {
         timestamp = DateTime.MinValue;

         int indexOfExtension = path.LastIndexOf(this.FileExtension, StringComparison.OrdinalIgnoreCase);
         if (indexOfExtension == -1)
         {
            return false;
         }

         int indexOfDateStart = path.LastIndexOf('.', indexOfExtension - 1);
         if (indexOfDateStart == -1)
         {
            return false;
         }

         string dateString = path.Substring(indexOfDateStart + 1, indexOfExtension - indexOfDateStart - 1);

         return DateTime.TryParseExact(dateString, "yyyyMMdd@HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out timestamp);
      }
      #region Acessors for Unit Tests

      /// <summary>
      /// Returns the number of log files in the base director after wild-card
      /// search is performed.
      /// </summary>
      /// <returns>Number of log files, 0 if an error occurs</returns>
      public int GetNumLogFiles()
      {
         string[] fileNames = GetLogFileNames();

         if (fileNames != null)
         {
            return fileNames.Length;
         }
         else
         {
            return 0;
         }
      }

      /// <summary>
      /// Returns the list of names (full path) of log files that match all of
      /// the parames supplied to the constructor. 
      /// </summary>
      /// <returns>Array names, empty if error</returns>
      public string[] GetLogFileNames()
      {
         // Must add a "*" to the front of their prefix to get a match
         string searchStr = string.Format("{0}*{1}*", Path.GetFileName(this.BaseFileName), this.FileExtension);
         try
         {
            // Searches subfolders so files under date folders are included.
            return Directory.GetFiles(this.BaseDirectory, searchStr, SearchOption.AllDirectories);
         }
         catch
         {
         }

         return new string[0];
      }

      /// <summary>
      /// Forces the logger to close the file, even if it is still being used.
      /// A new file will be opened on the next write call
      /// </summary>
      public void CloseCurrentFile()
      {
         lock (this.lockObject)
         {
            this.CloseStream();
         }
      }

      protected void CloseStream()
      {
         if (this.stream != null)
         {
            this.ClosingFile();

            try
            {
               this.stream.Dispose();
            }
            catch
            {
            }

            this.stream = null;

            // Clearing FileName makes the size check in WriteLog throw until a new file is opened;
            // that exception is caught there.
            this.FileName = null;
         }
      }

      #endregion
   }
}
