/*
 * Shows log messages as rows in a WinForms ListView with time, source, type and message columns,
 * plus a context menu to clear the rows and to switch categories on or off. Write filters by
 * category and, when called off the UI thread, posts the work through BeginInvoke;
 * DoMultipleMessageWrite then filters by Sources and Types, formats the time, appends rows, trims
 * to MaxSize and scrolls to the newest row. The enabledCategories field and the menu check marks
 * are kept in step by OnEnabledCategoryClicked, which UpdateEnabledCategoriesMenu also calls
 * directly. The ListView property must be set before any Write, because Write reads
 * listView.InvokeRequired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalnovex.Library.Logging
{
    public class ListViewLogSink : ILogSink
    {
        private readonly ColumnHeader colMessage;
        private readonly ColumnHeader colSource;
        private readonly ColumnHeader colTime;
        private readonly ColumnHeader colType;
        private readonly ContextMenu menuListView;
        private readonly MenuItem menuItemAll;
        /// <summary>
        /// Holds one menu item per category except None and All, in the order Enum.GetNames returns
        /// them.
        /// </summary>
        private readonly List<MenuItem> enabledCategoriesItems;
        private readonly MenuItem menuItemNone;
        /// <summary>
        /// Display filter: when empty every source is shown; otherwise only messages whose Source
        /// is in the list are added.
        /// </summary>
        private readonly List<string> sources;
        /// <summary>
        /// Same rule as sources, applied to each message's Type.
        /// </summary>
        private readonly List<string> types;
        private LogCategory enabledCategories;
        private ListView listView;
        /// <summary>
        /// Zero or negative means rows are never trimmed.
        /// </summary>
        private int maxSize;
        /// <summary>
        /// When null or empty, rows show UtcTimestampAsString instead of a formatted local time.
        /// </summary>
        private string timeFormat;

        public ListViewLogSink()
        {
            menuListView = new ContextMenu();
            enabledCategoriesItems = new List<MenuItem>();
            sources = new List<string>();
            types = new List<string>();

            enabledCategories = LogCategory.All;

            colTime = new ColumnHeader();
            colSource = new ColumnHeader();
            colType = new ColumnHeader();
            colMessage = new ColumnHeader();

            // 
            // columnHeader1
            // 
            colTime.Text = "Time";
            colTime.Width = 195;
            colTime.TextAlign = HorizontalAlignment.Left;
            // 
            // columnHeader2
            // 
            colSource.Text = "Source";
            colSource.Width = 70;
            colSource.TextAlign = HorizontalAlignment.Left;
            // 
            // columnHeader3
            // 
            colType.Text = "Type";
            colType.Width = 90;
            colType.TextAlign = HorizontalAlignment.Left;
            // 
            // header4
            // 
            colMessage.Text = "Message";
            colMessage.Width = 500;
            colMessage.TextAlign = HorizontalAlignment.Left;
            // 
            // Context Menu - Clear
            // 
            menuListView.MenuItems.Add("Clear");
            // 
            // Context Menu - Enabled Categories
            //
            var enabledCategoriesMenus = new List<MenuItem>();
            // Tag carries the category value, and Name lets the click handler find this item with
            // MenuItems["All"].
            menuItemAll = new MenuItem("All", OnEnabledCategoryClicked)
                              {
                                  Checked = enabledCategories == LogCategory.All,
                                  Tag = LogCategory.All,
                                  Name = "All"
                              };
            enabledCategoriesMenus.Add(menuItemAll);
            menuItemNone = new MenuItem("None", OnEnabledCategoryClicked)
                               {
                                   Checked = enabledCategories == LogCategory.None,
                                   Tag = LogCategory.None,
                                   Name = "None"
                               };
            enabledCategoriesMenus.Add(menuItemNone);
            // A "-" caption makes a separator line.
            enabledCategoriesMenus.Add(new MenuItem("-"));
            string[] names = Enum.GetNames(typeof (LogCategory));
            Array values = Enum.GetValues(typeof (LogCategory));
            for (int i = 0; i < names.Length; i++)
            {
                // None and All already have their own items above, so they are skipped here.
                if (names[i] != "None" && names[i] != "All")
                {
                    var item = new MenuItem(names[i], OnEnabledCategoryClicked)
                                   {
                                       Checked = ((enabledCategories & (LogCategory) values.GetValue(i)) != 0),
                                       Tag = (LogCategory) values.GetValue(i),
                                       Name = names[i]
                                   };
                    enabledCategoriesItems.Add(item);
                }
            }
            // All, None, the separator and every category item become siblings under one submenu,
            // which the click handler relies on when it walks menuItem.Parent.MenuItems.
            var menuEnabledCategories = new MenuItem("Enabled Categories", enabledCategoriesMenus.ToArray());
            menuEnabledCategories.MenuItems.AddRange(enabledCategoriesItems.ToArray());

            menuListView.MenuItems.Add(menuEnabledCategories);

            // Add menu click events after all children have been added
            menuListView.MenuItems[0].Click += OnClearClicked;
        }

        #region Properties

        public string TimeFormat
        {
            get { return timeFormat; }
            set
            {
                // The value is tried on the current time first; an invalid format throws, the
                // catch swallows it and the previous format is kept. A null value formats with the
                // default pattern, so it is stored and rows fall back to the raw timestamp.
                try
                {
                    //Validate the format.
                    var s = DateTime.Now.ToString(value);
                    timeFormat = value;
                }
                catch
                {
                }
            }
        }

        public ListView ListView
        {
            set
            {
                listView = value;

                // Splits the width into eighths; for an 800 pixel view: width 100, time 120,
                // source 80, type 100, message 800 - 300 - 25 = 475, leaving 25 pixels unused.
                int width = listView.Width/8;
                colMessage.Width = listView.Width - 3*width - 25;
                colTime.Width = width + 20;
                colType.Width = width;
                colSource.Width = width - 20;

                // The columns move from a list view assigned before, and the value must not be
                // null because its Width is read above.
                foreach (ColumnHeader column in new[] {colTime, colSource, colType, colMessage})
                {
                    if (column.ListView != null)
                    {
                        column.ListView.Columns.Remove(column);
                    }
                }
                listView.Columns.AddRange(new[] {colTime, colSource, colType, colMessage});
                // Details view is needed for the columns to show; sorting is turned off so rows
                // stay in arrival order, which lets trimming at index 0 drop the oldest row.
                listView.View = View.Details;
                listView.ContextMenu = menuListView;
                listView.Sorting = SortOrder.None;
                listView.ListViewItemSorter = null;
            }
        }

        /// <summary>
        /// Returns the live list, so callers change the filter by editing it; it is read on the UI
        /// thread during each write.
        /// </summary>
        public List<string> Sources
        {
            get { return sources; }
        }

        public List<string> Types
        {
            get { return types; }
        }

        public int MaxSize
        {
            get { return maxSize; }
            set { maxSize = value; }
        }

        public LogCategory EnabledCategories
        {
            get { return enabledCategories; }
            set
            {
                enabledCategories = value;
                UpdateEnabledCategoriesMenu();
            }
        }

        #endregion

        #region Member Functions

        /// <summary>
        /// True when any bit of category is in the enabled set, so a category value of zero is
        /// never enabled.
        /// </summary>
        public bool IsCategoryEnabled(LogCategory category)
        {
            return ((enabledCategories & category) != 0);
        }

        /// <summary>
        /// A null message returns false; a message in a disabled category still returns true
        /// without being shown. Off the UI thread the row is added later and asynchronously, and a
        /// failed BeginInvoke is logged while true is still returned.
        /// </summary>
        public bool Write(LogMessage msg)
        {
            if (msg == null)
                return false;

            if (IsCategoryEnabled(msg.Category))
            {
                if (listView.InvokeRequired)
                {
                    try
                    {
                        listView.BeginInvoke(new SingleMessageHandler(DoSingleMessageWrite), msg);
                    }
                    catch (Exception e)
                    {
                        Log.WriteExceptionCatch("ListViewLogSink single", e);
                    }
                }
                else
                {
                    DoSingleMessageWrite(msg);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns messages.Length whether or not any row is added; unlike the single overload,
        /// category filtering happens per message inside DoMultipleMessageWrite.
        /// </summary>
        public int Write(LogMessage[] messages)
        {
            if (messages == null)
                return 0;

            if (listView.InvokeRequired)
            {
                try
                {
                    listView.BeginInvoke(new MultipleMessageHandler(DoMultipleMessageWrite),
                                         new LogMessageArrayParams(messages));
                }
                catch (Exception e)
                {
                    Log.WriteExceptionCatch("ListViewLogSink multiple", e);
                }
            }
            else
            {
                DoMultipleMessageWrite(new LogMessageArrayParams(messages));
            }

            return messages.Length;
        }

        #endregion

        #region Event Handlers

        private void OnEnabledCategoryClicked(object sender, EventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
                return;

            // The toggle comes first, so every branch below sees the new state.
            menuItem.Checked = !menuItem.Checked;

            if (menuItem.Text == "All")
            {
                foreach (MenuItem item in menuItem.Parent.MenuItems)
                {
                    if (item.Text == "None" && menuItem.Checked)
                        item.Checked = false;
                    else if (item.Text == "All" && !menuItem.Checked)
                        item.Checked = true;
                    else if (menuItem.Checked)
                        item.Checked = true;
                }

                if (menuItem.Checked)
                    enabledCategories = LogCategory.All;

            }

            if (menuItem.Text == "None")
            {
                foreach (MenuItem item in menuItem.Parent.MenuItems)
                {
                    if (item.Text == "None")
                        item.Checked = true;
                    else if (menuItem.Checked)
                        item.Checked = false;
                }

                if (menuItem.Checked)
                    enabledCategories = LogCategory.None;

            }
            else
            {
                // Adds or clears one category bit. With All = A|B|C and A|B enabled, checking C
                // gives A|B|C, equal to All, so All is checked too; clearing the last set bit
                // leaves zero and checks None.
                if (menuItem.Checked)
                {
                    enabledCategories |= (LogCategory) menuItem.Tag;
                    menuItem.Parent.MenuItems["None"].Checked = false;

                    if (enabledCategories == LogCategory.All)
                    {
                        menuItem.Parent.MenuItems["All"].Checked = true;
                    }
                }
                else
                {
                    menuItem.Parent.MenuItems["All"].Checked = false;

                    enabledCategories &= ~(LogCategory) menuItem.Tag;
                    if (enabledCategories == 0)
                    {
                        menuItem.Parent.MenuItems["None"].Checked = true;
                    }
                }
            }
        }

        private void OnClearClicked(object sender, EventArgs e)
        {
            listView.Items.Clear();
        }

        #endregion

        #region Private Methods

        private delegate void SingleMessageHandler(LogMessage msg);

        private delegate void MultipleMessageHandler(LogMessageArrayParams msgs);

        private class LogMessageArrayParams
        {
            public readonly LogMessage[] LogMessages;

            public LogMessageArrayParams(LogMessage[] messages)
            {
                LogMessages = messages;
            }
        };

        /// <summary>
        /// For All or zero, the click handler is reused with a null EventArgs so the check marks
        /// follow its rules.
        /// </summary>
        private void UpdateEnabledCategoriesMenu()
        {
            if (enabledCategories == LogCategory.All)
            {
                OnEnabledCategoryClicked(menuItemAll, null);
            }
            else if (enabledCategories == 0)
            {
                OnEnabledCategoryClicked(menuItemNone, null);
            }
            else
            {
                menuItemAll.Checked = false;
                menuItemNone.Checked = false;

                Array values = Enum.GetValues(typeof (LogCategory));
                // Pairs the n-th category item with the value at position n + 1 of Enum.GetValues.
                int index = 1;
                foreach (MenuItem item in enabledCategoriesItems)
                {
                    item.Checked = ((enabledCategories & (LogCategory) values.GetValue(index++)) != 0);
                }
            }
        }

        private void DoSingleMessageWrite(LogMessage msg)
        {
            // A single message is wrapped in a one-element array so both Write overloads share one
            // path.
            DoMultipleMessageWrite(new LogMessageArrayParams(new[] {msg}));
        }

        /// <summary>
        /// Runs on the UI thread, either directly or through BeginInvoke.
        /// </summary>
        private void DoMultipleMessageWrite(LogMessageArrayParams msgs)
        {
            if (listView != null)
            {
                int messagesAdded = 0;
                foreach (LogMessage l in msgs.LogMessages)
                {
                    // Checked again here because the array overload of Write does not filter by
                    // category.
                    if (!IsCategoryEnabled(l.Category))
                        continue;

                    if (sources.Count > 0 && !sources.Contains(l.Source))
                        continue;

                    if (types.Count > 0 && !types.Contains(l.Type))
                        continue;

                    // Add new list view items
                    if (messagesAdded == 0)
                    {
                        // BeginUpdate is called only once the first message passes the filters,
                        // and EndUpdate at the end only if one did, so the two calls stay paired
                        // and rows are added without a redraw per row.
                        listView.BeginUpdate();
                    }

                    ListViewItem item;
                    if (String.IsNullOrEmpty(timeFormat))
                    {
                        item = new ListViewItem(l.UtcTimestampAsString);
                    }
                    else
                    {
                        // UtcTimestamp is read as a Windows file time, and FromFileTime converts
                        // it to local time before formatting.
                        DateTime dt = DateTime.FromFileTime(l.UtcTimestamp);
                        item = new ListViewItem(dt.ToString(timeFormat));
                    }
                    item.SubItems.Add(l.Source);
                    item.SubItems.Add(l.Type);
                    item.SubItems.Add(l.Message);
                    listView.Items.Add(item);

                    messagesAdded++;

                    // Drops the oldest rows from the top; with maxSize 100, adding the 101st row
                    // removes row 0.
                    while (maxSize > 0 && listView.Items.Count > maxSize)
                        listView.Items.RemoveAt(0);

                    try
                    {
                        // Scrolls so the newest row is visible; any exception from this is ignored
                        // and the loop goes on.
                        listView.EnsureVisible(listView.Items.Count - 1);
                    }
                    catch (Exception)
                    {
                    }
                }
                // End update, if a message was added
                if (messagesAdded > 0)
                {
                    listView.EndUpdate();
                }
            }
        }
        #endregion
    }
}
