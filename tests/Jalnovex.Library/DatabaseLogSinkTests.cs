/*
 * Runs DatabaseLogSink against a live database. The constructor reserves a loopback port, creates
 * a data folder and a server, waits for its socket, then creates the machine database and a logger
 * account that the sink uses over TCP. The test writes three messages, queries them by type,
 * source, text pattern and time, reads distinct values and the time range, deletes by type and
 * then everything, and finally drops the table to force a failed insert. Dispose shuts the server
 * down, kills it if it is still running, and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Jalnovex.Library.Logging;
using Xunit;

namespace Tests.Jalnovex.Library
{
    // Starts its own MariaDB server (Debian's mariadb-server) on a free loopback port with a
    // temporary data folder, and stops it after the test.
    public class DatabaseLogSinkTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string socket;
        private readonly int port;
        private readonly Process server;

        /// <summary>
        /// Runs a tool to completion and fails the test with its combined output when the exit code
        /// is not zero.
        /// </summary>
        private static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, program + " failed: " + output);
                return output;
            }
        }

        public DatabaseLogSinkTests()
        {
            socket = Path.Combine(folder, "mysqld.sock");
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // server can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string data = Path.Combine(folder, "data");
            // --no-defaults keeps any option files on the system from changing the setup.
            Run("mariadb-install-db", "--no-defaults --user=root --auth-root-authentication-method=normal --skip-test-db --datadir=" + data);
            server = Process.Start(new ProcessStartInfo("/usr/sbin/mariadbd", string.Format(
                "--no-defaults --user=root --skip-log-bin --datadir={0} --socket={1} --pid-file={2}/mysqld.pid --bind-address=127.0.0.1 --port={3}",
                data, socket, folder, port)) { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is redirected and read asynchronously into a handler that does
            // nothing, so the server's messages are consumed and dropped.
            server.ErrorDataReceived += (sender, e) => { };
            server.BeginErrorReadLine();
            // Waits up to 100 × 100 ms, ten seconds, for the socket file that the server creates.
            for (int i = 0; i < 100 && !File.Exists(socket); i++)
            {
                Thread.Sleep(100);
            }
            Run("mariadb", "--no-defaults -uroot --socket=" + socket + " -e \"CREATE DATABASE machine; " +
                "CREATE USER 'logger'@'127.0.0.1' IDENTIFIED BY 'secret'; GRANT ALL ON machine.* TO 'logger'@'127.0.0.1';\"");
        }

        public void Dispose()
        {
            try
            {
                // Shutdown is asked for through the client first; the finally block still kills
                // the server and removes the folder if this throws or the wait times out.
                Run("mariadb", "--no-defaults -uroot --socket=" + socket + " -e SHUTDOWN");
                server.WaitForExit(10000);
            }
            finally
            {
                if (!server.HasExited)
                {
                    server.Kill();
                }
                Directory.Delete(folder, true);
            }
        }

        private static LogMessage Message(long stamp, string type, string source, string text)
        {
            return new LogMessage { Category = LogCategory.Information, UtcTimestamp = stamp, ThreadId = "1",
                SourceProcess = "TORVATRA", Source = source, Type = type, Message = text };
        }

        [Fact]
        public void MessagesAreWrittenQueriedAndDeleted()
        {
            // Timestamps are FILETIME ticks, and the messages are 10 ticks apart, so their order
            // and the time range can be checked exactly.
            long now = DateTime.UtcNow.ToFileTime();
            LogMessage[] messages =
            {
                Message(now, "Information", "feeder", "slot 12 loaded"),
                Message(now + 10, "Warning", "nozzle", "nozzle 3 blocked"),
                Message(now + 20, "Information", "feeder", "slot 13 loaded")
            };
            DatabaseLogSink sink = new DatabaseLogSink("MySqlConnector",
                "Server=127.0.0.1;Port=" + port + ";Database=machine;User ID=logger;Password=secret;SslMode=None", "machine_log");
            bool written = false;
            // Handlers can run more than once, and written stays true once any write has
            // succeeded.
            sink.WriteResult += (sender, e) => written |= e.Succeeded;

            // The sink connects and creates its table on its own thread; until then queries throw
            // and writes return 0.
            for (int i = 0; i < 200 && !written; i++)
            {
                Thread.Sleep(100);
                try
                {
                    sink.QueryTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                sink.Write(messages);
            }
            Assert.True(written);

            // Null filters and zero times apply no restriction, so this returns both feeder
            // messages in time order.
            LogMessage[] feeder = sink.Query(null, new[] { "feeder" }, null, 0, 0);
            Assert.Equal(new[] { "slot 12 loaded", "slot 13 loaded" }, feeder.Select(m => m.Message));
            Assert.Equal("TORVATRA", feeder[0].SourceProcess);
            Assert.Equal(now + 20, feeder[1].UtcTimestamp);
            // The text filter is a SQL LIKE pattern: %blocked matches the nozzle message, and
            // begin is set to now.
            Assert.Single(sink.Query(new[] { "Warning" }, null, "%blocked", now, 0));

            // QueryData returns one column as strings: the message when no column is named,
            // otherwise the named source or timestamp column.
            Assert.Equal(new[] { "nozzle 3 blocked" }, sink.QueryData(new[] { "Warning" }, null, null, null, 0, 0));
            Assert.Equal(new[] { "feeder", "feeder" }, sink.QueryData(null, null, "slot%", "source", 0, 0));
            Assert.Equal(new[] { (now + 10).ToString() }, sink.QueryData(new[] { "Warning" }, null, null, "timestamp", 0, 0));
            // Distinct values come back in no fixed order, so they are sorted before comparing.
            Assert.Equal(new[] { "Information", "Warning" }, sink.QueryTypes().OrderBy(t => t));
            Assert.Equal(new[] { "feeder", "nozzle" }, sink.QuerySources().OrderBy(t => t));
            long begin, end;
            sink.QueryTimes(out begin, out end);
            Assert.Equal(now, begin);
            Assert.Equal(now + 20, end);

            // A time one day ahead covers everything written. The Warning type is removed first,
            // and a null type then removes all the rest.
            sink.DeleteMessages("Warning", DateTime.Now.AddDays(1));
            Assert.Equal(new[] { "Information" }, sink.QueryTypes());
            sink.DeleteMessages(null, DateTime.Now.AddDays(1));
            Assert.Empty(sink.Query(null, null, null, 0, 0));

            // An insert that fails reports nothing written, so the caller resubmits.
            Run("mariadb", "--no-defaults -uroot --socket=" + socket + " -e \"DROP TABLE machine.machine_log\"");
            Assert.Equal(0, sink.Write(messages));
        }
    }
}
