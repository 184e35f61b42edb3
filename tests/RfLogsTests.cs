/*
 * Checks RfLogs, which gathers RfLog objects of one standard and answers for them all with one set
 * of headers, one standard and merged label lists. Each log is built in memory through
 * RfLogTests.read and added in a set order. The tests check which log supplies the headers, how
 * label lists merge, how DVB-S and DVB-S2 combine, and that a log of another standard is refused
 * with nothing changed.
 */
using System;
using System.Linq;
using Xunit;

namespace DvmCvsViewer.Tests
{
    public class RfLogsTests
    {
        /// <summary>
        /// One DVB-C log with a row for each Mpeg text, rows one second apart; only column 3
        /// differs from row to row.
        /// </summary>
        private static RfLog dvbc( params string[] mpeg )
        {
            string[] rows = new string[ mpeg.Length ];
            for ( int i = 0; i < mpeg.Length; i++ )
                rows[ i ] = "2026-03-07;14:00:0" + i + ";Locked;" + mpeg[ i ] + ";6.900;60;0;35;0;0";
            return RfLogTests.read(TestFiles.DvbcHeader, rows);
        }

        [Fact]
        public void FirstLogGivesTheHeadersAndLabelListsAreMergedSorted()
        {
            RfLogs logs = new RfLogs();
            RfLog first = dvbc("Unlocked", "Locked");
            logs.addLog(first);
            logs.addLog(dvbc("Locked", "Error"));

            // The headers are the first log's own array, not an equal copy.
            Assert.Same(first.Header, logs.Headers);
            // The Mpeg texts of both logs are merged, each kept once, and sorted.
            Assert.Equal(new[] { "Error", "Locked", "Unlocked" }, logs.getYAxisText(3));
            Assert.True(logs.hasYAxisText(3));
            // Column 5, Level, is numeric and has no label list.
            Assert.False(logs.hasYAxisText(5));
        }

        [Theory]
        [InlineData(RfLogTests.IpHeader, "2026-03-07;14:00:00;UDP;7;1316;10.5;9.8;10.0;0.5;2.5;0", "IP")]
        [InlineData(RfLogTests.THeader, "2026-03-07;14:00:00;Locked;45;Locked;64-QAM;8k;1/4;2/3;none;17;55.5;28.0;1.0E-6;0", "DVB-T")]
        public void LogWithoutValuesTakesTheNextOnesStandard( string header, string row, string standard )
        {
            RfLogs logs = new RfLogs();
            // The log without values still counts toward Length but fixes no standard, so the next
            // log sets it.
            logs.addLog(new RfLog());
            RfLog next = RfLogTests.read(header, row);

            logs.addLog(next);

            Assert.Equal(2, logs.Length);
            Assert.Same(next.Header, logs.Headers);
            Assert.Equal(standard, logs.getStandard());

            // Once IP or DVB-T is set, adding a DVB-C log throws, and the count and headers stay
            // as they were.
            Assert.Throws<Exception>(() => logs.addLog(dvbc("Locked")));
            Assert.Equal(2, logs.Length);
            Assert.Same(next.Header, logs.Headers);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DvbSBesideDvbS2IsMixed( bool dvbSFirst )
        {
            RfLogs logs = new RfLogs();
            RfLog s2 = RfLogTests.read(RfLogTests.S2Header, "2026-03-07;14:00:00;Locked;8PSK;on;2/3;normal;63.5;11.0;8.5;10.5;1.0E-4;1.0E-8;0");
            RfLog s = RfLogTests.read(RfLogTests.SHeader, "2026-03-07;14:00:00;Locked;QPSK;off;3/4;normal;62.5;12.0;9.5;11.0;1.0E-4;0");
            // Both orders must give the same combined result.
            logs.addLog(dvbSFirst ? s : s2);
            logs.addLog(dvbSFirst ? s2 : s);

            Assert.True(logs.MixedLogs);
            Assert.Equal("DVB-S/DVB-S2", logs.getStandard());
            // The combined headers match DVB-S2 for the first 13 names, and index 13 joins the two
            // BER names.
            Assert.Equal(RfLogTests.S2Header.Split(';').Take(13), logs.Headers.Take(13));
            Assert.Equal("BER Before Viterbi/LDPC", logs.Headers[ 13 ]);
            // Adding a log to RfLogs leaves its own header unchanged.
            Assert.Equal(RfLogTests.S2Header.Split(';'), s2.Header);
            Assert.Equal(RfLogTests.SHeader.Split(';'), s.Header);
        }

        [Fact]
        public void AnotherStandardIsRefused()
        {
            RfLogs logs = new RfLogs();
            logs.addLog(dvbc("Locked"));
            RfLog other = RfLogTests.read(RfLogTests.THeader, "2026-03-07;14:00:00;Locked;45;Locked;64-QAM;8k;1/4;2/3;none;17;55.5;28.0;1.0E-6;0");
            other.Alias = "B_1";

            // The message names the refused log's alias, its standard and the standard already
            // held.
            Exception e = Assert.Throws<Exception>(() => logs.addLog(other));

            Assert.Equal("'B_1' has got a file with the standard 'DVB-T', 'DVB-C' was expected.", e.Message);
            Assert.Equal(1, logs.Length);
        }
    }
}
