using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Data.Odbc;
using System.Threading;
using System.ComponentModel;
using System.Globalization;
using System.Data.Common;
using Jalnovex.Library.Collections;

namespace Jalnovex.Library.Logging
{
	/// <summary>
	/// An ILogSink that writes log messages to a database table.
	/// Supported databases are MySQL, Oracle and SQL Server (through ODBC).
	/// The provider is chosen by its ADO.NET invariant name and the connection string.
	/// </summary>
	public class DatabaseLogSink : ILogSink, IDisposable
	{
		#region Types
		private enum eDriverType
		{
			MySql = 0,
			Oracle = 1,
			SQLServerODBC = 2
		}
		#endregion

		#region Fields
		private readonly ManualResetEvent ConnectSignal = new ManualResetEvent(false);
		private readonly Thread TheConnectThread;
		private readonly string mConnection;
		private readonly string mDatabaseTable;
		private readonly eDriverType mDriverType;
		private readonly object mLockConnect = new object();
		private readonly CxSortedList<string, int> mMessagePersistence = new CxSortedList<string, int>();
		private readonly string provider;
		private readonly string mLogSource;
		private readonly ManualResetEvent mDisposeSignal = new ManualResetEvent(false);
		private readonly WriteResultEventArgs failedWriteResultEventArgs = new WriteResultEventArgs(false);
		private readonly WriteResultEventArgs succeededWriteResultEventArgs = new WriteResultEventArgs(true);
		private bool mInsertInProgress;
		private DbConnection mInsertConnection;
		private int mlDefaultMessagePersistence = -1;
		private LogCategory mEnabledCategories = ~(LogCategory.EquipmentMessageReceiving | LogCategory.EquipmentMessageSending);
		private DateTime lastCleaned = DateTime.MinValue;
		private int mlQueryLimit;
		private int mlQueryTimeout;
		private EventHandler<WriteResultEventArgs> mWriteResult;
		#endregion

		#region Constructors
		/// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        /// <param name="provider">The name of the database type using ADO.NET terminology (MySql.Data.MySqlClient, System.Data.Odbc, System.Data.SqlClient, etc.)</param>
        /// <param name="connection">ADO.NET connection string</param>
        /// <param name="databaseTable">ADO.NET database table name</param>
        public DatabaseLogSink(string provider, string connection, string databaseTable)
		{
			if (provider == null)
			{
				throw new System.ArgumentNullException("provider");
			}
            if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }
            if (databaseTable == null)
            {
                throw new System.ArgumentNullException("databaseTable");
            }
            this.provider = provider;
            mConnection = connection;
            // Single quotes are doubled because the table name is also placed inside quoted string
            // literals, as in the INFORMATION_SCHEMA lookups. For example, O'Log becomes O''Log.
            mDatabaseTable = databaseTable.Replace("'", "''");

            // Oracle is tested before MySql, so a provider or connection string that mentions both
            // is treated as Oracle.
            if (connection.IndexOf("Oracle", StringComparison.InvariantCultureIgnoreCase) != -1
                || provider.IndexOf("Oracle", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                mDriverType = eDriverType.Oracle;
            }
            else if (connection.IndexOf("MySql", StringComparison.InvariantCultureIgnoreCase) != -1
                || provider.IndexOf("MySql", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                mDriverType = eDriverType.MySql;
            }
            else
            {
                // Else, it's an ODBC connection - SQL server fits into this category. 
                mDriverType = eDriverType.SQLServerODBC;

                // Strip out the 'driver' info, if present 
                if (connection.StartsWith("driver", StringComparison.InvariantCultureIgnoreCase))
                {
                    // This removes everything up to and including the first ';'. For example,
                    // "Driver={SQL Server};Server=x" becomes "Server=x". With no ';', IndexOf
                    // gives -1 and Substring(0) keeps the whole string.
                    mConnection = connection.Substring(connection.IndexOf(';') + 1);
                }
            }
            mLogSource = "dbls." + provider + "." + databaseTable;

            // A readonly field is assigned only here, so this check always passes and the connect
            // thread starts exactly once per instance.
            if (TheConnectThread == null)
            {
                TheConnectThread = new Thread(ConnectThreadProc);
                TheConnectThread.SetApartmentState(ApartmentState.MTA);
                TheConnectThread.Name = mLogSource + ".Connect";
                TheConnectThread.IsBackground = true;
                TheConnectThread.Start();
            }
            // Setting the signal after Start makes the connect thread run its first Open as soon
            // as it reaches WaitAny. Writes return 0 until that Open succeeds.
            ConnectSignal.Set();
        }
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Dispose of this sink and cleanup
		/// </summary>
		public void Dispose()
		{
			// The dispose signal is set before the insert connection is closed, so the connect
			// thread leaves its loop instead of reopening it.
			mDisposeSignal.Set();
			this.Dispose(true);
		}

		/// <summary>
		/// Closes the insert connection.
		/// </summary>
		/// <param name="disposing">true when called from Dispose()</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dispose does not take mLockConnect, while Open replaces mInsertConnection under
				// that lock.
				if (mInsertConnection != null)
				{
					mInsertConnection.Close();
					mInsertConnection = null;
				}
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Category List that represents tables to keep certain persists on 
		/// Key - Type , Value - Days this type will be retained
		/// </summary>
		public CxSortedList<string, int> MessagePersistence
		{
			get { return mMessagePersistence ; }
		}

		/// <summary>
		/// Default days a record will persist in the table
		/// If table type is in the list of MessagePersistence that will be the default otherwise use this value 
		/// </summary>
		public int DefaultMessagePersistence
		{
			get { return mlDefaultMessagePersistence ; }
			set { mlDefaultMessagePersistence = value; }
		}

		/// <summary>
		/// Gets/Sets the maximum number of records to return from a query.
		/// </summary>
		public int QueryLimit
		{
			get { return mlQueryLimit; }
			set { mlQueryLimit = value; }
		}

		/// <summary>
		/// Gets/Sets the maximum query execution time in seconds
		/// </summary>
		public int QueryTimeout
		{
			get { return mlQueryTimeout; }
			set { mlQueryTimeout = value; }
		}

		#endregion

		#region Events
		/// <summary>
		/// Fired after the Write method has completed, returning the result of the write.
		/// </summary>
		public event EventHandler<WriteResultEventArgs> WriteResult
		{
			add { CxEventHandler.AddDelegate(ref mWriteResult, value); }
			remove { CxEventHandler.RemoveDelegate(ref mWriteResult, value); }
		}
		#endregion

		#region ILogSink Members
		/// <summary>
		/// These are CREATE TABLE statements, one per driver, for the same six columns. The message
		/// column is 512 characters wide, which Write relies on when it truncates.
		/// </summary>
		private string SpecifiedDDIDatabaseTableDDL()
		{
			String sRes;
			switch (mDriverType)
			{
				case eDriverType.Oracle:
					// The Oracle table has no identity column. Write fills ID from the
					// ccfLogIncrementId sequence, which Open creates.
					sRes = "CREATE TABLE \"CCFUSER\".\"" + mDatabaseTable + "\"(\"ID\" NUMBER NOT NULL , \"TIMESTAMP\" NUMBER, \"PROCESS\" VARCHAR2(50), \"SOURCE\" VARCHAR2(100), \"TYPE\" VARCHAR2(50), \"MESSAGE\" VARCHAR2(512))TABLESPACE \"USERS\" PCTFREE 10 INITRANS 1 MAXTRANS 255 STORAGE ( INITIAL 64K BUFFER_POOL DEFAULT) LOGGING";
					break;
				case eDriverType.SQLServerODBC:
					// SQL Server fills ID itself through IDENTITY, so the insert lists no ID
					// column.
					sRes = "CREATE TABLE [" + mDatabaseTable + "] ([ID] [bigint] IDENTITY(1,1) NOT NULL,\t[timestamp] [bigint] NULL,\t[process] [varchar](50) NULL,\t[source] [varchar](100) NULL,\t[type] [varchar](50) NULL,\t[message] [varchar](512) NULL,  CONSTRAINT [PK_logs] PRIMARY KEY CLUSTERED ([ID] ASC) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]\n";
					break;
					
				case eDriverType.MySql:
				default:
					// MySQL fills ID through auto_increment, so the insert lists no ID column.
					sRes = "CREATE TABLE  " + mDatabaseTable + " ( `ID` int(11) NOT NULL auto_increment, `timestamp` bigint(20) default NULL,  `process` varchar(50) default NULL,  `source` varchar(100) default '',  `type` varchar(50) default '',  `message` varchar(512) default '',   PRIMARY KEY  (`ID`)  )  ENGINE=MyISAM DEFAULT CHARSET=latin1;";
					break;
			}
			return sRes;
		}

		/// <summary>
		/// Creates and opens a database connection.
		/// </summary>
		/// <returns>DbConnection object, or null on error.</returns>
		protected virtual DbConnection GetConnection()
		{
			// A new connection is opened on every call. The caller owns it and must dispose it;
			// one that fails to open is disposed here. The insert connection is never used here.
			DbProviderFactory factory = DbProviderFactories.GetFactory(provider);
			DbConnection connection = factory.CreateConnection();
			if (connection != null)
			{ 
				connection.ConnectionString = mConnection;
				try
				{
					connection.Open();
				}
				catch
				{
					connection.Dispose();
					throw;
				}
			}
			return connection;
		}

		private void CreateTable()
		{
			ExecuteNonQuery(SpecifiedDDIDatabaseTableDDL());
		}

		private void DropTable()
		{
			LogEntryExit log = new LogEntryExit(mLogSource);
			try
			{
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					try
					{
						using (DbCommand command = conn.CreateCommand())
						{
							switch (mDriverType)
							{
								case eDriverType.Oracle:
									command.CommandText = "BEGIN execute immediate 'drop table " + mDatabaseTable + " purge'; EXCEPTION WHEN others THEN IF SQLCODE != -942 THEN RAISE; END IF; END;";
									break;

								case eDriverType.SQLServerODBC:
									command.CommandText = "IF EXISTS(SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + mDatabaseTable + "') DROP TABLE " + mDatabaseTable;
									break;

								case eDriverType.MySql:
								default:
									command.CommandText = "DROP TABLE IF EXISTS " + mDatabaseTable + ";";
									break;
							}
							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							command.ExecuteNonQuery();
						}
					}
					catch (Exception e)
					{
						LogODBCException(e);
					}
				}
			}
			finally
			{
				log.Dispose();
			}
		}

		private bool DoesTableExist()
		{
			LogEntryExit log = new LogEntryExit(mLogSource);
			try
			{ 
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					try
					{ 
						using (DbCommand command = conn.CreateCommand())
						{
							switch (mDriverType)
							{
								case eDriverType.Oracle:
									command.CommandText = "SELECT table_name FROM all_tables WHERE table_name = " + mDatabaseTable;
									break;

								case eDriverType.SQLServerODBC:
									command.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + mDatabaseTable + "'";
									break;

								case eDriverType.MySql:
								default:
									command.CommandText = "SELECT table_name FROM information_schema.tables WHERE table_name = '" + mDatabaseTable + "'";
									break;
							}
							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								return results.HasRows;
							}
						}
					}
					catch (Exception e)
					{
						LogODBCException(e);
						return false;
					}
				}
			}
			finally
			{
				log.Dispose();
			}
		}

		/// <summary>
		/// Gets/Sets the categories of log messages this sink accepts.
		/// </summary>		
		public LogCategory EnabledCategories
		{
			get 
			{
				return mEnabledCategories;
			}
			set
			{
				// The two equipment-message categories are always masked out, so they can never be
				// enabled, even when the caller sets them.
				mEnabledCategories = value & ~LogCategory.EquipmentMessageReceiving & ~LogCategory.EquipmentMessageSending;
			}
		}

        /// <summary>
        /// Event handler to detect which categories we are currently interested in.
        /// </summary>
        /// <param name="logCategory"></param>
        /// <returns>true if the LogSink is interested in events with this category, false otherwise.
        /// False indicates that the event will not be passed to the Write(LogMessage) method.</returns>
        public bool IsCategoryEnabled(LogCategory logCategory)
		{
			// A category is enabled when any of its bits overlaps the enabled set.
			return (logCategory & this.mEnabledCategories) != 0 ? true : false;
		}

		/// <summary>
		/// Write a single log message. Must be thread-safe.
        /// This call will only be invoked within an Enter-Exit pair.
        /// </summary>
        /// <param name="message">the log message to write</param>
        /// <returns>true if the call succeeded, false if the call failed and the message was not written, and the message should be resubmitted.</returns>
        public bool Write(LogMessage message)
		{
			// A null or filtered-out message reports success so that the caller does not resubmit
			// it.
			if (message == null || !IsCategoryEnabled(message.Category))
			{
				return true;
			}
			return Write(new LogMessage[]{ message }) == 1;
		}

		/// <summary>
		/// Write an array of messages. Must be thread-safe.
        /// This call will only be invoked within an Enter-Exit pair.
        /// </summary>
        /// <param name="messages">the array of log message sot write</param>
        /// <returns>the number of messages written.</returns>
        public int Write(LogMessage[] messages)
		{
			// This returns 0 until the connect thread has opened the insert connection and set
			// mInsertInProgress. Any logged database error clears that flag again.
			if (messages == null || mInsertConnection == null || String.IsNullOrEmpty(mDatabaseTable) || !mInsertInProgress)
			{
				return 0;
			}
			try
			{ 
				StringBuilder cmd = new StringBuilder();
				List<string> values = new List<string>();
				// Oracle selects each row from DUAL and takes one sequence value per row.
				String strSingle = "SELECT {1}, {2}, {3}, {4}, {5} FROM DUAL ";
				if (mDriverType == eDriverType.Oracle)
				{
					cmd.AppendFormat("INSERT INTO {0} (ID, timestamp, process, source, type, message) SELECT ccfLogIncrementId.nextval, r.* FROM ( ", mDatabaseTable);
				}
				else
				{
					cmd.AppendFormat("INSERT INTO  {0} (timestamp, process, source, type, message) VALUES ", mDatabaseTable);
				}
				int lines = 0;
				foreach (LogMessage message in messages)
				{
					if (message != null)
					{ 
						if (IsCategoryEnabled(message.Category))
						{
							lines++;
							// The multi-row VALUES form of MySQL and SQL Server needs commas.
							// Oracle rows are joined by UNION ALL.
							if (lines != 1)
							{
								if (mDriverType == eDriverType.MySql || mDriverType == eDriverType.SQLServerODBC)
								{
									cmd.Append(", ");
								}
								else
								{
									cmd.Append("UNION ALL ");
								}
							}
						
							String rowValue = null;
							if (message.Message != null)
								rowValue = message.Message.Length > 512 ? message.Message.Substring(0, 512) : message.Message;
					
							if (mDriverType == eDriverType.Oracle)
							{
								// Each selected row binds its own values.
								cmd.AppendFormat(strSingle, mDatabaseTable, message.UtcTimestamp, AddParameter(mInsertConnection, values, message.SourceProcess), AddParameter(mInsertConnection, values, message.Source), AddParameter(mInsertConnection, values, message.Type), AddParameter(mInsertConnection, values, rowValue));
							}
							else
							{	// supports multiple rows at once. 
								// The timestamp is written as a literal number. Only the four
								// string fields are bound as parameters.
								cmd.AppendFormat("({0}, {1}, {2}, {3}, {4})", message.UtcTimestamp, AddParameter(mInsertConnection, values, message.SourceProcess), AddParameter(mInsertConnection, values, message.Source), AddParameter(mInsertConnection, values, message.Type), AddParameter(mInsertConnection, values, rowValue));
							}
						}
					}
				}
				if (mDriverType == eDriverType.Oracle)
				{
					// Closes the rows selected from DUAL; the Oracle client takes no trailing
					// semicolon.
					cmd.Append(") r");
				}
				// If every message was filtered out, no command is sent, but the method still
				// reports the full array length below. A failed insert reports none written.
				if (lines > 0 && !ExecuteInsertCommand(cmd.ToString(), values))
				{
					return 0;
				}
				DateTime now = DateTime.UtcNow;
				TimeSpan elapsed = now - lastCleaned;
				// Cleanup runs at most once every 12 hours. lastCleaned starts at MinValue, so the
				// first successful write triggers it. lastCleaned is updated before queueing, and
				// the delete cutoffs are measured from it.
				if (elapsed.TotalHours > 12)
				{ 
					lastCleaned = now;
					// Clean up old entries in the background
					ThreadPool.QueueUserWorkItem(new WaitCallback(this.MaintainDBClean), this);
				}
				// This counts all array entries, including nulls and filtered ones, not only the
				// rows that were inserted.
				return messages.Length;
			}
			catch (Exception e)
			{
				LogODBCException(e);
				return 0;
			}
		}

		#endregion

		#region Connection Management

		/// <summary>
		/// Thread process that opens the database connection whenever a reconnect is requested.
		/// </summary>
		public void ConnectThreadProc()
		{
			// The connect thread uses en-US formatting, so any numbers it formats into SQL are not
			// affected by the host culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			WaitHandle[] waitHandles = new WaitHandle[] { mDisposeSignal, ConnectSignal };
			bool halt = false;
			while (!halt)
			{
				try
				{
					// Index 0 is dispose and index 1 is the connect request. WaitAny returns the
					// lowest signalled index, so a pending dispose is seen even while
					// ConnectSignal stays set.
					int whichHandle = System.Threading.WaitHandle.WaitAny(waitHandles);
					switch (whichHandle)
					{
						case 1:
							Open();
							// After a failed Open the signal stays set, so the loop retries every
							// 100 ms until a connection is established.
							if (!mInsertInProgress)
							{
								System.Threading.Thread.Sleep(100);
							}
							else
							{
								// The signal is cleared only after success. LogODBCException sets
								// it again on the next database error, which triggers a reconnect.
								ConnectSignal.Reset();
							}
							break;
						case 0:
							halt = true;
							break;
						default:
							break;
					}
				}
				catch (Exception ex)
				{
					Log.WriteExceptionCatch(mLogSource, ex);
				}
			}
		}


		/// <summary>
		/// Open the database connection and verify that the table is present. 
        /// To use this method, the calling thread should Enter the LogSink. 
        /// Be sure to Exit the LogSink when finished.
        /// This method is thread safe, but must be invoked within an Enter-Exit pair. 
        /// </summary>
        public void Open()
		{
			// Prevent log writes from using this database until at least the table is verified.
			mInsertInProgress = false;

			// The factory lookup throws for an unregistered provider name. That exception is
			// caught and logged by ConnectThreadProc, and the request is retried.
			DbProviderFactory factory = DbProviderFactories.GetFactory(provider);

			lock (mLockConnect)
			{
				// The old connection is closed before it is replaced, so only one insert
				// connection is open at a time.
				if (mInsertConnection != null)
				{
					mInsertConnection.Close();
				}
				//open the database connection
				mInsertConnection = factory.CreateConnection();
				if (mInsertConnection != null)
				{
					mInsertConnection.ConnectionString = mConnection;
					try
					{
						Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Opening dbInsertConnection");
						mInsertConnection.Open();
						// Writes are allowed as soon as the connection opens, before the table
						// probe below has finished.
						mInsertInProgress = true;

						// Check the first record in the table
						DbCommand testcommand = mInsertConnection.CreateCommand();
						switch (mDriverType)
						{
							case eDriverType.Oracle:
								testcommand.CommandText = "select * from " + mDatabaseTable + " where rownum=1";
								break;
							case eDriverType.MySql:
								testcommand.CommandText = "select * from " + mDatabaseTable + " limit 1";
								break;
							case eDriverType.SQLServerODBC:
								testcommand.CommandText = "select top 1 * from " + mDatabaseTable + " ";
								break;
						}
						bool tableCreated = false;
						try
						{
							// Any failure of this probe is taken to mean that the table is
							// missing, so the DDL is run in its place.
							DbDataReader testreader = testcommand.ExecuteReader();
							testreader.Close();
						}
						catch (Exception exe)
						{
							exe.GetType();
							// If the table exists but the probe failed for another reason, the
							// CREATE also throws. Only a DbException is caught below.
							testcommand.CommandText = SpecifiedDDIDatabaseTableDDL();
							testcommand.ExecuteNonQuery();
							tableCreated = true;
						}

						// See if the table has our sequence trigger for incrementing the entries. 
						if (mDriverType == eDriverType.Oracle)
						{
							testcommand = mInsertConnection.CreateCommand();
							// The sequence is dropped and recreated only with a new table, so
							// Oracle IDs keep counting across reconnects; the create then fails
							// while the sequence exists. The drop fails silently when no sequence
							// exists.
							testcommand.CommandText = "drop sequence ccfLogIncrementId";
							try
							{
								if (tableCreated)
								{
									testcommand.ExecuteNonQuery();
								}
							}
							catch
							{
							}
							testcommand = mInsertConnection.CreateCommand();
							testcommand.CommandText = "create sequence ccfLogIncrementId minvalue 1 start with 1 increment by 1 cache 10";
							try
							{
								testcommand.ExecuteNonQuery();
							}
							catch (Exception e)
							{
								Log.WriteExceptionCatch(mLogSource, e);
							}
						}

					}
					catch (DbException ex)
					{
						Log.WriteExceptionCatch(mLogSource, ex);
					}
				}
			}
		}

		/// <summary>
		/// This method executes a common non-query command against the database.
		/// </summary>
		/// <param name="strSQLCommand">SQL command to execute against the database</param>
		private void ExecuteNonQuery(string strSQLCommand)
		{
			using (DbConnection conn = GetConnection())
			{
				if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
				{
					// A connection that cannot be opened throws from GetConnection before this
					// check is reached.
					throw new System.InvalidOperationException("Database not connected");
				}
				using (DbCommand command = conn.CreateCommand())
				{
					command.CommandText = strSQLCommand;
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
        /// This method is similar to the ExecuteNonQuery, but is intended for inserts only. It uses the
        /// insert connection and reports the result through the WriteResult event.
        /// We don't know why, but we have to take out the lock in this method. 
        /// </summary>
        /// <param name="sqlCommand">SQL insert command to execute in the database</param>
        private void ExecuteInsertCommand(string sqlCommand)
		{
			// This forwards with an empty value list, so the SQL must contain no parameter
			// markers.
			ExecuteInsertCommand(sqlCommand, new List<string>());
		}

		/// <summary>
		/// Executes an insert command with bound values on the insert connection
		/// and reports the result through the WriteResult event.
		/// </summary>
		/// <param name="sqlCommand">SQL insert command to execute in the database</param>
		/// <param name="values">values bound, in order, to the parameter markers of the command</param>
		/// <returns>true if the insert succeeded</returns>
		private bool ExecuteInsertCommand(string sqlCommand, List<string> values)
		{
			// Set this variable on success.
			WriteResultEventArgs wre = failedWriteResultEventArgs;

			DbCommand command;
			// The lock only guards reading mInsertConnection while Open may be replacing it. The
			// command itself runs outside the lock.
			lock (mLockConnect)
			{
				// This throws if mInsertConnection is null. Write's caller catches it and logs it
				// through LogODBCException.
				command = mInsertConnection.CreateCommand();
			}
			if (command != null)
			{
				command.CommandText = sqlCommand;
				BindParameters(command, values);
				int retry = 0;
				// With retries set to 1, the command is attempted once. Raising the value retries
				// only after an exception, not after a zero row count.
				int retries = 1;
				while (retry < retries)
				{ 
					try
					{ 
						int res = command.ExecuteNonQuery();
						// A write counts as successful only when at least one row was affected.
						// Zero rows without an exception still reports failure.
						if (res > 0)
						{
							wre = succeededWriteResultEventArgs;
						}
                        break; // Just once
                    }
                    catch (Exception ex)
                    {
                        Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Insert command failed: " + sqlCommand);
                        LogODBCException(ex);
                        retry++;
					}
				}
				command.Dispose();
			}
			// WriteResult is raised on every call, and the same two shared argument instances are
			// reused each time.
			CxEventHandler.Invoke(mWriteResult, this, wre);
			return wre.Succeeded;
		}

		/// <summary>
		/// Log an exception. This method (or externaly called methods) should surround all ODBC calls.
		/// which seem to throw exceptions with regularity. 
		/// </summary>
		/// <param name="ex">exception to log</param>
		private void LogODBCException(Exception ex)
		{
			// Clearing the flag makes Write return 0 until the connect thread has reopened the
			// connection.
			mInsertInProgress = false;
			Log.WriteExceptionCatch(mLogSource, ex);
			ConnectSignal.Set();
		}

		#endregion

		#region Database Maintainer

		// Background work item that removes old entries from the table
		private void MaintainDBClean(object arg)
		{
			try
			{
				DeleteOldEntries();
				DeleteOldRecordByType();
			}
			catch (Exception ex)
			{
				Log.WriteExceptionCatch(mLogSource, ex);
			}
		}

		private void DeleteOldEntries()
		{
			string[] typesToRetain;
			int[] daysToPersist;

			// The retention list is copied first, so the loop works on a snapshot rather than the
			// live collection.
			mMessagePersistence.CopyTo(out typesToRetain, out daysToPersist);

			if (typesToRetain == null || daysToPersist == null || typesToRetain.Length != daysToPersist.Length)
				return;

			for (int i = 0; i < typesToRetain.Length; i++)
			{
				// A retention of zero or fewer days skips the type, so its rows are never deleted
				// by this pass.
				if (daysToPersist[i]>0)
				{
					// The cutoff is measured from the last cleanup time. For example, with 30 days
					// and a cleanup at noon on day 40, rows stamped before noon on day 10 are
					// deleted.
					System.DateTime deleteTime = lastCleaned.AddDays(-daysToPersist[i]);
					try
					{
						DeleteMessages(typesToRetain[i], deleteTime);
					}
					catch(System.InvalidOperationException)
					{
						// The sql failed - there is no point retrying with that sql 
						break;
					}
				}
				
			}
		}

		private void DeleteOldRecordByType()
		{
			//If there is a persit value attached to this database too
			if (mlDefaultMessagePersistence != -1)
			{
				System.DateTime deleteTime = lastCleaned.AddDays(-mlDefaultMessagePersistence);
				try
				{
					//get all types in the table
					string[] cats = QueryTypes();
					foreach (string strCat in cats)
					{
						//if it is not in the list then delete it
						if (!mMessagePersistence.ContainsKey(strCat))
							DeleteMessages(strCat, deleteTime);
					}
				}
				catch (System.InvalidOperationException)
				{
					// The sql failed - there is no point retrying with that sql 
				}
			}
			
		}

		#endregion

		#region Database Access

		/////// Executive commands

		/// <summary>
        /// Delete records from this table tht are older tht a certain date/time.
        /// </summary>
        /// <param name="type">the message type, or null to delete all messages.</param>
        /// <param name="deleteTime">the date/time - delete messages before tht date/time.</param>
        public void DeleteMessages(string type, DateTime deleteTime)
		{
			using (DbConnection conn = GetConnection())
			{
				if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
				{
					throw new System.InvalidOperationException("Database not connected");
				}
				List<string> values = new List<string>();
				string deletecmd;
				// A null or empty type deletes rows of all types that are older than the cutoff.
				if (!String.IsNullOrEmpty(type))
				{ 
					// The cutoff is compared as a Windows file time, so it only matches rows whose
					// timestamp column uses that scale.
					deletecmd = String.Format("DELETE FROM {0} WHERE (type = {1} AND timestamp < {2})", mDatabaseTable, AddParameter(conn, values, type), deleteTime.ToFileTime());
				}
				else
				{ 
					deletecmd = String.Format("DELETE FROM {0} WHERE (timestamp < {1})", mDatabaseTable, deleteTime.ToFileTime());
				}
				using (DbCommand command = conn.CreateCommand())
				{
					command.CommandText = deletecmd;
					BindParameters(command, values);
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Unimplemented
		/// </summary>
		/// <param name="id">ignored</param>
		/// <param name="annotation">ignored</param>
		[Obsolete("Annotation has been removed from the log table")]
		public void Annotate(int id, string annotation)
		{}

		///////////// Query commands

		/// <summary>
		/// Get a list of all types present in the table.
		/// </summary>
		/// <returns>the types, or null if they cannot be queried. Check for exception. </returns>
		public string[] QueryTypes()
		{
			// Errors are logged, the reconnect is triggered, and the error is then rethrown. This
			// method never returns null.
			using(LogEntryExit log = new LogEntryExit(mLogSource))
			{ 
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					try
					{ 
						using (DbCommand command = conn.CreateCommand())
						{ 
							command.CommandText = "SELECT DISTINCT type FROM " + mDatabaseTable;

							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								List<String> retVal = new List<String>();
								while (results.Read())
								{
									retVal.Add((String)results["type"]);
								}
								return retVal.ToArray();
							}
						}
					}
					catch (Exception e)
					{
						LogODBCException(e);
						throw e;
					}
				}
			}
		}

		/// <summary>
		/// Get a list of all sources present in the table.
		/// </summary>
		/// <returns>the sources, or null if they cannot be queried. Check for exception. </returns>
		public string[] QuerySources()
		{
			using(LogEntryExit log = new LogEntryExit(mLogSource))
			{ 
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					using (DbCommand command = conn.CreateCommand())
					{ 
						command.CommandText = "SELECT DISTINCT source FROM " + mDatabaseTable;

						// Set the query timeout
						int timeout_sec = mlQueryTimeout;
						if (timeout_sec > 0)
							command.CommandTimeout = timeout_sec;

						using (DbDataReader results = command.ExecuteReader())
						{
							List<String> retVal = new List<String>();
							while (results.Read())
							{
								retVal.Add((String)results["source"]);
							}
							return retVal.ToArray();
						}
					}
				}
			}
		}

		
		/// <summary>
		/// Query the bounding times of this table. Begin is always less than end.
		/// </summary>
		/// <param name="begin">output - the bounding query time of the earliest entry in the table.</param>
		/// <param name="end">output - the bounding query time of the latest entry in the table.</param>
		public void QueryTimes(out long begin, out long end)
		{
			LogEntryExit log = new LogEntryExit(mLogSource);
			try
			{ 
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					try
					{
						using (DbCommand command = conn.CreateCommand())
						{
							command.CommandText = "SELECT MIN(timestamp) FROM " + mDatabaseTable;

							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								if (results.Read() && !results.IsDBNull(0))
								{
									// MIN and MAX always return one row. A null aggregate on an
									// empty table gives 0.
									begin = (Int64)results[0];
								}
								else
								{
									begin = 0;
								}
							}
						}
						using (DbCommand command = conn.CreateCommand())
						{
							command.CommandText = "SELECT MAX(timestamp) FROM " + mDatabaseTable;

							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								if (results.Read() && !results.IsDBNull(0))
								{
									end = (Int64)results[0];
								}
								else
								{
									end = 0;
								}
							}
						}
					}
					catch (Exception e)
					{
						LogODBCException(e);
						begin = 0;
						end = 0;
						throw;
					}
				}
			}
			finally
			{
				log.Dispose();
			}
		}

		/// <summary>
		/// Query the database, returning messages that match a set of criteria.
		/// </summary>
		/// <param name="types">array of Types to match, or null to match all types</param>
		/// <param name="sources">array of sources to match, or null to match all sources</param>
		/// <param name="messageLike">string to match against message, using the SQL "%" as wildcard, or null to match all messages. Example: "%main%" </param>
		/// <param name="select">which field to return as a string (all select types are implicitly cast</param>
		/// <param name="after">entries before this query time are ignored, or 0 for no lower bound</param>
		/// <param name="before">entries after this query time are ignored, or 0 for no upper bound</param>
		/// <returns>array of messages that match the query, in date order.</returns>
		public string[] QueryData(string[] types, string[] sources, string messageLike, string select, long after, long before)
		{
			using(LogEntryExit log = new LogEntryExit(mLogSource))
			{ 
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					// The limit is read once, so a concurrent change to QueryLimit does not split
					// one query between two values.
					int lim = this.mlQueryLimit;
					try
					{ 
						ValidateArray(types, "types");
						ValidateArray(sources, "sources");
						// A null or empty select becomes "message", the column the statement
						// returns.
						if (string.IsNullOrEmpty(select))
						{
							select = "message";
						}

						StringBuilder sqlCommand = new StringBuilder();
						switch (mDriverType)
						{
							case eDriverType.SQLServerODBC:
								if (lim > 0)
									sqlCommand.AppendFormat("SELECT TOP {0} {1} FROM {2} ", lim, select, mDatabaseTable);
								else
									sqlCommand.AppendFormat("SELECT {0} FROM {1} ", select, mDatabaseTable);
								break;
							case eDriverType.MySql:
								sqlCommand.AppendFormat("SELECT {0} FROM {1} ", select, mDatabaseTable);
								break;
							case eDriverType.Oracle:
								// The limit wraps the ordered query, as in Query.
								if (lim > 0)
									sqlCommand.AppendFormat("SELECT {0} FROM ( SELECT * FROM {1} ", select, mDatabaseTable);
								else
									sqlCommand.AppendFormat("SELECT {0} FROM {1} ", select, mDatabaseTable);
								break;
						}
						List<string> values = new List<string>();
						String WhereOrAnd = "WHERE ";
						if (types != null && types.Length > 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							for (int i = 0; i < types.Length; i++)
							{
								if (i != 0)
								{
									sqlCommand.Append("OR ");
								}
								sqlCommand.AppendFormat("type = {0} ", AddParameter(conn, values, types[i]));
							}
							sqlCommand.Append(") ");
						}
						if (sources != null && sources.Length > 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							for (int i = 0; i < sources.Length; i++)
							{
								if (i != 0)
								{
									sqlCommand.Append("OR ");
								}
								sqlCommand.AppendFormat("source = {0} ", AddParameter(conn, values, sources[i]));
							}
							sqlCommand.Append(") ");
						}
						if (!String.IsNullOrEmpty(messageLike))
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.AppendFormat("( message LIKE {0} ) ", AddParameter(conn, values, messageLike));
						}

						// Both bounds are exclusive, and 0 means no bound on that side.
						if (after != 0 || before != 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							if (after != 0)
							{
								sqlCommand.AppendFormat("timestamp > {0} ", after);
							}
							if (after != 0 && before != 0)
							{
								sqlCommand.Append("AND ");
							}
							if (before != 0)
							{
								sqlCommand.AppendFormat("timestamp < {0} ", before);
							}
							sqlCommand.Append(") ");
						}
						// Ordering by ID returns rows in insertion order.
						sqlCommand.Append("ORDER BY ID ");
						switch (mDriverType)
						{
							case eDriverType.Oracle:
								if (lim > 0)
								{
									sqlCommand.AppendFormat(") WHERE ROWNUM <={0} ", lim);
								}
								break;
							case eDriverType.MySql:
								if (lim > 0)
								{
									sqlCommand.AppendFormat("LIMIT {0} ", lim);
								}
								break;
						}
						using (DbCommand command = conn.CreateCommand())
						{
							command.CommandText = sqlCommand.ToString();
							BindParameters(command, values);
							Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Query command: {0}", command.CommandText);

							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								List<String> retVal = new List<String>();
								while (results.Read())
								{
									// Only the first column is returned, as invariant text.
									retVal.Add(Convert.ToString(results[0], CultureInfo.InvariantCulture));
								}
								Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Returning {0} strings", retVal.Count);
								return retVal.ToArray();
							}
						}
					}
					catch (Exception e)
					{
						this.LogODBCException(e);
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Returns the distinct EPTHistory sources present in the table. 
		/// </summary>
		/// <param name="after">entries before this query time are ignored, or 0 for no lower bound</param>
		/// <param name="before">entries after this query time are ignored, or 0 for no upper bound</param>
		/// <returns>array of sources that match the query.</returns>
		public string[] QueryDistinctEPTSources(long after, long before)
		{
			using (LogEntryExit log = new LogEntryExit(mLogSource))
			{
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					try
					{
						StringBuilder sqlCommand = new StringBuilder();
						// Only sources that begin with "EPTHistory." are returned.
						sqlCommand.AppendFormat("SELECT DISTINCT SOURCE FROM {0} WHERE ( SOURCE like 'EPTHistory.%' )", mDatabaseTable);
						String WhereOrAnd = "AND";

						if (after != 0 || before != 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							if (after != 0)
							{
								sqlCommand.AppendFormat("timestamp > {0} ", after);
							}
							if (after != 0 && before != 0)
							{
								sqlCommand.Append("AND ");
							}
							if (before != 0)
							{
								sqlCommand.AppendFormat("timestamp < {0} ", before);
							}
							sqlCommand.Append(") ");
						}
						using (DbCommand command = conn.CreateCommand())
						{
							command.CommandText = sqlCommand.ToString();
							Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Query command: {0}", command.CommandText);

							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								List<String> retVal = new List<String>();
								while (results.Read())
								{
									retVal.Add((string)results[0]);
								}
								Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Returning {0} strings", retVal.Count);
								return retVal.ToArray();
							}
						}
					}
					catch (Exception e)
					{
						this.LogODBCException(e);
						throw;
					}
				}
			}
		}

		
		/// <summary>
		/// This builds the same filters as QueryData but returns whole rows. QueryLimit is applied
		/// per driver: TOP for SQL Server, LIMIT for MySQL, and an outer ROWNUM query for Oracle.
		/// </summary>
		public LogMessage[] Query(string[] types, string[] sources, string messageLike, long after, long before)
		{
			using(LogEntryExit log = new LogEntryExit(mLogSource))
			{ 
				using (DbConnection conn = GetConnection())
				{
					if (conn == null || String.IsNullOrEmpty(mDatabaseTable))
					{
						throw new System.InvalidOperationException("Database not connected");
					}
					int lim = this.mlQueryLimit;
					try
					{ 
						ValidateArray(types, "types");
						ValidateArray(sources, "sources");
						StringBuilder sqlCommand = new StringBuilder();
						switch (mDriverType)
						{
							case eDriverType.Oracle:
								if (lim > 0)
								{ 
									// Oracle's limit wraps the ordered query, so ROWNUM is applied
									// after ORDER BY and keeps the lowest IDs.
									sqlCommand.AppendFormat("SELECT * FROM ( SELECT * FROM {0} ", mDatabaseTable);
								}
								else
								{
									sqlCommand.AppendFormat("SELECT * FROM {0} ", mDatabaseTable);
								}
								break;
							case eDriverType.MySql:
								sqlCommand.AppendFormat("SELECT * FROM {0} ", mDatabaseTable);
								break;
							case eDriverType.SQLServerODBC:
								if (lim > 0)
								{ 
									sqlCommand.AppendFormat("SELECT TOP {0:D} * FROM {1} ", lim, mDatabaseTable);
								}
								else
								{
									sqlCommand.AppendFormat("SELECT * FROM {0} ", mDatabaseTable);
								}
								break;
						}
						List<string> values = new List<string>();
						String WhereOrAnd = "WHERE ";
						if (types != null && types.Length > 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							for (int i = 0; i < types.Length; i++)
							{
								if (i != 0)
								{
									sqlCommand.Append("OR ");
								}
								sqlCommand.AppendFormat("type = {0} ", AddParameter(conn, values, types[i]));
							}
							sqlCommand.Append(") ");
						}
						if (sources != null && sources.Length > 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							for (int i = 0; i < sources.Length; i++)
							{
								if (i != 0)
								{
									sqlCommand.Append("OR ");
								}
								sqlCommand.AppendFormat("source = {0} ", AddParameter(conn, values, sources[i]));
							}
							sqlCommand.Append(") ");
						}
						if (!String.IsNullOrEmpty(messageLike))
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.AppendFormat("( message LIKE {0} ) ", AddParameter(conn, values, messageLike));
						}

						if (after != 0 || before != 0)
						{
							sqlCommand.Append(WhereOrAnd);
							WhereOrAnd = "AND ";
							sqlCommand.Append("( ");
							if (after != 0)
							{
								sqlCommand.AppendFormat("timestamp > {0} ", after);
							}
							if (after != 0 && before != 0)
							{
								sqlCommand.Append("AND ");
							}
							if (before != 0)
							{
								sqlCommand.AppendFormat("timestamp < {0} ", before);
							}
							sqlCommand.Append(") ");
						}
						sqlCommand.Append("ORDER BY ID ");
						switch (mDriverType)
						{
							case eDriverType.Oracle:
								if (lim > 0)
								{
									sqlCommand.AppendFormat(") WHERE ROWNUM <={0} ", lim);
								}
								break;
							case eDriverType.MySql:
								if (lim > 0)
								{
									sqlCommand.AppendFormat("LIMIT {0} ", lim);
								}
								break;
						}
						using (DbCommand command = conn.CreateCommand())
						{
							command.CommandText = sqlCommand.ToString();
							BindParameters(command, values);
							Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Query command: {0}", command.CommandText);

							// Set the query timeout
							int timeout_sec = mlQueryTimeout;
							if (timeout_sec > 0)
								command.CommandTimeout = timeout_sec;

							using (DbDataReader results = command.ExecuteReader())
							{
								List<LogMessage> retVal = new List<LogMessage>();
								while (results.Read())
								{
									LogMessage message = new LogMessage();
									// ThreadId carries the database row ID, not a thread.
									message.ThreadId = results["ID"].ToString();
									message.UtcTimestamp = Convert.ToInt64(results["timestamp"]);
									// These casts throw on NULL columns, such as a row whose
									// process was left at the MySQL default of NULL.
									message.SourceProcess = (String)results["process"];
									message.Source = (String)results["source"];
									message.Type = (String)results["type"];
									message.Message = (String)results["message"];
									retVal.Add(message);
								}
								Log.WriteIfEnabled(LogCategory.Debug, mLogSource, "Returning {0} messages", retVal.Count);
								return retVal.ToArray();
							}
						}
					}
					catch (Exception e)
					{
						this.LogODBCException(e);
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Adds a value to the list of bound values and returns the parameter marker that refers to it.
		/// </summary>
		private string AddParameter(DbConnection connection, List<string> values, string value)
		{
			// Names follow the order of the calls: p0, p1, and so on. BindParameters rebuilds the
			// same names from list positions.
			string name = "p" + values.Count.ToString(CultureInfo.InvariantCulture);
			values.Add(value ?? String.Empty);
			// ODBC markers are positional "?", so the values must be added in the same order the
			// markers appear in the SQL text.
			if (connection is OdbcConnection)
			{
				return "?";
			}
			// Oracle uses ":p0" and the other providers use "@p0".
			return (mDriverType == eDriverType.Oracle ? ":" : "@") + name;
		}

		/// <summary>
		/// Binds the values, in order, to the parameters of a command.
		/// </summary>
		private void BindParameters(DbCommand command, List<string> values)
		{
			for (int i = 0; i < values.Count; i++)
			{
				string name = "p" + i.ToString(CultureInfo.InvariantCulture);
				DbParameter parameter = command.CreateParameter();
				// Oracle and ODBC parameter names carry no "@" prefix, while the others must match
				// the "@p0" markers.
				parameter.ParameterName = (command is OdbcCommand || mDriverType == eDriverType.Oracle) ? name : "@" + name;
				parameter.Value = values[i];
				command.Parameters.Add(parameter);
			}
		}

		/// <summary>
		/// A null or empty array is accepted and means no filter. A null or empty element throws an
		/// ArgumentException.
		/// </summary>
		private static void ValidateArray(string[] array, string arrayName)
		{
			if (arrayName == null)
			{
				throw new System.InvalidOperationException("Internal error in calling ValidateArray");
			}
			if (array != null && array.Length > 0)
			{
				for (int i = 0; i < array.Length; i++)
				{
					if (String.IsNullOrEmpty(array[i]))
					{
						throw new System.ArgumentException(arrayName + " array contains null or empty string");
					}
				}
			}
		}

		/// <summary>
		/// Event parameter for the WriteResult event
		/// </summary>
		public class WriteResultEventArgs : EventArgs
		{
			private readonly bool writeResult;
			/// <summary>
			/// Constructor for WriteResultEventArgs
			/// </summary>
			/// <param name="succeeded">True if the write command succeeded, false if an exception was caught.</param>
			public WriteResultEventArgs(bool succeeded)
			{
				this.writeResult = succeeded;
			}
		
			/// <summary>
			/// True if the write command succeeded, false if an exception was caught.
			/// </summary>
			public bool Succeeded
			{
				get { return this.writeResult; }
			}
		}
		#endregion
	}
}
