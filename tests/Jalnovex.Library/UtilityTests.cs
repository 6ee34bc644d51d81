/*
 * Exercises the library's general helpers through xUnit facts that each build their own inputs and
 * share no state: concurrent collections, XML and text conversions, gzip file copies, a serial
 * work queue, a service locator, registry-backed configuration and the input dialog. Some tests
 * reach outside the process: a GUID-named temp folder, a key under HKEY_CURRENT_USER and modal
 * forms, each removed or closed at the end of a passing run. The app-settings checks expect
 * Tests.Count and Tests.Category to be present in the test's configuration file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jalnovex.Library;
using Jalnovex.Library.Collections;
using Jalnovex.Library.Logging;
using Microsoft.Win32;
using Xunit;

namespace Tests.Jalnovex.Library
{
    public class UtilityTests
    {
        [Fact]
        public void ThreadSafeCollectionsKeepEveryItemAddedConcurrently()
        {
            // Each of the thousand iterations adds i to all three collections from pool threads,
            // so the counts reach 1000 only if no concurrent add is lost.
            CxList<int> list = new CxList<int>();
            CxQueue<int> queue = new CxQueue<int>();
            CxSortedList<int, string> sorted = new CxSortedList<int, string>();
            Parallel.For(0, 1000, i =>
            {
                list.Add(i);
                queue.Enqueue(i);
                sorted.Add(i, i.ToString());
            });
            Assert.Equal(1000, list.Count);
            // Parallel.For gives no order, so the list is sorted before it is compared with
            // 0..999.
            Assert.Equal(Enumerable.Range(0, 1000), list.ToArray().OrderBy(i => i));
            Assert.Equal(1000, queue.Count);
            Assert.Equal("999", sorted[999]);
            // Keys 0..999 are each present once, so in key order key 500 sits at index 500.
            Assert.Equal(500, sorted.IndexOfKey(500));
            // Remove returns true for an item that is present, and since 7 was added once,
            // Contains is false afterwards.
            Assert.True(list.Remove(7));
            Assert.False(list.Contains(7));
        }

        [Fact]
        public void SerializableDictionaryRoundTripsThroughXml()
        {
            Dictionary<string, int> source = new Dictionary<string, int> { { "front", 1 }, { "back", 2 } };
            using (MemoryStream stream = new MemoryStream())
            {
                CxSerializableDictionary<string, int>.Write(stream, source);
                // The stream is rewound after Write; without it Read would start at the end.
                stream.Position = 0;
                Assert.Equal(source, CxSerializableDictionary<string, int>.Read(stream));
            }
            // A root element with no entries reads back as an empty dictionary rather than
            // failing.
            using (MemoryStream empty = new MemoryStream(Encoding.UTF8.GetBytes("<dictionary />")))
            {
                Assert.Empty(CxSerializableDictionary<string, int>.Read(empty));
            }
        }

        [Fact]
        public void StringTokensAndWholeWordsAndPaths()
        {
            // Token positions start at 1: position 3 of "a,b,c" is "c", a position past the end
            // gives an empty string, and position 0 throws ArgumentException.
            Assert.Equal("c", CxString.NToken("a,b,c", 3, ','));
            Assert.Equal("", CxString.NToken("a,b", 4, ','));
            Assert.Equal("a", CxString.FirstToken("a,b,c", ','));
            Assert.Equal("c", CxString.LastToken("a,b,c", ','));
            // A trailing separator makes the last token empty.
            Assert.Equal("", CxString.LastToken("a,b,", ','));
            Assert.Throws<ArgumentException>(() => CxString.NToken("a", 0, ','));

            // Going by these results, a match must stand as a whole word: "B" is not found in "B1"
            // and "B2" is not found in "A1B2C3", while "b1" is found at index 3 despite its case.
            Assert.Equal(0, CxString.IndexOf("A1 B1 C1", "A1", true, true));
            Assert.Equal(-1, CxString.IndexOf("A1 B1 C1", "B", true, true));
            Assert.Equal(3, CxString.IndexOf("A1 B1 C1", "b1", true, false));
            Assert.False(CxString.Contains("A1B2C3", "B2", true, false));
            // With false, both "a" and "A" count, giving 2.
            Assert.Equal(2, CxString.CountInstances("abcABC", "a", false));

            // Segments are separated by dots, and doubled or trailing dots give no empty segments:
            // "A." + ".B" + "C" joins to "A.B.C" and "A..B." splits to two parts.
            Assert.Equal("A.B.C", CxPath.Combine("A.", ".B", "C"));
            Assert.Equal("A", CxPath.GetParentPath("A..B"));
            Assert.Equal("C", CxPath.GetLeafName("A.B.C"));
            Assert.Equal(new[] { "A", "B" }, CxPath.Split("A..B."));
            Assert.True(CxPath.IsBranchPath("A.B."));
        }

        [Fact]
        public void TimestampsConvertToTextAndBack()
        {
            // ToFileTimeUtc counts 100-nanosecond ticks, and the 456 milliseconds survive the text
            // round trip because the text keeps three fractional digits.
            long stamp = new DateTime(2026, 12, 13, 10, 20, 30, 456, DateTimeKind.Utc).ToFileTimeUtc();
            Assert.Equal("2026-12-13T10:20:30.456Z", CxUtcTimestamp.ToStringZeroOffset(stamp));
            Assert.Equal(stamp, CxUtcTimestamp.Parse(CxUtcTimestamp.ToStringZeroOffset(stamp)));
            // Text written with an offset of 2 parses back to the same stamp, so the offset in the
            // text is applied when reading.
            Assert.Equal(stamp, CxUtcTimestamp.Parse(CxUtcTimestamp.ToStringWithOffset(stamp, 2)));
            Assert.Equal(DateTimeKind.Utc, CxUtcTimestamp.ToDateTimeUtc(stamp).Kind);
        }

        [Fact]
        public void FilesCompressAndUncompressWhileOpenForWriting()
        {
            // A GUID-named folder keeps runs from colliding over the same files.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string original = Path.Combine(folder, "a.log");
            File.WriteAllText(original, "line 1\nline 2\n");
            // The file is held open for writing with ReadWrite sharing, and ReadAllLines passing
            // FileShare.ReadWrite can still read it; File.ReadAllLines opens with read sharing
            // only and would be refused.
            using (new FileStream(original, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                Assert.Equal(new[] { "line 1", "line 2" }, CxFile.ReadAllLines(original, FileShare.ReadWrite));
            }
            CxFile.Compress(original, original + ".gz");
            CxFile.Uncompress(original + ".gz", original + ".out");
            Assert.Equal(File.ReadAllBytes(original), File.ReadAllBytes(original + ".out"));
            // A gzip stream always begins with the byte 0x1f.
            Assert.Equal(0x1f, File.ReadAllBytes(original + ".gz")[0]);

            CxFile.MakeReadOnly(original, true);
            Assert.True(new FileInfo(original).IsReadOnly);
            // The read-only flag is cleared again, since Directory.Delete cannot remove a
            // read-only file.
            CxFile.MakeReadOnly(original, false);
            Directory.Delete(folder, true);
        }

        public interface IService
        {
        }

        /// <summary>
        /// Disposed records the call, so the test can see that the locator disposes an instance it
        /// replaces.
        /// </summary>
        public class DefaultService : IService, IDisposable
        {
            public bool Disposed;

            public void Dispose()
            {
                Disposed = true;
            }
        }

        [Fact]
        public void QueuedWorkRunsInOrderAndTheLocatorKeepsOneService()
        {
            CxThreadPoolQueue queue = new CxThreadPoolQueue("tests");
            List<int> order = new List<int>();
            ManualResetEvent done = new ManualResetEvent(false);
            for (int i = 0; i < 20; i++)
            {
                // Each item sleeps before appending to a plain List, so order comes out 0..19 only
                // if items run one at a time in queue order.
                queue.QueueActionItem(arg => { Thread.Sleep(1); order.Add((int)arg); }, i);
            }
            // A throwing item must not stop the queue: the item after it still has to set done.
            queue.QueueActionItem(arg => { throw new InvalidOperationException(); });
            queue.QueueActionItem(arg => done.Set());
            Assert.True(done.WaitOne(5000));
            Assert.Equal(Enumerable.Range(0, 20), order);

            // Clear while an item runs keeps the item queued after it.
            ManualResetEvent running = new ManualResetEvent(false);
            ManualResetEvent release = new ManualResetEvent(false);
            ManualResetEvent ran = new ManualResetEvent(false);
            // This item blocks until release is set, so Clear runs while it is in progress.
            queue.QueueActionItem(arg => { running.Set(); release.WaitOne(); });
            Assert.True(running.WaitOne(5000));
            queue.Clear();
            queue.QueueActionItem(arg => ran.Set());
            release.Set();
            Assert.True(ran.WaitOne(5000));

            // Items held while AutoProcess is off run once it is on and another is queued.
            List<int> held = new List<int>();
            ManualResetEvent heldDone = new ManualResetEvent(false);
            queue.AutoProcess = false;
            queue.QueueActionItem(arg => held.Add(1));
            queue.QueueActionItem(arg => held.Add(2));
            queue.AutoProcess = true;
            queue.QueueActionItem(arg => heldDone.Set());
            Assert.True(heldDone.WaitOne(5000));
            // held reads 1 then 2, so the held items ran in queue order before heldDone was set.
            Assert.Equal(new[] { 1, 2 }, held);

            // The first read creates a DefaultService, and later reads return that same instance.
            IService first = ServiceLocator<IService, DefaultService>.Service;
            Assert.Same(first, ServiceLocator<IService, DefaultService>.Service);
            // Assigning a new service disposes the one it replaces.
            ServiceLocator<IService, DefaultService>.Service = new DefaultService();
            Assert.True(((DefaultService)first).Disposed);
            Assert.NotSame(first, ServiceLocator<IService, DefaultService>.Service);
        }

        [Fact]
        public void ConfigurationIsStoredAndReadBack()
        {
            const string keyName = @"Software\JalnovexTests";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
            {
                // CreateSubConfiguration gives a child configuration under the key; GetValue
                // returns the given default when the name is absent, as "Missing" yields 7.
                IConfiguration configuration = new RegistryConfiguration(key).CreateSubConfiguration("Feeder");
                configuration.SetValue("Count", 12);
                configuration.SetValue("Ratio", 2.5);
                configuration.SetValue("Name", "front");
                Assert.Equal(12, configuration.GetValue("Count", 0));
                Assert.Equal(2.5, configuration.GetValue("Ratio", 0.0));
                Assert.Equal("front", configuration.GetValue("Name", ""));
                Assert.Equal(7, configuration.GetValue("Missing", 7));
                // int, double and string values are stored, but a bool is refused with
                // NotSupportedException.
                Assert.Throws<NotSupportedException>(() => configuration.SetValue("Flag", true));
                new RegistryConfiguration(key).DeleteSubConfiguration("Feeder");
                Assert.DoesNotContain("Feeder", key.GetSubKeyNames());
            }

            // The bounds helpers take a full registry path including the hive name.
            string formKey = @"HKEY_CURRENT_USER\" + keyName + @"\Form";
            using (Form form = new Form { StartPosition = FormStartPosition.Manual })
            {
                form.DesktopBounds = new System.Drawing.Rectangle(40, 50, 300, 200);
                CxForm.StoreDesktopBounds(form, formKey);
            }
            using (Form form = new Form())
            {
                // Restore reads the bounds stored above and also sets StartPosition to Manual.
                CxForm.RestoreDesktopBounds(form, formKey);
                Assert.Equal(FormStartPosition.Manual, form.StartPosition);
                Assert.Equal(new System.Drawing.Rectangle(40, 50, 300, 200), form.DesktopBounds);
            }
            Registry.CurrentUser.DeleteSubKeyTree(keyName);

            // The category setting is read as text and converted to LogCategory; a missing name
            // returns the default 5.
            Assert.Equal(42, CxAppSettingsReader.GetValue("Tests.Count", 0));
            Assert.Equal(LogCategory.Warning, CxAppSettingsReader.GetValue("Tests.Category", LogCategory.None));
            Assert.Equal(5, CxAppSettingsReader.GetValue("Tests.Missing", 5));
        }

        [Fact]
        public void InputBoxRefusesTextOfAnotherType()
        {
            using (CxInputMessageBox box = new CxInputMessageBox("Count", typeof(int), false))
            {
                int value = 3;
                box.Data = "twelve";
                // A failed parse returns false and leaves the ref argument at 3.
                Assert.False(box.TryGetValue(ref value));
                Assert.Equal(3, value);
                box.Data = "12";
                Assert.True(box.TryGetValue(ref value));
                Assert.Equal(12, value);
            }

            // An empty entry that canBeNull allows closes the dialog with OK; the timer closes
            // whatever is still open if it does not.
            using (CxInputMessageBox box = new CxInputMessageBox("Count", typeof(int), true))
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 3000 })
            {
                // The forms are copied to an array first, because closing one changes
                // Application.OpenForms during the loop.
                timer.Tick += (sender, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().ToArray()) open.Close(); };
                // Shown fires once the dialog is up, inside the modal loop that ShowDialog runs.
                box.Shown += (sender, e) =>
                {
                    timer.Start();
                    box.Data = "";
                    ((Button)box.Controls.Find("buttonOK", true)[0]).PerformClick();
                };
                // OK here shows that an empty entry was accepted while canBeNull is true.
                Assert.Equal(DialogResult.OK, box.ShowDialog());
            }
        }
    }
}
