/*
 * Checks CvsParser against small CSV files written to temporary paths, where each quoted title
 * line starts a table, the next line is its header and the lines after it are data. The parse
 * helper writes the lines, builds the parser and deletes the file, so every assertion reads only
 * what the constructor has already loaded into DataPackages. Other tests check that numbers parse
 * the same in any culture, that the file is released, and which messages misplaced lines throw.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Estimator.Tests
{
    public class CvsParserTests
    {
        /// <summary>
        /// The file is deleted in finally whether construction succeeds or throws, so the tests
        /// that expect an exception leave no temporary file behind.
        /// </summary>
        private static CvsParser parse(params string[] lines)
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            try
            {
                return new CvsParser(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void readsEachTableOfTheFileIntoItsOwnPackage()
        {
            // Two title lines give two packages. NA in a numeric column is expected to read as
            // DBNull, and the second table checks that a date column comes back typed as DateTime.
            var parser = parse(
                "\"Results: SE\"",
                "\"Term\",\"Estimate\",\"Std.Error\"",
                "\"(Intercept)\",1.5,0.25",
                "\"Size\",NA,0.5",
                "\"By date\"",
                "\"Date\",\"Found\"",
                "2020-05-01,3");

            Assert.Equal(2, parser.DataPackages.Count);
            var se = parser.DataPackages[0];
            Assert.Equal(new[] { "\"Results: SE\"" }, se.Comments);
            var table = se.DataTable;
            // The dot in the header Std.Error is expected to come back as an underscore in the
            // column name.
            Assert.Equal(new[] { "Term", "Estimate", "Std_Error" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(typeof(string), table.Columns["Term"].DataType);
            // Estimate holds 1.5 and NA yet is typed float, so the NA cell does not turn the
            // column into text.
            Assert.Equal(typeof(float), table.Columns["Estimate"].DataType);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("(Intercept)", table.Rows[0]["Term"]);
            Assert.Equal(1.5f, table.Rows[0]["Estimate"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Estimate"]);

            var byDate = parser.DataPackages[1].DataTable;
            Assert.Equal(typeof(DateTime), byDate.Columns["Date"].DataType);
            Assert.Equal(new DateTime(2020, 5, 1), byDate.Rows[0]["Date"]);
        }

        [Fact]
        public void readsTheDotAsTheDecimalPointWhateverTheUsersCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so a parser that followed
            // the current culture would not read 1.5 as 1.5f.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var table = parse("\"Title\"", "\"A\",\"B\"", "1.5,2").DataPackages.Single().DataTable;

                Assert.Equal(1.5f, table.Rows[0]["A"]);
            }
            finally
            {
                // Restored in finally so that later tests on this thread keep their original
                // culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void leavesTheFileFreeForTheNextRunToWrite()
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "\"Title\"", "\"A\",\"B\"", "1,2" });

            new CvsParser(path);

            // Opening for writing with FileShare.None fails while any other handle is open, so
            // this passes only if the constructor closed the file.
            using (new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.None)) { }
            File.Delete(path);
        }

        [Fact]
        public void aTableWithNoDataHasNoRows()
        {
            // A title with no header or data lines is still expected to give one package, holding
            // an empty table.
            var parser = parse("\"Only a title\"");

            Assert.Equal(0, parser.DataPackages.Single().DataTable.Rows.Count);
        }

        [Fact]
        public void throwsOnALineThatIsNeitherHeaderNorComment()
        {
            // The file opens with a blank line before the quoted header, and parsing is expected
            // to fail with a message that starts this way.
            var x = Assert.Throws<Exception>(() => parse("", "\"A\",\"B\""));
            Assert.StartsWith("Expected header or comment", x.Message);
        }

        [Fact]
        public void throwsOnALineThatIsNeitherDataNorComment()
        {
            // Unquoted text after the quoted first line is expected to be rejected with this
            // message.
            var x = Assert.Throws<Exception>(() => parse("\"A\",\"B\"", "one,two"));
            Assert.StartsWith("Expected data or blank", x.Message);
        }
    }
}
