using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Jalnovex.Library.Logging;
using Xunit;

namespace Tests.Jalnovex.Library
{
    // LogServer and ClientLogSink meet over net.tcp on 127.0.0.1:47811, as the test's config file
    // sets (WCF under Mono reads the endpoints once, so the port is fixed there).
    public class RemoteLoggingTests : IDisposable
    {
        public void Dispose()
        {
            Log.Sinks.Clear();
        }

        // WCF under Mono leaves a completed TransactionScope behind on the thread that calls the
        // service and its callbacks, which later database connections on that thread trip over;
        // the exchange therefore runs on a thread of its own.
        [Fact]
        public void ClientMessagesReachTheServerSinksAndCategoriesComeBack()
        {
            ExceptionDispatchInfo failure = null;
            Thread exchange = new Thread(() =>
            {
                try
                {
                    Exchange();
                }
                catch (Exception e)
                {
                    failure = ExceptionDispatchInfo.Capture(e);
                }
            });
            exchange.Start();
            exchange.Join();
            failure?.Throw();
        }

        private static void Exchange()
        {
            MemoryLogSink received = new MemoryLogSink { MaxSize = 400 };
            Log.Sinks.Add(received);
            using (LogServer server = new LogServer())
            {
                server.StartServiceHost();
                using (ClientLogSink client = new ClientLogSink())
                {
                    LogCategory pushed = LogCategory.None;
                    ManualResetEvent changed = new ManualResetEvent(false);
                    client.EnabledCategoriesChanged += (sender, e) => { pushed = e.EnabledCategories; changed.Set(); };

                    client.Write(new LogMessage { Category = LogCategory.Warning, UtcTimestamp = DateTime.UtcNow.ToFileTimeUtc(),
                        ThreadId = "7", SourceProcess = "TORVATRA", Source = "feeder", Type = "Warning", Message = "slot 4 empty" });
                    for (int i = 0; i < 100 && received.Count == 0; i++)
                    {
                        Thread.Sleep(100);
                    }
                    LogMessage message = Assert.Single(received.GetMessages());
                    Assert.Equal("slot 4 empty", message.Message);
                    Assert.Equal("feeder", message.Source);
                    Assert.Equal(LogCategory.Warning, message.Category);

                    server.EnabledCategories = LogCategory.Error | LogCategory.Warning;
                    Assert.True(changed.WaitOne(10000));
                    Assert.Equal(LogCategory.Error | LogCategory.Warning, pushed);
                    Assert.False(client.IsCategoryEnabled(LogCategory.Debug));

                    // Dispose sends what is still spooled before it lets the service go.
                    for (int i = 0; i < 300; i++)
                    {
                        client.Write(new LogMessage { Category = LogCategory.Warning, Message = "line " + i });
                    }
                    client.Dispose();
                    Assert.Equal(300, received.GetMessages().Count(m => m.Message.StartsWith("line ")));
                }
            }
        }
    }
}
