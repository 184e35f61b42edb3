/*
 * Checks RfLog, the parsed form of one receiver CSV file, by building it in memory through read
 * instead of from a file. The header string names the columns and sets the standard. The rows are
 * split on ';' and handed over in one call. The tests then check the standard, which rows count as
 * lost or unreadable, the label lists of text columns, and values looked up by row index or by
 * time.
 */
using System;
using System.Linq;
using Xunit;

namespace DvmCvsViewer.Tests
{
    public class RfLogTests
    {
        /// <summary>
        /// Header rows for IP, DVB-T2, DVB-T, DVB-S2 and DVB-S; the DVB-C header is in TestFiles,
        /// and RfLogsTests reuses these.
        /// </summary>
        public const string IpHeader = "Date;Time;Data Type;TS Packets In IP Packet;Data Length;IP Bit Rate;TS Bit Rate;Nominal TS Bit Rate;Inter Arrival Jitter;MDI Delay Factor;MDI Media Loss Rate";
        public const string T2Header = "Date;Time;Carrier;AGC;Mpeg;Network ID;Cell ID;FFT;Guard Intervall;PLP ID;PLP Group ID;PLP Constellation;PLP Rotated;PLP Code Rate;Level;MER;BER Before LDPC;LDPC Iterations;BER Before BCH;BB Frames After BCH;Frequency Offset;Bitrate Offset";
        public const string THeader = "Date;Time;Carrier;AGC;Mpeg;Constellation;FFT Mode;Guard Intervall;Code Rate;Hierarchy;Cell ID;Level;MER;BER;PER";
        public const string S2Header = "Date;Time;Carrier;Order Of QAM;Pilots;Code Rate;Spectrum;Level;C/N;Eb/N0;MER;BER Before LDPC;BER Before BCH;PER";
        public const string SHeader = "Date;Time;Carrier;Constellation;Pilots;Code Rate;Spectrum;Level;C/N;Eb/N0;MER;BER Before Viterbi;PER";

        /// <summary>
        /// The header is set before the values. Splitting on ';' keeps blank fields as empty
        /// strings, such as the DVB-S row's Spectrum.
        /// </summary>
        internal static RfLog read( string header, params string[] rows )
        {
            RfLog log = new RfLog();
            log.setHeaderFromString(header);
            log.setValues(rows.Select(r => r.Split(';')).ToArray());
            return log;
        }

        // Each numeric value read is marked '<' or '>', which must be stripped; the DVB-S row has
        // an empty Spectrum field.
        [Theory]
        [InlineData(IpHeader, "2026-03-07;14:00:00;UDP;7;1316;10.5;9.8;10.0;0.5;2.5;0", "IP", 5, 10.5)]
        [InlineData(T2Header, "2026-03-07;14:00:00;Locked;40;Locked;12289;1;32k;1/128;0;0;256-QAM;yes;3/5;<48.5;30.1;1.0E-5;3;<1.0E-8;0;-1;0", "DVB-T2", 14, 48.5)]
        [InlineData(THeader, "2026-03-07;14:00:00;Locked;45;Locked;64-QAM;8k;1/4;2/3;none;17;>55.5;28.0;1.0E-6;0", "DVB-T", 11, 55.5)]
        [InlineData(S2Header, "2026-03-07;14:00:00;Locked;8PSK;on;2/3;normal;>63.5;11.0;8.5;10.5;1.0E-4;1.0E-8;0", "DVB-S2", 7, 63.5)]
        [InlineData(SHeader, "2026-03-07;14:00:00;Locked;QPSK;off;3/4;;<62.5;12.0;9.5;11.0;1.0E-4;0", "DVB-S", 7, 62.5)]
        [InlineData(TestFiles.DvbcHeader, "2026-03-07;14:00:00;Locked;Locked;6.900;<60.5;-2;35.5;<1.0E-8;2.0E-7", "DVB-C", 5, 60.5)]
        public void ReadsTheStandardAndARowOfEachStandard( string header, string row, string standard, int column, double value )
        {
            RfLog log = read(header, row);

            Assert.Equal(standard, log.getStandard());
            Assert.Empty(log.NoValues);
            // Compared to three decimal places. For DVB-C, column 5 is Level, so '<60.5' must read
            // as 60.5.
            Assert.Equal(value, log.getValue(0, column, null), 3);
            // Column 2 holds text. Using its own label list as the map, the one distinct text gets
            // index 0.
            Assert.Equal(0, log.getValue(0, 2, log.getYAxisTexts(2).ToList()));

            // An empty log given the name through setStandard must report the same name that
            // parsing the header gave.
            RfLog named = new RfLog();
            named.setStandard(standard);
            Assert.Equal(standard, named.getStandard());
        }

        [Fact]
        public void LostCarrierAndUnreadableRowsAreSortedApart()
        {
            // Row 1 has carrier Lost and blank fields; row 2 is Locked, but its Level reads 'n/a'.
            RfLog log = read(TestFiles.DvbcHeader,
                "2026-03-07;14:00:00;Locked;Locked;6.900;60;0;35;0;0",
                "2026-03-07;14:00:10;Lost;;;;;;;",
                "2026-03-07;14:00:20;Locked;Locked;6.900;n/a;0;35;0;0",
                "2026-03-07;14:00:30;Locked;Locked;6.900;63;0;35;0;0");

            // Lost rows and unreadable rows are kept in separate lists, by row index.
            Assert.Equal(new object[] { 1 }, log.LostValues.ToArray());
            Assert.Equal(new object[] { 2 }, log.NoValues.ToArray());
            // The Lost row still adds its carrier text, which sorts after Locked.
            Assert.Equal(new[] { "Locked", "Lost" }, log.getYAxisTexts(2));
            // The bad rows do not shift later ones: row index 3 still reads 63.
            Assert.Equal(63, log.getValue(3, 5, null));
        }

        // Rows at 14:00:00, 14:00:10 and 14:00:20 with the levels 60, 61 and 62.
        [Theory]
        [InlineData("14:00:04", true, 60)]
        [InlineData("14:00:06", true, 61)]
        [InlineData("14:00:05", true, 60)]
        [InlineData("13:59:59", false, 0)]
        [InlineData("14:00:25", false, 0)]
        public void ValueByDateIsTheNearestRow( string time, bool found, double value )
        {
            RfLog log = read(TestFiles.DvbcHeader,
                "2026-03-07;14:00:00;Locked;Locked;6.900;60;0;35;0;0",
                "2026-03-07;14:00:10;Locked;Locked;6.900;61;0;35;0;0",
                "2026-03-07;14:00:20;Locked;Locked;6.900;62;0;35;0;0");
            int lastStart;
            bool success;

            // Reads column 5 (Level) from row 0 on, with no label list. At 14:00:04 the nearest
            // row is 14:00:00, giving 60; at 14:00:06 it is 14:00:10, giving 61. At 14:00:05 both
            // rows are equally near and the earlier one wins. A time before the first row or after
            // the last gives success false and 0.
            double result = log.getValueByDate(DateTime.Parse("2026-03-07 " + time), 5, 0, null, out lastStart, out success);

            Assert.Equal(found, success);
            Assert.Equal(value, result);
        }
    }
}
