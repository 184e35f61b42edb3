/*
 * Checks how FileSystem finds files and aliases in a folder and reads CSV lines. Alias files are
 * named with a type prefix, an alias, a bracketed timestamp and a bracketed id. Each test writes
 * its own files into a new folder from TestFiles.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DvmCvsViewer.Tests
{
    public class FileSystemTests
    {
        private readonly FileSystem.FileSystem files = new FileSystem.FileSystem();
        /// <summary>
        /// A fresh folder for each fact keeps files from other tests out of the listings.
        /// </summary>
        private readonly string folder = TestFiles.NewFolder();

        /// <summary>
        /// The returned paths include the folder, so the tests compare file names only.
        /// </summary>
        private string[] names( string[] paths )
        {
            return paths.Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void FilesOfAnAliasAreOrderedByDateTimeAndId()
        {
            // Expected order is by date, then time, then id compared as a number, which puts id 10
            // after id 2.
            string[] ordered = {
                "Measure_A[2025-12-31 23-59][1].csv",
                "Measure_A[2026-01-01 09-59][3].csv",
                "Measure_A[2026-01-01 10-00][2].csv",
                "Measure_A[2026-01-01 10-00][10].csv",
                "Measure_A[2026-01-02 00-00][1].csv",
                "Measure_A[2026-02-01 00-00][1].csv" };
            // Writing the files in reverse keeps the expected order from coming from creation
            // order.
            foreach ( string name in ordered.Reverse() )
                TestFiles.Write(this.folder, name);
            // An alias that only starts with the same text must not be picked up.
            TestFiles.Write(this.folder, "Measure_AB[2026-01-01 00-00][1].csv");

            Assert.Equal(ordered, this.names(this.files.getFilesFromAlias("Measure_A", this.folder)));
            // Given the path of any one file, getFileNames returns every file of the same alias in
            // the same order.
            Assert.Equal(ordered, this.names(this.files.getFileNames(Path.Combine(this.folder, ordered[ 2 ]))));
        }

        [Fact]
        public void NameWithoutTimestampFailsTheAlias()
        {
            TestFiles.Write(this.folder, "Measure_A[2026-01-01 10-00][1].csv");
            // A single file of the alias without a timestamp makes the whole alias fail, rather
            // than being skipped.
            TestFiles.Write(this.folder, "Measure_A[copy].csv");

            Exception e = Assert.Throws<Exception>(() => this.files.getFilesFromAlias("Measure_A", this.folder));
            Assert.Equal("Could not load the alias names", e.Message);
        }

        [Fact]
        public void AliasesOfAFolderAreListedOnceAndSorted()
        {
            // Aliases come from both Measure_ and Log_ names with the prefix removed. A_2 has only
            // a log file and is still listed, and B_1 appears once despite three files.
            TestFiles.Write(this.folder, "Measure_B_1[2026-01-01 10-00][1].csv");
            TestFiles.Write(this.folder, "Measure_B_1[2026-01-01 11-00][2].csv");
            TestFiles.Write(this.folder, "Log_B_1[2026-01-01 10-00][1].csv");
            TestFiles.Write(this.folder, "Log_A_2[2026-01-01 10-00][1].csv");
            TestFiles.Write(this.folder, "Measure_C[2026-01-01 10-00][1].csv");
            // A file that does not follow the naming pattern is ignored.
            TestFiles.Write(this.folder, "notes.txt");

            Assert.Equal(new[] { "A_2", "B_1", "C" }, this.files.getAliasFromFolder(this.folder));

            Exception e = Assert.Throws<Exception>(() => this.files.getAliasFromFolder(Path.Combine(this.folder, "missing")));
            Assert.Equal("Could not load the files.", e.Message);
        }

        [Fact]
        public void LinesEndInCrlfOrLf()
        {
            string crlf = Path.Combine(this.folder, "crlf.csv");
            // In the first file the lines end in CRLF, LF, CRLF. In the second only LF is used, so
            // a trailing empty line is kept and ReadFirstLine, which finds no CRLF, returns the
            // whole text.
            File.WriteAllText(crlf, "h1;h2\r\nunits\nrow\r\n");
            string lf = Path.Combine(this.folder, "lf.csv");
            File.WriteAllText(lf, "h1;h2\nrow\n");

            Assert.Equal(new[] { "h1;h2", "units", "row" }, this.files.ReadLines(crlf));
            Assert.Equal(new[] { "h1;h2", "row", "" }, this.files.ReadLines(lf));
            Assert.Equal("h1;h2", this.files.ReadFirstLine(crlf));
            Assert.Equal("h1;h2\nrow\n", this.files.ReadFirstLine(lf));
        }

        [Fact]
        public void ValuesSkipTwoLinesOfEveryFile()
        {
            // The first two lines of each file are skipped, so the header-only file adds nothing.
            // Fields are split on ';', and a trailing empty field is kept as "".
            string[] paths = {
                TestFiles.Write(this.folder, "1.csv", "header", "units", "1;a", "2;"),
                TestFiles.Write(this.folder, "2.csv", "header"),
                TestFiles.Write(this.folder, "3.csv", "header", "units", "3;c") };
            string[][] expected = { new[] { "1", "a" }, new[] { "2", "" }, new[] { "3", "c" } };

            Assert.Equal(expected, this.files.getRfValues(paths));
            // For these inputs the RF and log readers give the same rows.
            Assert.Equal(expected, this.files.getLogValues(paths));
        }
    }
}
