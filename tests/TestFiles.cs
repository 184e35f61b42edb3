using System;
using System.IO;

namespace DvmCvsViewer.Tests
{
    /// <summary>
    /// Writes the receiver's CSV files into a new folder for a test.
    /// </summary>
    static class TestFiles
    {
        public const string DvbcHeader = "Date;Time;Carrier;Mpeg;Symbol Rate;Level;Frequency Offset;MER;BER Before RS;PER";

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dvmcsv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes the lines with CRLF ends, as the receiver does.
        /// </summary>
        public static string Write( string folder, string name, params string[] lines )
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
            return path;
        }

        /// <summary>
        /// A DVB-C measurement file of rows 10 s apart from 14:00:00 plus minutes; rows in lost
        /// have the carrier Lost, the others the level 60 + row.
        /// </summary>
        public static void Measure( string folder, string alias, int minutes, int id, int rows, params int[] lost )
        {
            string[] lines = new string[rows + 2];
            lines[ 0 ] = DvbcHeader;
            lines[ 1 ] = ";;;;[MBd];[dBuV];[kHz];[dB];;";
            DateTime start = new DateTime(2026, 3, 7, 14, minutes, 0);
            for ( int i = 0; i < rows; i++ )
            {
                string time = start.AddSeconds(10 * i).ToString("yyyy-MM-dd;HH:mm:ss");
                lines[ i + 2 ] = Array.IndexOf(lost, i) != -1
                    ? time + ";Lost;;;;;;;"
                    : time + ";Locked;Locked;6.900;" + ( 60 + i ) + ";0;35.5;<1.0E-8;0.0E-7";
            }
            Write(folder, "Measure_" + alias + start.ToString("[yyyy-MM-dd HH-mm]") + "[" + id + "].csv", lines);
        }

        /// <summary>
        /// An error log with one entry per "HH:mm:ss event" pair, all on 2026-03-07.
        /// </summary>
        public static void Log( string folder, string alias, params string[] entries )
        {
            string[] lines = new string[entries.Length + 2];
            lines[ 0 ] = "No;State;Date/Time;Class;Event;Detail;Pid;Service";
            lines[ 1 ] = ";;;;;;;";
            for ( int i = 0; i < entries.Length; i++ )
            {
                lines[ i + 2 ] = ( i + 1 ) + ";Active;" + entries[ i ].Substring(0, 8) + " 2026-Mar-07;Error;" + entries[ i ].Substring(9) + ";;0x0000;";
            }
            Write(folder, "Log_" + alias + "[2026-03-07 14-00][1].csv", lines);
        }

        /// <summary>
        /// Aliases A_1 (rows 12 and 13 lost, three error entries, two files) and A_2.
        /// </summary>
        public static string TwoAliases()
        {
            string folder = NewFolder();
            Measure(folder, "A_1", 0, 1, 30, 12, 13);
            Measure(folder, "A_1", 5, 2, 30);
            Log(folder, "A_1", "14:02:05 TS Sync Loss", "14:04:05 PAT error", "14:06:40 CRC error");
            Measure(folder, "A_2", 0, 1, 60);
            Log(folder, "A_2");
            return folder;
        }
    }
}
