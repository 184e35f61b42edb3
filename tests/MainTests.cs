/*
 * Runs the main window's jobs end to end on a shown Main built from TestFiles. A Dialogs instance
 * answers any modal dialog and records message boxes, so each test can check both the window's
 * state and what it told the user. Dispose closes the window and stops the answering timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace DvmCvsViewer.Tests
{
    /// <summary>
    /// The jobs of the main window, run through its menus, lists and graph under a display.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Created with the test instance, so its timer is running before start shows the window
        /// and answers queued before start are used.
        /// </summary>
        private readonly Dialogs dialogs = new Dialogs();
        private Main main;

        private T find<T>( string name ) where T : Control
        {
            // Searches all nested controls and takes the first match. A missing name throws on the
            // index.
            return (T)this.main.Controls.Find(name, true)[ 0 ];
        }

        private Main start( params string[] args )
        {
            // The arguments are a folder followed by a prefix and the suffixes to load, as the tab
            // names A_1 and A_2 show.
            this.main = new Main(args);
            this.main.Show();
            // Lets the messages queued while showing the window run before the test inspects it.
            Application.DoEvents();
            return this.main;
        }

        private ToolStripItem menuItem( string menu, string item )
        {
            return ( (ToolStripMenuItem)this.main.MainMenuStrip.Items[ menu ] ).DropDownItems[ item ];
        }

        private void click( string menu, string item )
        {
            this.menuItem(menu, item).PerformClick();
            // Pumping messages after the click lets any dialog it opens be answered and the result
            // drawn before the asserts.
            Application.DoEvents();
        }

        private string[] tabs()
        {
            return this.find<TabControl>("tabControl").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        private GraphPane pane( string title )
        {
            // Single throws unless exactly one pane has the title, so a duplicated or missing pane
            // fails the test.
            return this.find<ZedGraphControl>("logGraph").MasterPane.PaneList.Single(p => p.Title.Text == title);
        }

        private void checkAlias( int index )
        {
            // Checking the item and selecting it both happen, as a user's click with CheckOnClick
            // would do, before events are pumped.
            CheckedListBox aliases = this.find<CheckedListBox>("aliasListBox");
            aliases.SetItemChecked(index, true);
            aliases.SelectedIndex = index;
            Application.DoEvents();
        }

        private string pointValue( GraphPane pane, CurveItem curve, int point )
        {
            // The handler is private, so it is called through reflection with the same arguments
            // the graph control would pass.
            MethodInfo handler = typeof(Main).GetMethod("logGraph_PointValueEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            return (string)handler.Invoke(this.main, new object[] { this.find<ZedGraphControl>("logGraph"), pane, curve, point });
        }

        public void Dispose()
        {
            if ( this.main != null )
                this.main.Close();
            this.dialogs.Dispose();
        }

        [Fact]
        public void StartWithArgumentsLoadsEveryAlias()
        {
            this.start(TestFiles.TwoAliases(), "A", "1", "2");

            Assert.Empty(this.dialogs.Messages);
            Assert.Equal(new[] { "Time", "A_1", "A_2" }, this.tabs());
            // The column list holds the header fields after the first two.
            Assert.Equal(TestFiles.DvbcHeader.Split(';').Skip(2), this.find<ListBox>("lsbColumn").Items.Cast<string>());
            Assert.Equal(new[] { "A_1", "A_2" }, this.pane("Carrier").CurveList.Select(c => c.Label.Text));
            Assert.Equal(new[] { "A_1", "A_2" }, this.find<CheckedListBox>("aliasListBox").Items.Cast<string>());
        }

        [Fact]
        public void AliasWhoseErrorLogCannotBeReadIsLeftOut()
        {
            string folder = TestFiles.TwoAliases();
            // The receiver still holds A_1's error log open for itself.
            using ( new FileStream(Path.Combine(folder, "Log_A_1[2026-03-07 14-00][1].csv"), FileMode.Open, FileAccess.ReadWrite, FileShare.None) )
                this.start(folder, "A", "1", "2");

            // The failed alias is reported in one message and left out of both the tabs and the
            // curves, while A_2 still loads.
            Assert.Equal(new[] { "Could not load the following alias names:\r\n- A_1\r\n" }, this.dialogs.Messages);
            Assert.Equal(new[] { "Time", "A_2" }, this.tabs());
            Assert.Equal(new[] { "A_2" }, this.pane("Carrier").CurveList.Select(c => c.Label.Text));
        }

        [Fact]
        public void UpdateReloadsTheSameAliases()
        {
            this.start(TestFiles.TwoAliases(), "A", "1", "2");
            // Update reloads the current selection without adding duplicates, so the tab and curve
            // counts stay as before.
            this.click("fileToolStripMenuItem", "updateToolStripMenuItem");

            Assert.Empty(this.dialogs.Messages);
            Assert.Equal(new[] { "Time", "A_1", "A_2" }, this.tabs());
            Assert.Equal(2, this.pane("Carrier").CurveList.Count);
        }

        [Fact]
        public void NumericColumnBreaksTheCurveAtLostRows()
        {
            this.start(TestFiles.TwoAliases(), "A", "1");
            // Selecting the fourth column adds the Level pane with that column's values.
            this.find<ListBox>("lsbColumn").SetSelected(3, true);

            Assert.Empty(this.dialogs.Messages);
            CurveItem[] segments = this.pane("Level").CurveList.Where(c => c.Label.Text == "A_1").ToArray();
            // Rows where the carrier is lost split the curve, here into a segment of 12 points and
            // one of 46, and the second segment starts at 74.
            Assert.Equal(2, segments.Length);
            Assert.Equal(new[] { 12, 46 }, segments.Select(c => c.NPts));
            Assert.Equal(74, segments[ 1 ][ 0 ].Y);
        }

        [Fact]
        public void CheckedAliasMarksItsErrorsAtTheCarrierLabel()
        {
            this.start(TestFiles.TwoAliases(), "A", "1", "2");
            this.checkAlias(0);

            Assert.Empty(this.dialogs.Messages);
            GraphPane carrier = this.pane("Carrier");
            // Error markers are a separate curve named with the alias and "#ERROR", and they are
            // drawn only for checked aliases.
            CurveItem markers = carrier.CurveList.Single(c => c.Label.Text == "A_1#ERROR");
            Assert.Equal(3, markers.NPts);
            // Text-axis points stand at label index + 1: Locked 1, Lost 2.
            Assert.Equal(new[] { "Locked", "Lost" }, carrier.YAxis.Scale.TextLabels);
            Assert.Equal(new double[] { 2, 1, 1 }, Enumerable.Range(0, 3).Select(i => markers[ i ].Y));
            // The marker tag ends with the carrier state followed by the error text.
            Assert.EndsWith(", Lost: TS Sync Loss", (string)markers[ 0 ].Tag);
            Assert.DoesNotContain(carrier.CurveList, c => c.Label.Text == "A_2#ERROR");
        }

        [Fact]
        public void PointValueShowsMarkerTextOrAliasTimeAndValue()
        {
            this.start(TestFiles.TwoAliases(), "A", "1");
            this.find<ListBox>("lsbColumn").SetSelected(3, true);
            this.checkAlias(0);

            GraphPane carrier = this.pane("Carrier");
            GraphPane level = this.pane("Level");
            CurveItem carrierCurve = carrier.CurveList[ "A_1" ];
            // The point value shows time as an XDate built from the point's x value.
            string time = new XDate(carrierCurve[ 12 ].X).ToString();

            // On the text-axis Carrier pane the value is shown as its label, not as its number.
            Assert.Equal("A_1, " + time + ": Lost", this.pointValue(carrier, carrierCurve, 12));
            Assert.Equal("A_1, " + new XDate(level.CurveList[ 0 ][ 1 ].X) + ": 61", this.pointValue(level, level.CurveList[ 0 ], 1));
            CurveItem markers = level.CurveList[ "A_1#ERROR" ];
            // For a marker the point value is its tag, here ending with the level followed by the
            // error text.
            Assert.Equal((string)markers[ 1 ].Tag, this.pointValue(level, markers, 1));
            Assert.EndsWith(", 84: PAT error", (string)markers[ 1 ].Tag);
        }

        [Fact]
        public void LoadDialogChoosesFolderAndAliases()
        {
            string folder = TestFiles.TwoAliases();
            string[] offered = null;
            string[] checkedAgain = null;
            // One answer is queued for each Load click and they are used in order. The second
            // answer reads the aliases that are still checked from the first load and then
            // unchecks all of them. The third gives a folder that does not exist and cancels.
            this.dialogs
                .Then<OpenDialog>(d => { d.Folder = folder; d.AliasNames = new[] { "A_2" }; d.DialogResult = DialogResult.OK; })
                .Then<OpenDialog>(d => { checkedAgain = d.AliasNames; d.AliasNames = new string[0]; d.DialogResult = DialogResult.OK; })
                .Then<OpenDialog>(d => { d.Folder = "/no/such/folder"; offered = d.AliasNames; d.DialogResult = DialogResult.Cancel; });
            this.start();

            this.click("fileToolStripMenuItem", "loadToolStripMenuItem");
            Assert.Equal(new[] { "Time", "A_2" }, this.tabs());
            Assert.Equal(new[] { "A_2" }, this.pane("Carrier").CurveList.Select(c => c.Label.Text));

            this.click("fileToolStripMenuItem", "loadToolStripMenuItem");
            Assert.Equal(new[] { "A_2" }, checkedAgain);
            // Confirming with no alias clears the loaded data to the Time tab only and disables
            // Update.
            Assert.Equal(new[] { "Time" }, this.tabs());
            Assert.False(this.menuItem("fileToolStripMenuItem", "updateToolStripMenuItem").Enabled);

            this.click("fileToolStripMenuItem", "loadToolStripMenuItem");
            Assert.True(this.dialogs.Done);
            // A folder that cannot be listed leaves nothing to offer, and its message is shown by
            // the dialog itself.
            Assert.Empty(offered);
            Assert.Equal(new[] { "No alias selected.", "Could not load the files." }, this.dialogs.Messages);
        }

        [Fact]
        public void ErrorLogTabsScrollTheirEntries()
        {
            this.start(TestFiles.TwoAliases(), "A", "1", "2");
            TabControl tabControl = this.find<TabControl>("tabControl");
            // Setting Value alone does not raise Scroll, so the protected OnScroll is called to
            // run the window's scroll handling.
            MethodInfo onScroll = typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance);

            foreach ( TabPage page in tabControl.TabPages.Cast<TabPage>().Skip(1) )
            {
                VScrollBar bar = page.Controls.OfType<VScrollBar>().Single();
                // Moves one entry down, or stays at 0 when the bar has no room to scroll.
                bar.Value = Math.Min(1, bar.Maximum);
                onScroll.Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.SmallIncrement, bar.Value) });
            }

            Assert.Empty(this.dialogs.Messages);
            DataGridView a1 = tabControl.TabPages[ 1 ].Controls.OfType<DataGridView>().Single();
            // After scrolling by one, A_1's grid starts at its second entry and its third row is
            // empty.
            Assert.Equal(new object[] { "2", "3", null }, Enumerable.Range(0, 3).Select(r => a1.Rows[ r ].Cells[ 0 ].Value));
            Assert.Null(tabControl.TabPages[ 2 ].Controls.OfType<DataGridView>().Single().Rows[ 0 ].Cells[ 0 ].Value);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            string[] shown = null;
            // Reads every control's text and closes the dialog through its accept button, as
            // pressing Enter would.
            this.dialogs.Then<About>(a => { shown = a.Controls.Cast<Control>().Select(c => c.Text).ToArray(); ( (Button)a.AcceptButton ).PerformClick(); });
            this.start();

            this.click("helpToolStripMenuItem", "aboutToolStripMenuItem");

            // Done shows that the queued answer was used and has finished.
            Assert.True(this.dialogs.Done);
            Assert.Contains("DvmCvsViewer", shown);
            Assert.Contains("Version 1.0.0", shown);
        }
    }
}
