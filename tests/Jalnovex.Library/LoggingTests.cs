/*
 * Checks the logging library: category routing through the static Log.Sinks list, the file sink's
 * header, columns and size-based rollover, the memory and list-view sinks, and the spooling sink
 * that passes messages to another sink on its own thread. The spooling tests cover a stop and
 * restart, and a thread that is still busy when Dispose returns. Dispose clears the static sink
 * list and deletes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jalnovex.Library;
using Jalnovex.Library.Logging;
using Xunit;

namespace Tests.Jalnovex.Library
{
    public class LoggingTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Log.Sinks is static, so sinks left from one test would receive the next test's
            // messages.
            Log.Sinks.Clear();
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private static LogMessage Message(string text, DateTime utc)
        {
            return new LogMessage { Category = LogCategory.Information, UtcTimestamp = utc.ToFileTimeUtc(), ThreadId = "1",
                SourceProcess = "tests", Source = "source", Type = "Information", Message = text };
        }

        [Fact]
        public void LogReachesOnlySinksThatEnableTheCategory()
        {
            MemoryLogSink warnings = new MemoryLogSink { EnabledCategories = LogCategory.Warning | LogCategory.EntryExit };
            MemoryLogSink debug = new MemoryLogSink { EnabledCategories = LogCategory.Debug };
            Log.Sinks.Add(warnings);
            Log.Sinks.Add(debug);

            // No registered sink enables Error, so the check is false and the Error write below
            // reaches no sink.
            Assert.False(Log.IsCategoryEnabled(LogCategory.Error));
            // The arguments are formatted into the text before delivery, giving "pressure 3".
            new LogSource("pump").WriteIfEnabled(LogCategory.Warning, "pressure {0}", 3);
            Log.WriteIfEnabled(LogCategory.Error, "pump", "dropped");

            // FetchMessages also empties the sink, so the next fetch holds only the entry and exit
            // lines.
            LogMessage message = Assert.Single(warnings.FetchMessages());
            Assert.Equal("pressure 3", message.Message);
            Assert.Equal("pump", message.Source);
            Assert.Equal(LogCategory.Warning, message.Category);
            Assert.Empty(debug.GetMessages());

            // Both lines are written under EntryExit, which the warnings sink enables, and the
            // exit line comes when the scope is disposed.
            using (new LogEntryExit("pump", "Run"))
            {
            }
            string[] lines = warnings.FetchMessages().Select(m => m.Message).ToArray();
            Assert.Equal(2, lines.Length);
            // The entry line starts with the thread name that Translation.CurrentThreadName
            // returns.
            Assert.StartsWith("TID " + Translation.CurrentThreadName() + " Entering Run", lines[0]);
            Assert.Contains("Exiting Run after", lines[1]);
        }

        [Fact]
        public void FileSinkWritesHeaderAndLinesAndRollsOverBySize()
        {
            string longText = new string('x', 300);
            using (FileLogSink sink = new FileLogSink(folder, null, "machine"))
            {
                // The first message of 300 characters passes the 250-byte limit, so the second
                // message goes to a new file.
                sink.MaxFileSize = 250;
                sink.EnabledCategories = LogCategory.Information;
                DateTime first = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc);
                Assert.True(sink.Write(Message(longText, first)));
                Assert.True(sink.Write(Message("second", first.AddSeconds(1))));
                // Debug is not enabled, yet Write returns true and the batch Write counts the
                // message, so a disabled category is skipped without a failure result.
                Assert.False(sink.IsCategoryEnabled(LogCategory.Debug));
                LogMessage debug = Message("debug", first.AddSeconds(2));
                debug.Category = LogCategory.Debug;
                Assert.True(sink.Write(debug));
                Assert.Equal(1, sink.Write(new[] { debug }));

                // The first file passed the size limit and was closed; opening the second hands
                // it to the clean-up, which gzips it and then deletes it. The second stays open.
                string[] closed = new string[0];
                // Polls for up to five seconds, until one gzipped file exists and only one plain
                // log remains.
                for (int i = 0; i < 100 && (closed.Length == 0 || Directory.GetFiles(folder, "machine.*.log").Length > 1); i++)
                {
                    Thread.Sleep(50);
                    closed = Directory.GetFiles(folder, "machine.*.log.gz");
                }
                string gzipped = Assert.Single(closed);
                CxFile.Uncompress(gzipped, gzipped + ".txt");
                string[] lines = File.ReadAllLines(gzipped + ".txt");
                Assert.Equal("UtcTimestamp\tMicroseconds\tThreadId\tSourceProcess\tSource\tType\tMessage", lines[0]);
                // After the timestamp come microseconds, 000 for a whole-second time, then the
                // thread, process, source, type and message.
                Assert.Equal(new[] { "000", "1", "tests", "source", "Information", longText }, lines[1].Split('\t').Skip(1));
                string open = Assert.Single(Directory.GetFiles(folder, "machine.*.log"));
                // Shared read-write access is needed because the sink still has this file open.
                string[] openLines = CxFile.ReadAllLines(open, FileShare.ReadWrite);
                // The open file holds only the header and the second message; the Debug one was
                // not written.
                Assert.Equal(2, openLines.Length);
                Assert.EndsWith("\tsecond", openLines[1]);
            }
        }

        [Fact]
        public void MemoryAndListViewSinksKeepWhatTheyAreGiven()
        {
            MemoryLogSink memory = new MemoryLogSink { MaxSize = 10 };
            memory.Write(new[] { Message("a", DateTime.UtcNow), Message("b", DateTime.UtcNow) });
            Assert.Equal(new[] { "a", "b" }, memory.FetchMessages().Select(m => m.Message));
            Assert.Equal(0, memory.Count);

            using (ListView listView = new ListView())
            {
                // The first message shows because the sink's starting categories include
                // Information; once only Error is enabled, the second is dropped.
                ListViewLogSink sink = new ListViewLogSink { ListView = listView };
                sink.Write(Message("shown", DateTime.UtcNow));
                sink.EnabledCategories = LogCategory.Error;
                sink.Write(Message("hidden", DateTime.UtcNow));
                ListViewItem item = Assert.Single(listView.Items.Cast<ListViewItem>());
                // Subitem 1 holds the source and subitem 3 the message.
                Assert.Equal("source", item.SubItems[1].Text);
                Assert.Equal("shown", item.SubItems[3].Text);
            }
        }

        [Fact]
        public void SpoolingSinkDeliversOnItsOwnThread()
        {
            MemoryLogSink destination = new MemoryLogSink { MaxSize = 100 };
            int deliveringThread = 0;
            // Counts down once per message delivered, three in all from the two writes.
            CountdownEvent delivered = new CountdownEvent(3);
            destination.LiveLogMessages += (sender, e) =>
            {
                deliveringThread = Thread.CurrentThread.ManagedThreadId;
                delivered.Signal(e.GetMessages().Length);
            };
            using (SpoolingLogSink sink = new SpoolingLogSink(destination))
            {
                sink.Write(Message("1", DateTime.UtcNow));
                sink.Write(new[] { Message("2", DateTime.UtcNow), Message("3", DateTime.UtcNow) });
                Assert.True(delivered.Wait(5000));

                // Spooling starts again after its thread has been stopped.
                sink.StopSpoolingThread();
                Thread.Sleep(200);
                sink.StartSpoolingThread();
                // Reset(1) re-arms the counter for the one message written after the restart.
                delivered.Reset(1);
                sink.Write(Message("4", DateTime.UtcNow));
                Assert.True(delivered.Wait(5000));
            }
            // Checked after disposal, so the spooling thread is no longer writing
            // deliveringThread.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, deliveringThread);
            Assert.Equal(new[] { "1", "2", "3", "4" }, destination.GetMessages().Select(m => m.Message));
        }

        [Fact]
        public void SpoolingThreadThatOutlivesDisposeStillDelivers()
        {
            MemoryLogSink destination = new MemoryLogSink { MaxSize = 100 };
            ManualResetEvent entered = new ManualResetEvent(false);
            ManualResetEvent release = new ManualResetEvent(false);
            CountdownEvent delivered = new CountdownEvent(2);
            // The handler holds the spooling thread inside its first delivery until released, so
            // the second message waits in the spool while Dispose runs.
            destination.LiveLogMessages += (sender, e) =>
            {
                entered.Set();
                release.WaitOne();
                delivered.Signal(e.GetMessages().Length);
            };
            SpoolingLogSink sink = new SpoolingLogSink(destination);
            sink.Write(Message("1", DateTime.UtcNow));
            Assert.True(entered.WaitOne(5000));
            sink.Write(Message("2", DateTime.UtcNow));
            // Dispose gives up on the blocked thread after ten seconds.
            sink.Dispose();
            // Releasing after Dispose returns lets the thread that is still running deliver the
            // second message.
            release.Set();
            Assert.True(delivered.Wait(5000));
            // Both messages arrive in the order they were written.
            Assert.Equal(new[] { "1", "2" }, destination.GetMessages().Select(m => m.Message));
        }
    }
}
