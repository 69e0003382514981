/*
 * Runs the R estimation script end to end. placeHolderToValue builds the values for the sample
 * data, and runR substitutes them into the Rinput block, inserts that block into
 * InputPlaceholder.txt and feeds the result to an R process on standard input. Each test then
 * reads the CSV files R wrote into a fresh temporary folder back through CvsParser and checks
 * their tables, or checks R's exit code and error text. R must be startable by the name R, and the
 * data folder and InputPlaceholder.txt must sit beside the test binaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Estimator.Tests
{
    /// <summary>
    /// Runs InputPlaceholder.txt in R on the sample data in tests/data, as Go does.
    /// </summary>
    public class RScriptTests
    {
        /// <summary>
        /// Base directory of the test run; the sample data and the script template are both found
        /// relative to it.
        /// </summary>
        private static readonly string binPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The values CtlEstimator.getPlaceHolderToValues gives for the sample data, with the
        /// outputs in outDir.
        /// </summary>
        private static Dictionary<string, string> placeHolderToValue(string outDir)
        {
            // Backslashes become forward slashes because the paths are pasted into R string
            // literals, where a backslash would start an escape sequence.
            Func<string, string> data = name => Path.Combine(binPath, "data", name).Replace("\\", "/");
            Func<string, string> output = name => Path.Combine(outDir, name).Replace("\\", "/");
            // Values such as c("Size"), NA and NULL are R expressions pasted into the script
            // verbatim, so they must stay valid R code.
            return new Dictionary<string, string>
            {
                { "CPPath", data("cp.csv") },
                { "SEPath", data("se.csv") },
                { "CasPath", data("cas.csv") },
                { "ADPath", output("ad.csv") },
                { "FinalPath", output("final.csv") },
                { "SECPPath", output("secp.csv") },
                { "CoefListSEOrNA", "c(\"Size\")" },
                { "CoefListCPOrNA", "c(\"Size\")" },
                { "CasSummary", "c(\"Season\", \"Size\")" },
                { "CovSEResponse", "Found" },
                { "SEModelOrNA", "c(\"Size\")" },
                { "ColLeft", "Left" },
                { "ColRight", "Right" },
                { "CPResponse", "Event" },
                { "CPModelOrNA", "c(\"Size\")" },
                { "ColTurbine", "Turbine" },
                { "ColDate", "Date" },
                { "ColLastSearch", "Previous" },
                { "ColQuotedPlotSizeOrNULL", "NULL" },
                { "ColQuotedPropSearchOrNA", "\"Searchable\"" },
                { "Alpha", "0.1" },
                { "NumSamples", "40" },
                { "NumTurbinesSite", "20" },
                { "NumTurbinesInStudy", "5" },
                { "Distn", "weibull" }
            };
        }

        /// <summary>
        /// Fills the Rinput block, puts it into InputPlaceholder.txt and pipes that into R.
        /// </summary>
        private static int runR(Dictionary<string, string> placeHolderToValue, out string errors)
        {
            // Each placeholder appears in the block as $ plus its key. A key that is the beginning
            // of another key would overwrite part of the longer placeholder, so no key may be a
            // prefix of another.
            string str = Rinput.rInput;
            foreach (string key in placeHolderToValue.Keys)
            {
                str = str.Replace("$" + key, placeHolderToValue[key]);
            }
            // The filled block replaces the $Macros marker in the template, which gives the
            // complete script.
            var script = File.ReadAllText(Path.Combine(binPath, "InputPlaceholder.txt")).Replace("$Macros", str);
            // With --no-save, R reads the script from standard input. All three streams are
            // redirected so the test can send the script and capture R's errors.
            var proc = Process.Start(new ProcessStartInfo("R", "--no-save")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Standard output is drained in the background before the script is written. Otherwise
            // R could block on a full output pipe while the test blocks on writing input or
            // reading errors, and both would wait forever.
            var echo = proc.StandardOutput.ReadToEndAsync();
            proc.StandardInput.Write(script);
            // Closing standard input marks the end of the script, so R exits after running its
            // last command.
            proc.StandardInput.Close();
            errors = proc.StandardError.ReadToEnd();
            echo.Wait();
            // Waiting for exit after both streams have ended makes ExitCode available.
            proc.WaitForExit();
            return proc.ExitCode;
        }

        private static string newFolder()
        {
            // A random folder name keeps each test's outputs apart from those of the other tests.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void estimatesTheSampleStudyAndWritesTheThreeResultFiles()
        {
            var outDir = newFolder();
            string errors;

            // R's error text is the assertion message, so a failed run shows why it failed.
            Assert.True(runR(placeHolderToValue(outDir), out errors) == 0, errors);

            var secp = new CvsParser(Path.Combine(outDir, "secp.csv")).DataPackages;
            Assert.Equal(2, secp.Count);
            // With Size as the only model covariate, both tables list the intercept and SizeSmall,
            // and the second table also lists Scale.
            Assert.Equal(new[] { "(Intercept)", "SizeSmall" }, secp[0].DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["Term"]));
            Assert.Equal(new[] { "(Intercept)", "SizeSmall", "Scale" }, secp[1].DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["Term"]));

            var ad = new CvsParser(Path.Combine(outDir, "ad.csv")).DataPackages.Single().DataTable;
            // NumSamples is 40 and 41 rows are expected, the last with Sample 40. Row 0 is later
            // compared with the site estimate in final.csv.
            Assert.Equal(41, ad.Rows.Count);
            Assert.Equal(40f, ad.Rows[40]["Sample"]);

            var final = new CvsParser(Path.Combine(outDir, "final.csv")).DataPackages;
            Assert.Equal(new[] { "Estimate", "Lower", "Upper", "Found" }, final[0].DataTable.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            var site = final[0].DataTable.Rows[0];
            // The sample data yields 10 found, and the site estimate may not be lower than that
            // count.
            Assert.Equal(10f, site["Found"]);
            Assert.True((float)site["Estimate"] >= 10f);
            Assert.Equal(ad.Rows[0]["Estimate"], site["Estimate"]);
            // After the site table come one table for each CasSummary column (Season, then Size)
            // and then the turbine table, whose rows are T1 to T5.
            Assert.Equal(new[] { "Season", "Size", "Turbine" }, final.Skip(1).Select(p => p.DataTable.Columns[0].ColumnName));
            Assert.Equal(new object[] { "T1", "T2", "T3", "T4", "T5" }, final[3].DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["Turbine"]));
        }

        [Fact]
        public void fitsTheInterceptAloneWhenNoModelSummaryOrSearchableColumnIsChosen()
        {
            var outDir = newFolder();
            var values = placeHolderToValue(outDir);
            // NA removes the covariates, the summary groups and the searchable column, and Distn
            // also switches to exponential.
            foreach (var key in new[] { "CoefListSEOrNA", "CoefListCPOrNA", "CasSummary", "SEModelOrNA", "CPModelOrNA", "ColQuotedPropSearchOrNA" })
            {
                values[key] = "NA";
            }
            values["Distn"] = "exponential";
            string errors;

            Assert.True(runR(values, out errors) == 0, errors);

            var secp = new CvsParser(Path.Combine(outDir, "secp.csv")).DataPackages;
            Assert.Equal(new[] { "(Intercept)", "Scale" }, secp[1].DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["Term"]));
            var final = new CvsParser(Path.Combine(outDir, "final.csv")).DataPackages;
            // Without summary columns, final.csv holds only the site table and the turbine table.
            Assert.Equal(new[] { "Estimate", "Turbine" }, final.Select(p => p.DataTable.Columns[0].ColumnName));
        }

        [Fact]
        public void aModelNamingAMissingColumnStopsRWithItsMessage()
        {
            var values = placeHolderToValue(newFolder());
            // Colour is named in both the coefficient list and the model for searcher efficiency,
            // so R is expected to exit with a nonzero code and this message on standard error.
            values["CoefListSEOrNA"] = "c(\"Colour\")";
            values["SEModelOrNA"] = "c(\"Colour\")";
            string errors;

            Assert.NotEqual(0, runR(values, out errors));
            Assert.Contains("Searcher efficiency data has no column Colour", errors);
        }
    }
}
