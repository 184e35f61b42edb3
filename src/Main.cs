/*
 * Plots measurement CSV logs over time in a chart and overlays error-log events on the plots.
 * Alias names come from the command line or the open dialog. loadValues runs thread_loadValues
 * behind a Wait dialog, which reads each alias's Measure_ and Log_ files, builds one read-only
 * error grid per alias, and hands the results to delegateLoadValues on the UI thread. Selecting
 * columns in lsbColumn builds one graph pane per column through addGraph, and checking aliases in
 * aliasListBox adds or removes error-marker curves through addErrorGraphs. A column's list
 * position plus 2 is its header index in rfLogs, and an alias's position in aliasNames indexes
 * logValues, colors and the alias list box.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DvmCvsViewer
{
    public partial class Main : Form
    {
        public delegate void DelegateAddErrorGraph();
        /// <summary>
        /// Signature of delegateLoadValues, which thread_loadValues invokes through delLoadValues
        /// so that tabs and lists are built on the UI thread.
        /// </summary>
        public delegate void DelegateLoadValues(string[] aliasNames, DataGridView[] dataGrid, VScrollBar[] vScrollBar, bool success);


        /// <summary>
        /// Wait dialog of the running background job; the worker threads report progress and text
        /// through its pgDelegate and lbDelegate using Invoke.
        /// </summary>
        private Wait wait;

        /// <summary>
        /// Folder searched for the Measure_ and Log_ files; it starts as the first command-line
        /// argument or the startup path, and then follows the folder chosen in the open dialog.
        /// </summary>
        private string folder;

        //All Alias-Names that were loaded:
        private ArrayList aliasNames;
        //Values of all the Logs
        private String[][][] logValues;
        //Generetad colors
        private Color[] colors;

        //Saves the Rf-Logs
        private RfLogs rfLogs;

        /// <summary>
        /// Created per load with the alias count; colors[i] is used both for the measurement curves
        /// and for the error markers of alias i.
        /// </summary>
        private ColorSystem colorsystem;

        //Opens the file-dialog and load the selected files into the system
        private OpenDialog openDialog;

        //Data for the Thread_AddErrorGraph
        ZedGraph.PointPairList tmp_ErrorGraphPointPairList;
        /// <summary>
        /// Alias position whose error log is plotted; it also indexes logValues, colors and
        /// aliasNames.
        /// </summary>
        int tmp_ErrorGraphIndex;
        /// <summary>
        /// Index of the target pane in MasterPane.PaneList.
        /// </summary>
        int tmp_ErrorGraphPane;
        /// <summary>
        /// Position of the pane's column in lsbColumn; adding 2 gives the header index that rfLogs
        /// expects.
        /// </summary>
        int tmp_ErrorGraphColumn;
        /// <summary>
        /// Kept in a field and invoked from the worker thread so that delegateLoadValues runs on
        /// the UI thread.
        /// </summary>
        DelegateLoadValues delLoadValues;

        //Initialize the main form
        public Main(string[] parameter)
        {
            // Controls are created before the try, so the form is usable even when argument
            // parsing fails.
            this.InitializeComponent();

            try
            {
                // With at least three arguments, they are read as folder, alias prefix, then one
                // or more suffixes. For example, "D:\logs", "RX", "1", "2" give the folder
                // "D:\logs" and the aliases "RX_1" and "RX_2".
                if ( parameter.Length >= 3 )
                {
                    folder = parameter[ 0 ];

                    string aliasPrefix = parameter[ 1 ];

                    this.aliasNames = new ArrayList(parameter.Length - 2);

                    for ( int i = 0; i < ( parameter.Length - 2 ); i++ )
                        this.aliasNames.Add(aliasPrefix + "_" + parameter[ i + 2 ]);
                }
                else
                {
                    // With fewer than three arguments there are no aliases, so Main_Load does not
                    // start a load and the user must use Load.
                    this.folder = Application.StartupPath;
                    this.aliasNames = null;
                }

                // The dialog is given the folder and the command-line aliases as its initial
                // selection.
                this.openDialog = new OpenDialog();

                //set the source folder to the current folder
                this.openDialog.Folder = folder;

                if ( this.aliasNames != null )
                    this.openDialog.AliasNames = ( string[] ) this.aliasNames.ToArray(typeof(string));
            }
            catch ( Exception e )
            {
                // Exceptions here are only shown; the form still opens.
                MessageBox.Show(e.Message);
            }
        }

        //-----------Event handling methods

        /// <summary>
        /// Closes the whole application.
        /// </summary>
        private void exitToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Adds for the selected column a graph into the pane with the selected index
        /// </summary>
        /// <param name="graphPane">The graph where the values will be added</param>
        /// <param name="index">The index from the selected column</param>
        /// <returns>The filled graph</returns>
        private ZedGraph.GraphPane addGraph( ZedGraph.GraphPane graphPane, int index )
        {
            try
            {
                // Nothing is drawn when no column is selected; the pane is returned unchanged.
                if ( lsbColumn.SelectedIndex != -1 )
                {
                    //Deletes all curves an labels
                    graphPane.CurveList.Clear();

                    // index is a header index, so the title is the list entry at index - 2;
                    // lsbColumn_SelectedIndexChanged later matches panes to columns by this title
                    // text.
                    graphPane.Title.Text = lsbColumn.Items[ index - 2 ].ToString();

                    graphPane.XAxis.Type = ZedGraph.AxisType.Date;
                    graphPane.XAxis.Scale.FormatAuto = false;
                    // Tick labels show the time and the date on two lines.
                    graphPane.XAxis.Scale.Format = "HH:mm:ss\nyyyy-MM-dd";

                    List<string> yAxisText = null;
                    // Columns with text values get a text axis whose labels come from rfLogs; the
                    // same list is passed to log.getValue, and yAxisText stays null for numeric
                    // columns.
                    if ( rfLogs.hasYAxisText(index) )
                    {
                        graphPane.YAxis.Type = ZedGraph.AxisType.Text;

                        yAxisText = rfLogs.getYAxisText(index);
                        graphPane.YAxis.Scale.TextLabels = yAxisText.ToArray();
                    }
                    else
                    {
                        graphPane.YAxis.Type = ZedGraph.AxisType.Linear;
                        graphPane.YAxis.Scale.TextLabels = null;
                    }

                    //Add the line for each rf-log

                    for ( int i = 0; i < rfLogs.Length; i++ )
                    {
                        RfLog log = rfLogs.getLog(i);

                        if ( log.Values != null )
                        {
                            // Mixed-log rule: when logs are mixed, DVB-S logs get no curve for
                            // header 14 and are read one column earlier for headers after 14.
                            if ( !rfLogs.MixedLogs ||
                                index != 14 ||
                                log.getStandard() != "DVB-S" )
                            {
                                if ( rfLogs.MixedLogs &&
                                    index > 14 &&
                                    log.getStandard() == "DVB-S" )
                                {
                                    // The matching increment at the end of this log's block tests
                                    // the same condition on the shifted index.
                                    index--;
                                }

                                //Add the curve to the pane
                                DateSystem date = new DateSystem();

                                // valueList and timeList get one entry per plotted row; j counts
                                // those entries, so j is a position in these lists, not a row
                                // number k of the log.
                                ArrayList valueList = new ArrayList();

                                ArrayList timeList = new ArrayList();
                                int j = 0;

                                // Positions j where a line segment begins and ends; each segment
                                // later becomes its own curve, so gaps are drawn as breaks in the
                                // line.
                                ArrayList startPointList = new ArrayList();
                                ArrayList endPointList = new ArrayList();

                                bool isLastPointValid = false;

                                // Gap threshold is three times the average spacing between the
                                // first and last timestamps. For example, 100 rows spanning 1000 s
                                // average 10 s, so consecutive rows more than 30 s apart split the
                                // line.
                                long maxTickDiff = ( ( date.getDate(log.getTimeDate(log.Length - 1)).Ticks - date.getDate(log.getTimeDate(0)).Ticks ) / log.Length) * 3;

                                for ( int k = 0; k < log.Length; k++ )
                                {
                                    // Rows without a value are skipped and end the open segment at
                                    // the last plotted position, j - 1.
                                    bool isNoValue = log.NoValues.Contains(k);
                                    if ( isNoValue )
                                    {
                                        isLastPointValid = false;
                                        if ( startPointList.Count > 0 )
                                        {
                                            endPointList.Add(j - 1);
                                        }
                                        continue;
                                    }


                                    bool isLostValue = log.LostValues.Contains(k);
                                    // Lost rows break the line in every column except the one
                                    // titled "Carrier", where they are plotted like normal rows.
                                    bool isNotCarrierGraph = (index - 2) != lsbColumn.Items.IndexOf("Carrier");
                                    if ( isLostValue && isNotCarrierGraph )
                                    {
                                        // Only the first lost row after a valid point closes the
                                        // segment; later lost rows in a run are just skipped.
                                        if ( isLastPointValid == true )
                                        {
                                            isLastPointValid = false;
                                            if ( startPointList.Count > 0 )
                                            {
                                                endPointList.Add(j - 1);
                                            }
                                        }
                                        continue;
                                    }

                                    // The first row plotted after a break opens a new segment at
                                    // position j.
                                    if ( isLastPointValid == false )
                                    {
                                        isLastPointValid = true;
                                        startPointList.Add(j);
                                    }

                                    //Count the number of points

                                    try
                                    {
                                        DateTime curDate = date.getDate(log.getTimeDate(k));

                                        if ( j > 0 )
                                        {
                                            // The gap is measured against log row k - 1, even when
                                            // that row itself was skipped.
                                            if ( maxTickDiff < ( curDate.Ticks - date.getDate(log.getTimeDate(k - 1)).Ticks ) )
                                            {
                                                if ( isLastPointValid == true )
                                                {
                                                    // When the segment was opened at this same point,
                                                    // its start is dropped instead of closing a segment
                                                    // of one point.
                                                    if ((int)startPointList[startPointList.Count - 1] == j)
                                                    {
                                                        //Remove the last startpoint, because the value was not significant (no PointPairLists with length one)
                                                        startPointList.Remove(j);
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the current segment ends at the previous
                                                        // point and a new one starts here.
                                                        endPointList.Add(j - 1);
                                                        startPointList.Add(j);
                                                    }
                                                }
                                            }
                                        }


                                        timeList.Add(curDate);
                                    }
                                    catch
                                    {
                                        MessageBox.Show("The time was not in the correct format: " + log.getTimeDate(k));
                                        // An unparsable time reuses the previous plotted time, so
                                        // timeList stays as long as valueList.
                                        timeList.Add(timeList[j - 1]);
                                    }

                                    // The same label list as the axis is passed in, so text values
                                    // line up with the axis labels.
                                    double yValue = log.getValue(k, index, yAxisText);
                                    valueList.Add(yValue);

                                    j++;

                                }

                                // A segment still open after the last row gets an end entry at j,
                                // the number of plotted points.
                                if ( startPointList.Count > endPointList.Count )
                                {
                                    endPointList.Add(j);
                                }

                                // One list per recorded start, and at least one, so the first list
                                // exists even when no start was recorded.
                                int arraySize = startPointList.Count;
                                if ( arraySize == 0 )
                                    arraySize = 1;

                                ArrayList[] valuesList = new ArrayList[arraySize];
                                ArrayList[] xValuesList = new ArrayList[arraySize];

                                int curValuesList = 0;

                                // The second pass splits valueList into segments: points go to the
                                // current list until an end position is reached, then
                                // curValuesList advances and the next list is created at the next
                                // start position.
                                valuesList[curValuesList] = new ArrayList();
                                xValuesList[curValuesList] = new ArrayList();

                                for ( int k = 0; k < valueList.Count; k++ )
                                {
                                    if ( startPointList.Contains(k) )
                                    {
                                        //Add a linebreak
                                        if ( valuesList[curValuesList] == null )
                                        {
                                            startPointList.Remove(k);
                                            valuesList[curValuesList] = new ArrayList();
                                            xValuesList[curValuesList] = new ArrayList();
                                        }
                                    }

                                    try
                                    {
                                        double yValue = (double)valueList[k];

                                        if ( graphPane.YAxis.Type == ZedGraph.AxisType.Text )
                                        {
                                            // Text-axis values are shifted by one because text
                                            // labels sit at ordinal positions starting at 1, so
                                            // label 0 is drawn at 1. Thread_AddErrorGraph and
                                            // logGraph_PointValueEvent apply the same offset.
                                            valuesList[curValuesList].Add(yValue + 1);
                                        }
                                        else
                                        {
                                            valuesList[curValuesList].Add(yValue);
                                        }

                                        // X values are stored as XDate doubles, the form a Date
                                        // axis expects.
                                        xValuesList[curValuesList].Add((double)new ZedGraph.XDate((DateTime)timeList[k]));
                                    }
                                    catch
                                    {
                                        throw new Exception("Could not show this value.");
                                    }

                                    if ( endPointList.Contains(k) )
                                    {
                                        curValuesList++;
                                    }
                                }

                                for ( int k = 0; k < (xValuesList.Length); k++ )
                                {
                                    if ( xValuesList[k].Count > 0 )
                                    {
                                        ZedGraph.LineItem curve;


                                        // Segments with a single point use XCross symbols so they
                                        // stay visible without a connecting line.
                                        if ( xValuesList[k].Count > 1 )
                                        {
                                            curve = graphPane.AddCurve(((RfLog)rfLogs.Logs[i]).Alias,
                                            (double[])xValuesList[k].ToArray(typeof(double)),
                                            (double[])valuesList[k].ToArray(typeof(double)),
                                            colors[i],
                                            ZedGraph.SymbolType.Default);
                                        }
                                        else
                                        {
                                            curve = graphPane.AddCurve(((RfLog)rfLogs.Logs[i]).Alias,
                                            (double[])xValuesList[k].ToArray(typeof(double)),
                                            (double[])valuesList[k].ToArray(typeof(double)),
                                            colors[i],
                                            ZedGraph.SymbolType.XCross);
                                        }

                                        //Hide curve-label
                                        if ( k > 0 )
                                        {
                                            // Only the first segment keeps its label, so each
                                            // alias appears once even when its data is split into
                                            // many curves.
                                            curve.Label.IsVisible = false;
                                        }
                                    }
                                }

                                //Make a new nonscalable fontsize
                                graphPane.IsFontsScaled = false;

                                // Reverses the earlier shift when the condition holds on the
                                // current index value.
                                if ( rfLogs.MixedLogs &&
                                    index > 14 &&
                                    log.getStandard() == "DVB-S" )
                                {
                                    index++;
                                }
                            }
                        }
                    }

                    for ( int j = 0; j < graphPane.CurveList.Count; j++ )
                    {
                        // IsOverrideOrdinal makes ZedGraph plot the stored Y values on text axes
                        // instead of replacing them with the point order; the +1 offset relies on
                        // this.
                        graphPane.CurveList[ j ].IsOverrideOrdinal = true;
                    }

                    //Axes dont show the zero line
                    graphPane.YAxis.MajorGrid.IsZeroLine = false;

                    // Axis titles are fixed for all columns.
                    graphPane.XAxis.Title.Text = "Time";
                    graphPane.YAxis.Title.Text = "Values";

                    //Disable the legend
                    graphPane.Legend.IsVisible = false;
                }
            }
            catch ( Exception e )
            {
                // Any failure is shown, and the partly filled pane is still returned.
                MessageBox.Show(e.Message);
            }

            return graphPane;
        }


        /// <summary>
        /// Overlays the error-log entries of alias index on pane pane as a marker-only curve. The
        /// shared tmp_ fields carry the inputs to Thread_AddErrorGraph and its points back, so they
        /// are set before the Wait dialog is shown and read after ShowDialog returns.
        /// </summary>
        private void addErrorGraph( int index, int pane )
        {
            this.logGraph.SuspendLayout();
            try
            {
                // The column is found through the pane title; a pane that matches no listed column
                // gives -1, and nothing is added.
                int listIndex = this.lsbColumn.Items.IndexOf(this.logGraph.MasterPane.PaneList[ pane ].Title.Text);

                if ( listIndex != -1 )
                {
                    this.tmp_ErrorGraphPointPairList = new ZedGraph.PointPairList();
                    this.tmp_ErrorGraphIndex = index;
                    this.tmp_ErrorGraphPane = pane;
                    this.tmp_ErrorGraphColumn = listIndex;

                    this.wait = new Wait();
                    // The Wait label names the column and the alias being calculated.
                    this.wait.setLabel("Calculating: " + this.logGraph.MasterPane.PaneList[ pane ].Title.Text + " - " + this.aliasNames[ this.tmp_ErrorGraphIndex ].ToString());
                    this.wait.Thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.Thread_AddErrorGraph));
                    this.wait.ShowDialog();

                    // The label alias + "#ERROR" is how addErrorGraphs recognizes this curve when
                    // deciding whether to add or remove it.
                    ZedGraph.LineItem curve = this.logGraph.MasterPane.PaneList[ this.tmp_ErrorGraphPane ].AddCurve(this.aliasNames[ this.tmp_ErrorGraphIndex ].ToString() + "#ERROR", this.tmp_ErrorGraphPointPairList, this.colors[ this.tmp_ErrorGraphIndex ], ZedGraph.SymbolType.VDash);
                    curve.Symbol.Size = 4;
                    curve.IsOverrideOrdinal = true;
                    // Only the VDash markers are drawn, and the curve stays out of the legend.
                    curve.Line.IsVisible = false;
                    curve.Label.IsVisible = false;
                }
            }
            catch ( Exception e )
            {
                MessageBox.Show("Could not add the error-logs: " + e.Message);
            }

            // Scales are recomputed after the curve is added, and also after a failure.
            this.logGraph.AxisChange();
            this.logGraph.ResumeLayout();
        }

        /// <summary>
        /// Runs on the worker behind the Wait dialog. For each error entry of the alias, it looks
        /// up the measured value of the pane's column at the entry's time, then adds a point at
        /// that time and value, tagged with tooltip text.
        /// </summary>
        private void Thread_AddErrorGraph()
        {
            // Line position returned by each lookup and passed into the next one.
            int arraySavedLineIndex = 0;
            try
            {
                // Labels for the column's header index, used for the lookup and for the tooltip
                // text.
                List<string> yAxisText = rfLogs.getYAxisText(this.tmp_ErrorGraphColumn + 2);

                RfLog log = rfLogs.getLog(this.tmp_ErrorGraphIndex);

                for ( int i = 0; i < this.logValues[ this.tmp_ErrorGraphIndex ].Length; i++ )
                {
                    // Progress is reported from the 51st entry on, every Length / 50 entries;
                    // since i >= 50 implies Length >= 51, the divisor is at least 1. With 1000
                    // entries it reports every 20 entries, first at i = 60 with (int)(100d / 1000
                    // * 61) = 6 percent.
                    if ( i >= 50 )
                    {
                        if ( i % ( this.logValues[ this.tmp_ErrorGraphIndex ].Length / 50 ) == 0 )
                        {
                            this.wait.Invoke(
                                this.wait.pgDelegate,
                                new object[] { (int)( 100d / ( this.logValues[ this.tmp_ErrorGraphIndex ].Length ) * ( i + 1 ) ) });
                        }
                    }

                    bool isInLogValueArray = false;

                    double yValue;
                    double xValue;
                    string curvetext;


                    DateSystem date = new DateSystem();

                    // Same mixed-log rule as addGraph on the header index (list position + 2):
                    // DVB-S logs are skipped for column 14 and read one column earlier for later
                    // columns (+1 instead of +2).
                    if ( (!rfLogs.MixedLogs ||
                        this.tmp_ErrorGraphColumn + 2 != 14 ||
                        log.getStandard() != "DVB-S") )
                    {
                        int tmp;

                        if ( rfLogs.MixedLogs &&
                            this.tmp_ErrorGraphColumn + 2 > 14 &&
                            log.getStandard() == "DVB-S" )
                        {
                            // Field 2 of an error row is its time, the same field shown in the
                            // grid's "Date/Time" column.
                            yValue = log.getValueByDate(
                                date.getErrorDate(logValues[ this.tmp_ErrorGraphIndex ][ i ][ 2 ]),
                                this.tmp_ErrorGraphColumn + 1,
                                arraySavedLineIndex,
                                yAxisText,
                                out tmp,
                                out isInLogValueArray);
                        }
                        else
                        {
                            yValue = log.getValueByDate(
                                date.getErrorDate(logValues[ this.tmp_ErrorGraphIndex ][ i ][ 2 ]),
                                this.tmp_ErrorGraphColumn + 2,
                                arraySavedLineIndex,
                                yAxisText,
                                out tmp,
                                out isInLogValueArray);
                        }

                        // Stores the found line position for the next entry's lookup.
                        arraySavedLineIndex = tmp;

                        // Entries whose time is not found in the measured values get no point.
                        if ( isInLogValueArray )
                        {
                            xValue = (double)new ZedGraph.XDate(date.getErrorDate(logValues[ this.tmp_ErrorGraphIndex ][ i ][ 2 ]));

                            if ( this.logGraph.MasterPane.PaneList[ this.tmp_ErrorGraphPane ].YAxis.Type == ZedGraph.AxisType.Text )
                            {
                                // On text axes, the tooltip shows the label at the looked-up value
                                // and field 4, the grid's "Event" column. yValue then gets the
                                // same +1 offset as addGraph, so the marker sits on the curve.
                                curvetext = new ZedGraph.XDate(xValue).ToString() + ", " + logGraph.MasterPane.PaneList[ tmp_ErrorGraphPane ].YAxis.Scale.TextLabels[ (int)yValue ] + ": " + logValues[ this.tmp_ErrorGraphIndex ][ i ][ 4 ];
                                yValue++;
                            }
                            else
                            {
                                curvetext = new ZedGraph.XDate(xValue).ToString() + ", " + yValue + ": " + logValues[ this.tmp_ErrorGraphIndex ][ i ][ 4 ];
                            }

                            // logGraph_PointValueEvent returns this string tag unchanged as the
                            // tooltip.
                            this.tmp_ErrorGraphPointPairList.Add(new ZedGraph.PointPair(xValue, yValue, curvetext));
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                // Errors are shown from the worker; the points collected so far are kept.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Adds new graphic when a new column was selected or
        /// removes it.
        /// </summary>
        private void lsbColumn_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            try
            {
                this.logGraph.SuspendLayout();

                //Remove all Panes which were removed
                for ( int i = 0; i < logGraph.MasterPane.PaneList.Count; )
                {
                    // Panes whose title is no longer selected are removed; i advances only when a
                    // pane is kept, because RemoveAt shifts the rest down.
                    if ( !lsbColumn.SelectedItems.Contains(this.logGraph.MasterPane.PaneList[ i ].Title.Text) )
                    {
                        this.logGraph.MasterPane.PaneList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                //Change the title
                this.logGraph.MasterPane.Title.Text = rfLogs.getStandard();

                //Add/Change all Panes that were added
                for ( int i = 0; i < lsbColumn.SelectedIndices.Count; i++ )
                {
                    //Search if the pane already exists
                    bool cont = false;

                    // A pane exists for a column when its title equals the column's text.
                    for ( int j = 0; j < logGraph.MasterPane.PaneList.Count; j++ )
                    {
                        if ( this.logGraph.MasterPane.PaneList[ j ].Title.Text == (string)lsbColumn.SelectedItems[ i ] )
                        {
                            cont = true;
                        }
                    }
                    if ( !cont )
                    {
                        ZedGraph.GraphPane tmpPane = new ZedGraph.GraphPane();
                        // Adding 2 turns the list position into the header index that addGraph
                        // expects.
                        tmpPane = this.addGraph(tmpPane, lsbColumn.SelectedIndices[ i ] + 2);
                        // When the first pane has been zoomed, the new pane copies its X range so
                        // all panes show the same time window.
                        if ( logGraph.MasterPane.PaneList.Count > 0 && logGraph.MasterPane.PaneList[ 0 ].ZoomStack.Count > 0 )
                        {
                            tmpPane.XAxis.Scale.Max = logGraph.MasterPane.PaneList[ 0 ].XAxis.Scale.Max;
                            tmpPane.XAxis.Scale.Min = logGraph.MasterPane.PaneList[ 0 ].XAxis.Scale.Min;
                        }
                        this.logGraph.MasterPane.Add(tmpPane);
                    }
                }

                this.logGraph.MasterPane.Legend.Position = ZedGraph.LegendPos.BottomCenter;
                // Newly added panes receive the error markers of the aliases already checked.
                this.addErrorGraphs();

                using ( System.Drawing.Graphics g = this.CreateGraphics() )
                {
                    logGraph.MasterPane.AxisChange(g);

                    // SingleRow places all panes side by side, after AxisChange has computed the
                    // scales with this form's graphics.
                    logGraph.MasterPane.SetLayout(g, ZedGraph.PaneLayout.SingleRow);
                }

                this.logGraph.AxisChange();

                //Update
                this.logGraph.Refresh();

                this.logGraph.ResumeLayout();
            }
            catch
            {
                // Any exception while rebuilding the panes is reported with this fixed text.
                MessageBox.Show("Could not select this column. Please reload the files.");
            }
        }

        /// <summary>
        /// Shows the about-page.
        /// </summary>
        private void aboutToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            About about = new About();
            about.ShowDialog();
        }

        /// <summary>
        /// Initiate the application if it is loaded.
        /// </summary>
        private void Main_Load( object sender, EventArgs e )
        {
            // An empty RfLogs, so rfLogs is not null before the first load.
            rfLogs = new RfLogs();


            this.logGraph.GraphPane.Legend.Position = ZedGraph.LegendPos.BottomCenter;

            // The master pane uses fixed font sizes, one shared legend and an 8-point margin.
            this.logGraph.MasterPane.IsFontsScaled = false;
            this.logGraph.MasterPane.IsUniformLegendEntries = true;
            this.logGraph.MasterPane.Legend.IsVisible = true;
            this.logGraph.MasterPane.Margin.All = 8f;

            this.logGraph.MasterPane.Title.IsVisible = true;


            // Synchronized X axes make a zoom or pan in one pane apply to every pane.
            this.logGraph.IsAutoScrollRange = true;
            this.logGraph.IsSynchronizeXAxes = true;

            //Start the loading process if the application was
            //opened with parameters
            if ( this.aliasNames != null )
                this.loadValues();
        }

        /// <summary>
        /// Opens the Open-File dialog.
        /// </summary>
        private void loadToolStripMenuItem_Click( object sender, EventArgs e )
        {
            try
            {
                // The dialog starts from the current folder and alias selection.
                this.openDialog.Folder = folder;

                if ( this.aliasNames != null )
                    this.openDialog.AliasNames = (string[]) this.aliasNames.ToArray(typeof(string));

                if ( this.openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                {
                    // The folder follows the dialog's choice even when no alias was selected.
                    this.folder = this.openDialog.Folder;

                    // All panes are dropped; the reselection in loadValues rebuilds them.
                    this.logGraph.MasterPane.PaneList.Clear();

                    //Check if some alias names were selected
                    if ( this.openDialog.AliasNames.Length > 0 )
                    {
                        this.aliasNames = new ArrayList();
                        this.aliasNames.AddRange(this.openDialog.AliasNames);

                        //Generate All
                        this.loadValues();
                    }
                    else
                    {
                        //Remove everything
                        this.logGraph.Refresh();
                        // Tab 0 is the Time graph; only the alias tabs after it are removed.
                        while ( this.tabControl.TabPages.Count > 1 )
                        {
                            this.tabControl.TabPages.RemoveAt(1);
                        }

                        this.aliasListBox.Items.Clear();

                        MessageBox.Show("No alias selected.");

                        // A null aliasNames means nothing is loaded.
                        this.aliasNames = null;
                        // Nothing is left to update.
                        this.updateToolStripMenuItem.Enabled = false;
                    }
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Loads the values and initiate the whole system
        /// </summary>
        private void loadValues()
        {
            // Selected columns and checked aliases are remembered by position because
            // delegateLoadValues rebuilds both lists. After loading they are restored at the same
            // positions if still in range, even when different items now sit there.
            int[] oldSelectedIndices = new int[this.lsbColumn.SelectedIndices.Count];
            this.lsbColumn.SelectedIndices.CopyTo(oldSelectedIndices, 0);

            int[] oldCheckedIndices = new int[this.aliasListBox.CheckedIndices.Count];
            this.aliasListBox.CheckedIndices.CopyTo(oldCheckedIndices, 0);

            //Remove all earlier tabpages
            while ( this.tabControl.TabPages.Count > 1 )
            {
                // Alias tabs are removed from the end until only the Time tab is left.
                this.tabControl.TabPages.RemoveAt(this.tabControl.TabPages.Count - 1);
            }

            //Load all the values
            this.wait = new Wait();
            // The Wait dialog is shown modally with thread_loadValues as its job.
            this.wait.Thr = new System.Threading.Thread(new System.Threading.ThreadStart(this.thread_loadValues));
            this.wait.ShowDialog();

            //Reset all created values
            this.lsbColumn.Enabled = true;


            //Select old indices of column
            if ( oldCheckedIndices.Length != 0 )
            {
                // Checks are restored before columns are reselected, because SetSelected raises
                // lsbColumn_SelectedIndexChanged, and its addErrorGraphs call then already sees
                // the checked aliases.
                for ( int i = 0; i < oldCheckedIndices.Length; i++ )
                {
                    if ( this.aliasListBox.Items.Count > oldCheckedIndices[ i ] )
                        this.aliasListBox.SetItemChecked(oldCheckedIndices[ i ], true);
                }
            }

            //Reselect index if it is possible to select them...
            for ( int i = 0; i < oldSelectedIndices.Length; i++ )
            {
                // Reselecting rebuilds a pane for each remembered column through the selection
                // handler.
                if ( this.lsbColumn.Items.Count > oldSelectedIndices[ i ] )
                    this.lsbColumn.SetSelected(oldSelectedIndices[ i ], true);
            }

            //Select first index in every case...
            if ( this.lsbColumn.SelectedIndices.Count == 0 && this.lsbColumn.Items.Count > 0 )
                this.lsbColumn.SetSelected(0, true);
        }

        /// <summary>
        /// Loads the values in a separate thread so that the wait
        /// thread is not blocked.
        /// This method loads the content of the log and the measure
        /// file and converts it correcly for the graphic.
        /// </summary>
        private void thread_loadValues()
        {
            //Format & Fill ErrorLog Grids:
            DataGridView[] tmp_dataGrid = new DataGridView[0];
            // The tmp_ arrays start empty, so the fields assigned after the try hold empty data
            // when loading fails early.
            VScrollBar[] tmp_vScrollBar = new VScrollBar[0];

            String[][][] tmp_logValues = new String[0][][];
            ArrayList notLoadedAliasNames = new ArrayList();
            RfLogs tmp_rfLogs = new RfLogs();
            // Becomes false only for exceptions outside the per-alias try, such as an empty alias
            // list.
            bool success = true;

            try
            {
                // An empty alias list is treated as a failed load.
                if ( aliasNames.Count == 0 )
                    throw new Exception("No alias names where selected");

                // The color count is fixed at the alias count before any alias is dropped.
                colorsystem = new ColorSystem(aliasNames.Count);
                colors = colorsystem.GenerateColors();

                //Load the values
                FileSystem.FileSystem filesystem = new FileSystem.FileSystem();

                tmp_logValues = new String[aliasNames.Count][][];
                tmp_dataGrid = new DataGridView[aliasNames.Count];
                tmp_vScrollBar = new VScrollBar[aliasNames.Count];

                for ( int i = 0; i < aliasNames.Count; i++ )
                {
                    // Each alias gets its own try, and progress is reported first as the integer
                    // 100 / Count * (i + 1); for example, 3 aliases report 33, 66 and 99.
                    try
                    {
                        //Refresh the wait-display
                        this.wait.Invoke(
                            this.wait.pgDelegate,
                            new object[] { 100 / aliasNames.Count * ( i + 1 ) });

                        this.wait.Invoke(
                            this.wait.lbDelegate,
                            new object[] { "Load " + ( i + 1 ) + " of " + aliasNames.Count + " alias." });


                        //Get the files and load them
                        string[] filenames = filesystem.getFilesFromAlias("Measure_" + aliasNames[ i ], folder);
                        // File sets are found by prefix plus alias: Measure_ files give the
                        // measured values, and Log_ files give the error entries.
                        string[] errorfiles = filesystem.getFilesFromAlias("Log_" + aliasNames[ i ], folder);

                        RfLog tmp_rfLog = new RfLog();

                        tmp_rfLog.Alias = (string)aliasNames[ i ];

                        // The header comes from the first line of the first measure file only, and
                        // the values come from all of them.
                        if ( filenames.Length != 0 )
                        {
                            tmp_rfLog.setHeaderFromString(filesystem.ReadFirstLine(filenames[ 0 ]));
                            tmp_rfLog.setValues(filesystem.getRfValues(filenames));
                        }

                        // One string array per error row, with fields in the order of the grid
                        // columns below.
                        tmp_logValues[ i ] = filesystem.getLogValues(errorfiles);

                        // Added once its error logs are read, so a failed alias leaves no log.
                        tmp_rfLogs.addLog(tmp_rfLog);

                        // ScrollLogs finds the grid in its tab by the name "dataGrid".
                        tmp_dataGrid[ i ] = new DataGridView();
                        tmp_dataGrid[ i ].Name = "dataGrid";
                        tmp_dataGrid[ i ].SuspendLayout();
                        tmp_dataGrid[ i ].ReadOnly = true;
                        // The grid's own scrollbars are off; the separate VScrollBar pages through
                        // the entries instead.
                        tmp_dataGrid[ i ].ScrollBars = ScrollBars.None;
                        tmp_dataGrid[ i ].Dock = DockStyle.Fill;

                        tmp_dataGrid[ i ].ShowEditingIcon = false;

                        tmp_dataGrid[ i ].Columns.Add("No", "No");
                        tmp_dataGrid[ i ].Columns.Add("State", "State");
                        tmp_dataGrid[ i ].Columns.Add("Date/Time", "Date/Time");
                        tmp_dataGrid[ i ].Columns.Add("Class", "Class");
                        tmp_dataGrid[ i ].Columns.Add("Event", "Event");
                        tmp_dataGrid[ i ].Columns.Add("Detail", "Detail");
                        tmp_dataGrid[ i ].Columns.Add("Pid", "Pid");
                        tmp_dataGrid[ i ].Columns.Add("Service", "Service");

                        for ( int j = 0; j < tmp_dataGrid[ i ].Columns.Count; j++ )
                        {
                            tmp_dataGrid[ i ].Columns[ j ].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }



                        // Always 100 rows: the first 100 entries, padded with blank rows.
                        // ScrollLogs later rewrites these same 100 rows.
                        for ( int j = 0; j < 100; j++ )
                        {
                            if ( j < tmp_logValues[ i ].Length )
                            {
                                tmp_dataGrid[ i ].Rows.Add(tmp_logValues[ i ][ j ]);
                            }
                            else
                            {
                                tmp_dataGrid[ i ].Rows.Add();
                            }
                        }

                        tmp_dataGrid[ i ].ResumeLayout();

                        tmp_vScrollBar[ i ] = new VScrollBar();
                        // Maximum is the entry count, so the scroll value is the index of the
                        // first entry shown.
                        tmp_vScrollBar[ i ].Maximum = tmp_logValues[ i ].Length;
                        tmp_vScrollBar[ i ].Scroll += new ScrollEventHandler(this.ScrollLogs);
                        tmp_vScrollBar[ i ].Dock = DockStyle.Right;
                        // Tag holds the alias slot, which ScrollLogs uses for both the tab index
                        // and logValues.
                        tmp_vScrollBar[ i ].Tag = i;
                    }
                    catch
                    {
                        // A failed alias is removed and i is decremented, so the next alias fills
                        // the same slot. With A, B and C and B failing, aliasNames becomes A and
                        // C, slots 0 and 1 hold A and C, and slot 2 stays null, which
                        // delegateLoadValues skips.
                        notLoadedAliasNames.Add(aliasNames[ i ]);
                        aliasNames.RemoveAt(i);
                        i--;
                    }
                }

                // All failed aliases are listed in a single message.
                if ( notLoadedAliasNames.Count > 0 )
                {
                    string unloadedFiles = "Could not load the following alias names:\r\n";
                    for ( int i = 0; i < notLoadedAliasNames.Count; i++ )
                    {
                        unloadedFiles += "- " + notLoadedAliasNames[ i ].ToString() + "\r\n";
                    }

                    MessageBox.Show(unloadedFiles);
                }
            }
            catch ( Exception e )
            {
                MessageBox.Show(e.Message);
                success = false;
            }

            // Assigned even after a failure, so no data from the previous load is kept.
            this.logValues = tmp_logValues;
            this.rfLogs = tmp_rfLogs;

            // With no alias left, the UI delegate is not invoked, so no tabs are added and the
            // lists stay as they were.
            if ( aliasNames.Count > 0 )
            {
                this.delLoadValues = new DelegateLoadValues(this.delegateLoadValues);

                // Invoke blocks the worker until delegateLoadValues has finished on the UI thread.
                this.Invoke(
                    delLoadValues,
                    new object[] { ( string[] ) this.aliasNames.ToArray(typeof(string)), tmp_dataGrid, tmp_vScrollBar, success });
            }
        }

        /// <summary>
        /// Pages an alias's error grid: the 100 rows show the entries from the scroll value onward
        /// and are blank past the end. With 250 entries and value 200, rows 0 to 49 show entries
        /// 200 to 249 and rows 50 to 99 are blank.
        /// </summary>
        private void ScrollLogs( object sender, ScrollEventArgs e )
        {
            VScrollBar scrollbar = (VScrollBar)sender;
            int scrollvalue = scrollbar.Value;
            int scrollIndex = (int)scrollbar.Tag;
            // The tab is scrollIndex + 1 because tab 0 is the Time graph.
            DataGridView datagrid = (DataGridView)this.tabControl.TabPages[ scrollIndex + 1 ].Controls.Find("dataGrid", true)[ 0 ];

            // An array of nulls, one per column, used to blank a row.
            String[] emptystring = new String[datagrid.ColumnCount];

            datagrid.SuspendLayout();

            for ( int i = 0; i < 100; i++ )
            {
                if ( scrollvalue < logValues[ scrollIndex ].Length )
                {
                    datagrid.Rows[ i ].SetValues(this.logValues[ scrollIndex ][ scrollvalue++ ]);
                }
                else
                {
                    datagrid.Rows[ i ].SetValues(emptystring);
                }
            }

            datagrid.ResumeLayout();
        }

        /// <summary>
        /// If the thread was finished well.
        /// </summary>
        private void delegateLoadValues( string[] aliasNames, DataGridView[] dataGrid, VScrollBar[] vScrollBar, bool success )
        {
            // Runs on the UI thread; tabs are added in alias order for each alias that was loaded.
            if ( success )
            {
                for ( int i = 0; i < aliasNames.Length; i++ )
                {
                    // Null slots left by failed aliases are skipped.
                    if ( dataGrid[ i ] != null && vScrollBar[ i ] != null )
                    {
                        this.tabControl.TabPages.Add(aliasNames[ i ]);

                        this.tabControl.TabPages[ this.tabControl.TabPages.Count - 1 ].Controls.Add(dataGrid[ i ]);
                        this.tabControl.TabPages[ this.tabControl.TabPages.Count - 1 ].Controls.Add(vScrollBar[ i ]);
                    }
                }

                this.lsbColumn.BeginUpdate();
                this.lsbColumn.Items.Clear();

                if ( rfLogs.Headers != null )
                {
                    // Headers are listed from index 2, so list position p stands for header p + 2;
                    // addGraph, lsbColumn_SelectedIndexChanged and Thread_AddErrorGraph rely on
                    // this offset.
                    for ( int i = 2; i < rfLogs.Headers.Length; i++ )
                    {
                        lsbColumn.Items.Add(rfLogs.Headers[ i ]);
                    }
                }

                this.lsbColumn.EndUpdate();

                this.aliasListBox.BeginUpdate();
                this.aliasListBox.Items.Clear();
                // The alias box is filled in aliasNames order, so addErrorGraphs can use one index
                // for both.
                for ( int i = 0; i < aliasNames.Length; i++ )
                {
                    this.aliasListBox.Items.Add(aliasNames[ i ]);
                }
                aliasListBox.EndUpdate();

                // Update becomes available once a load has succeeded and reloads the same aliases.
                this.updateToolStripMenuItem.Enabled = true;
            }
            else
                this.lsbColumn.Enabled = false;
        }

        private void updateToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Panes are cleared; the column reselection in loadValues rebuilds them from the
            // reloaded data.
            this.logGraph.MasterPane.PaneList.Clear();
            this.loadValues();
        }

        private void aliasListBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Brings the error curves in every pane in line with the current check states.
            this.addErrorGraphs();

            this.logGraph.Refresh();
        }

        /// <summary>
        /// For every alias and pane, adds the alias's error curve when the alias is checked and the
        /// curve is missing, and removes it when the alias is unchecked and the curve is present.
        /// Curves are found by the label alias + "#ERROR", and each missing pair runs its own Wait
        /// dialog.
        /// </summary>
        private void addErrorGraphs()
        {
            for ( int i = 0; i < this.aliasListBox.Items.Count; i++ )
            {
                for ( int j = 0; j < this.logGraph.MasterPane.PaneList.Count; j++ )
                {
                    ZedGraph.CurveList curveList = this.logGraph.MasterPane.PaneList[ j ].CurveList;

                    if ( this.aliasListBox.GetItemChecked(i) )
                    {
                        bool contained = false;

                        for ( int k = 0; k < curveList.Count; k++ )
                        {
                            if ( curveList[ k ].Label.Text == this.aliasNames[ i ].ToString() + "#ERROR" )
                            {
                                contained = true;
                                break;
                            }
                        }

                        if ( !contained )
                        {
                            this.addErrorGraph(i, j);
                        }
                    }
                    else
                    {
                        // When several curves match, the last match is the one removed.
                        int index = -1;

                        for ( int k = 0; k < curveList.Count; k++ )
                        {
                            if ( curveList[ k ].Label.Text == this.aliasNames[ i ].ToString() + "#ERROR" )
                            {
                                index = k;
                            }
                        }

                        if ( index != -1 )
                        {
                            this.removeErrorGraph(index, j);
                        }
                    }
                }
            }
        }

        private void removeErrorGraph( int curveID, int pane )
        {
            // A curve position outside the pane's list is ignored.
            if ( this.logGraph.MasterPane.PaneList[ pane ].CurveList.Count > curveID )
            {
                this.logGraph.MasterPane.PaneList[ pane ].CurveList.RemoveAt(curveID);

                this.logGraph.AxisChange();
                this.logGraph.Refresh();
            }
        }

        private void Main_SizeChanged( object sender, EventArgs e )
        {
            // The chart and its panel are laid out again whenever the form is resized.
            this.logGraph.PerformLayout();

            this.splitContainer1.Panel2.PerformLayout();
        }

        private void logGraph_ZoomEvent( ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState )
        {
        }

        /// <summary>
        /// The tooltip of a point: an error marker's text, or the alias, time and value.
        /// </summary>
        private string logGraph_PointValueEvent( ZedGraph.ZedGraphControl sender, ZedGraph.GraphPane pane, ZedGraph.CurveItem curve, int iPt )
        {
            ZedGraph.PointPair point = curve[ iPt ];

            // Error markers carry the text tag built by Thread_AddErrorGraph.
            if ( point.Tag is string )
                return (string)point.Tag;

            string value;
            if ( pane.YAxis.Type == ZedGraph.AxisType.Text )
            {
                // addGraph stores text-axis points as label index + 1.
                value = pane.YAxis.Scale.TextLabels[ (int)point.Y - 1 ];
            }
            else
            {
                // Numeric axes show the raw Y value.
                value = point.Y.ToString();
            }

            // Other points show the curve label, which is the alias, followed by the time and the
            // value.
            return curve.Label.Text + ", " + new ZedGraph.XDate(point.X).ToString() + ": " + value;
        }
    }
}
