/*
 * Drives the estimator window by wiring its buttons and events to the shared DCEstimator context,
 * recording input and output file paths, and running an R script. On Go, handleEventGo checks the
 * turbine count and Validator errors, fills the Rinput template by replacing each $placeholder
 * with a context value, wraps it in the InputPlaceholder.txt text, and callRBatch pipes the result
 * to R's standard input. When R exits with code 0, a results window is built on the UI thread from
 * the three output CSV files, each parsed into data packages and shown as grids. Every handler
 * reads DCEstimator.TheContext when it fires, so it always works on current values. RInputStr,
 * ErrorOut and RProcess carry state from one step of a run to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Estimator;
using Microsoft.Win32;

namespace Estimator {
    class CtlEstimator {

        /// <summary>
        /// Attaches every handler before the context is assigned back and bound as the window's
        /// DataContext, and shows the window last, so no user action reaches the window before its
        /// listeners exist. The PropertyChanged listener attaches to whatever instance TheContext
        /// returns at that moment.
        /// </summary>
        public CtlEstimator(EstimatorWindow mw) {
            EstimatorWindow = mw;
            registerListeners();
            DCEstimator.TheContext = getTheDCEstimator();
            EstimatorWindow.DataContext = DCEstimator.TheContext;
            EstimatorWindow.Show();
        }

        public CtlCarcassPersistence CtlCarcassPersistence { get; set; }
        public CtlFatality CtlFatality { get; set; }
        private CtlSearchEfficiency CtlSearchEfficiency { get; set; }
        /// <summary>
        /// Joins the folder and file name with a backslash and returns the whole file as one
        /// string. A missing file makes StreamReader throw, and createInputFile lets that reach the
        /// catch in handleEventGo.
        /// </summary>
        private string getText(string exePath, string fileName) 
        {
            string path = string.Format("{0}\\{1}", exePath, fileName);
            StreamReader sr = new StreamReader(path);
            string text = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            return text;
        }
        /// <summary>
        /// Returns the shared context, with any stored path whose file is gone cleared. If that
        /// throws, the user is told, and the method returns null.
        /// </summary>
        private DCEstimator getTheDCEstimator() {
             try {
                 DCEstimator ctx = DCEstimator.TheContext;
                 ctx.checkPaths();
                 return ctx;
             } catch (Exception x) {
                 MessageBox.Show("Unable to get a ContextPersistor.\n"+x.Message);
                 MessageBox.Show("For ease of use download SQLCompact at:\nhttp://www.microsoft.com/downloads/en/details.aspx?displaylang=en&FamilyID=e497988a-c93a-404c-b161-3a0b323dce24");
                 return null;
             }
            
        }
        
        private DlgFatality DlgFatality { get; set; }
        
        private DlgCarcassPersistenceCov DlgCarcassPersistenceCov { get; set; }
        
        private DlgSearchEfficiency DlgSearchEfficiency { get; set; }
        
        /// <summary>
        /// Stays false until changeLoaded runs; while it is false, ensureMutualExclusion returns at
        /// once and selection changes are not tracked.
        /// </summary>
        private bool  DlgLoaded { get; set; }

        
        private void changeLoaded(object s, EventArgs e) {
            DlgLoaded = true;
        }
        /// <summary>
        /// Replaces the contents of copy with val followed by every item of first, in order: for
        /// first = [a, b] and val = none, copy becomes [none, a, b]. copy must be a different list
        /// from first, because it is cleared before first is read.
        /// </summary>
        private void addAndCopy(IList<string> first, IList<string> copy, string val) {
            copy.Clear();
            copy.Add(val);
            foreach (string h in first) {
                copy.Add(h);
            }
        }

        
        private void registerListeners() {
            
            DCEstimator.TheContext.PropertyChanged += (s, e) =>
            {
                // Recounts the distinct turbine values whenever the turbine column changes, so
                // NumberOfUniqueTurbines is current when Go runs checkTurbineInStudyLogic. The
                // count parses the file at CasPath as it is at that moment.
                if (e.PropertyName == "TurbineCol")
                {
                    DCEstimator.TheContext.NumberOfUniqueTurbines = findNumberOfUniqueTurbineValues();
                }
            };

            // Before any run, or once a result file is gone, there is nothing to read.
            EstimatorWindow.btnLastOutput.Click += (s,e) =>
            {
                try { showResultsWindow(); } catch (Exception x) { MessageBox.Show("Unable to show the last output.\n" + x.Message); }
            };

            EstimatorWindow.btnRInput.Click += (s, e) => showRInputWindow();

            EstimatorWindow.Closing += (s, e) => 
            {
                
            };
            // The three Select buttons only record an output path chosen in a save dialog. These
            // paths reach R through the ADPath, FinalPath and SECPPath placeholders, and
            // showResultsWindow reads the same paths back after R exits.
            EstimatorWindow.btnSelectFatalitiesEstimate.Click += (s, e) => getFatalitiesEstimatePath();
            EstimatorWindow.btnSelectObservedAndBootStrap.Click += (s,e) => getObservedAndBootStrapPath();
            EstimatorWindow.btnSelectSeCp.Click += (s, e) => getSECPPath();
            
            EstimatorWindow.btnRInstalledPath.Click += (s, e) => getRInstalledExecutable();
            
            EstimatorWindow.EventGo += (s0, e0) => handleEventGo();

            EstimatorWindow.Loaded += (s, e) =>
            {
            };
            
            EstimatorWindow.EventSelectFatality += (s0, e0) => 
            {
                // getInputFile clears the header list whether or not a file is picked, and a
                // cancel stores null, so the path and its headers are reset together.
                DCEstimator.TheContext.CasPath = getInputFile(DCEstimator.TheContext.HeadersFatalities);
                if (string.IsNullOrEmpty(DCEstimator.TheContext.CasPath)) { return; }
            };
            
            EstimatorWindow.EventSelectCarcassPersistence += (s0, e0) => 
            {
                DCEstimator.TheContext.CPPath = getInputFile(DCEstimator.TheContext.HeadersCarcassPersistence);
                if (string.IsNullOrEmpty(DCEstimator.TheContext.CPPath)) { return; }
            };
            
            EstimatorWindow.EventSelectSearchEfficiency += (s0, e0) => 
            {
                DCEstimator.TheContext.SEPath = getInputFile(DCEstimator.TheContext.HeadersSearchEfficiency);
                if (string.IsNullOrEmpty(DCEstimator.TheContext.SEPath)) { return; }
            };
            
            EstimatorWindow.EventCarcassPersistenceCovariates += (s0, e0) =>
            {
                if (string.IsNullOrEmpty(DCEstimator.TheContext.CPPath))
                {
                    MessageBox.Show("An input file for Carcass Persistence must be chosen first.");
                    return;
                }
                // The first request only constructs the controller; later requests call showDialog
                // on the same instance, so its state is kept between openings. The path check
                // above ensures a data file is chosen before any covariate dialog opens.
                if (CtlCarcassPersistence == null) { CtlCarcassPersistence = new CtlCarcassPersistence(); } else { CtlCarcassPersistence.showDialog(); }
            };
            EstimatorWindow.EventFatalitiesCovariates += (s0,e0) => 
            {
                if (string.IsNullOrEmpty(DCEstimator.TheContext.CasPath))
                {
                    MessageBox.Show("An input file for Fatality data must be chosen first.");
                    return;
                }
                // Same pattern as the carcass persistence covariates, gated on CasPath instead of
                // CPPath.
                if (CtlFatality == null) { CtlFatality = new CtlFatality(); } else { CtlFatality.showDialog(); }
            };

            
            EstimatorWindow.EventSearchEfficiencyCovariates += (s0, e0) =>
            {
                if (string.IsNullOrEmpty(DCEstimator.TheContext.SEPath))
                {
                    MessageBox.Show("An input file for Searcher Efficiency must be chosen first."); return;
                }
                if (CtlSearchEfficiency == null) { CtlSearchEfficiency = new CtlSearchEfficiency(); } else { CtlSearchEfficiency.showDialog(); }
            };
        }
        /// <summary>
        /// Counts the distinct values of the chosen turbine column in the first data package of the
        /// fatality file, compared as strings, and returns 0 when no column is chosen. For turbine
        /// values T1, T2, T1, T3 the count is 3. First throws when the parser yields no package,
        /// and a column name absent from the table throws when a row is read.
        /// </summary>
        private int findNumberOfUniqueTurbineValues() {
            var colName = DCEstimator.TheContext.TurbineCol;
            if (string.IsNullOrEmpty(colName)) { return 0; }
            var parser = new CvsParser(DCEstimator.TheContext.CasPath);
            var first = parser.DataPackages.First();
            var dt = first.DataTable;
            var uniqueValues = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                var val = row[colName].ToString();
                if (uniqueValues.Contains(val)) 
                {
                    continue;
                }
                else 
                { 
                    uniqueValues.Add(val); continue; 
                }
            }
            return uniqueValues.Count;
        }
        /// <summary>
        /// Shows the template with its placeholders filled from the current context, without the
        /// InputPlaceholder.txt wrapper that createInputFile adds. It opens in a non-modal,
        /// read-only window, so the text can be inspected without running R or passing validation.
        /// </summary>
        private void showRInputWindow() 
        {
            var phToValues = getPlaceHolderToValues();
            var str = getPlaceHolderText(phToValues);
            var sv = new ScrollViewer() { Margin = new Thickness(10),  HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                                          Content = new TextBox() {IsReadOnly = true,  TextWrapping = TextWrapping.Wrap,  Text = str } };
            var window = new Window() { Title = "R Input", Content = sv };
            window.Show();

        }
        
        /// <summary>
        /// Takes a Closing event's arguments and cancels the close when covariates are selected but
        /// the model text is empty. The close is allowed when a model is set or when no covariate
        /// is chosen.
        /// </summary>
        private void handleModelDlgClosing(System.ComponentModel.CancelEventArgs e, string model, IList<string> modelCovList) {
            if (string.IsNullOrEmpty(model)) {
                if (modelCovList.Count() > 0) {
                    MessageBox.Show("A model must be defined if covariates are selected. Please correct before closing.");
                    e.Cancel = true;
                }
            }
        }
        
        /// <summary>
        /// Stores the chosen name with forward slashes, because the path is pasted into R code,
        /// where a backslash starts an escape. DefaultExt adds .csv when the typed name has no
        /// extension, and a cancelled dialog leaves the earlier path in place.
        /// </summary>
        private void getFatalitiesEstimatePath() {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.DefaultExt = "csv";
            var result = ofd.ShowDialog();
            if (result == true) {
                DCEstimator.TheContext.FatalitiesEstimatePath = ofd.FileName.Replace("\\", "/");
            }
        }
        private void getSECPPath() {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.DefaultExt = "csv";
            var result = ofd.ShowDialog();
            if (result == true) {
                DCEstimator.TheContext.SECPPath = ofd.FileName.Replace("\\", "/");
            }
        }
        private void getObservedAndBootStrapPath() {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.DefaultExt = "csv";
            var result = ofd.ShowDialog();
            if (result == true) {
                DCEstimator.TheContext.ObservedAndBootStrapPath = ofd.FileName.Replace("\\", "/");
            }
        }
        
        /// <summary>
        /// Runs the steps in order and stops at the first failure: the turbine count check,
        /// Validator errors, building RInputStr, then the R run. callRBatch sends RInputStr, so the
        /// input is built in this same call and the run uses current values.
        /// </summary>
        private void handleEventGo() {
            var appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PririRiaLLC";
            // check turbine logic
            bool turbinesCheckOk = checkTurbineInStudyLogic();
            if (!turbinesCheckOk) {
                MessageBox.Show("Please correct errors before proceding:"+
                                            string.Format(@"The number of turbines in study, {0}, must be greater or equal to the unique
                        turbine values found in the CP, {1}.", DCEstimator.TheContext.NumTurbinesInStudy, DCEstimator.TheContext.NumberOfUniqueTurbines));
                return; 
            }
            // validate data in DCEstimator.TheContext            
            var errMsgList = Validator.isValid(DCEstimator.TheContext);
            if (errMsgList.Count > 0) {
                MessageBox.Show("Please correct errors before proceding:" + formatErrors(errMsgList));
                return;
            }
            try {
                createInputFile(String.Format("{0}\\InputPlaceholder.txt", appdataPath), getPlaceHolderToValues());
            } catch (Exception x) {
                MessageBox.Show("Error creating input file...\n" + x.Message);
                return;
            }
            callRBatch();

        }
        private bool checkTurbineInStudyLogic()
        {
            // True when the number of turbines in the study covers the distinct turbines found.
            // With 10 in the study and 12 distinct values, the check fails and Go stops.
            return DCEstimator.TheContext.NumTurbinesInStudy >= DCEstimator.TheContext.NumberOfUniqueTurbines;
        }

        /// <summary>
        /// Puts each message on its own tab-indented line after a leading newline. For messages a
        /// and b, the result is a newline, then tab a newline, then tab b newline.
        /// </summary>
        private string formatErrors(List<string> errMsgList) {
            var text = "\n";
            foreach(var msg in errMsgList) {
                text += "\t"+msg + "\n";
            }
            return text;
        }
        /// <summary>
        /// The full R script built by createInputFile. callRBatch writes it to R's standard input,
        /// and it keeps the last built script until the next Go.
        /// </summary>
        public string RInputStr { get; set; }
        /// <summary>
        /// Everything R wrote to standard error during the last run; handleRExit shows it when the
        /// exit code is positive.
        /// </summary>
        private string ErrorOut { get; set; }
        /// <summary>
        /// Starts the executable at RExeInstalledPath with --no-save, so R neither saves nor asks
        /// to save its workspace, and feeds the script on standard input. Closing standard input
        /// gives R end of input, so it quits when the script is done. Any failure to start or talk
        /// to the process, including a null or empty executable path, ends in the catch message.
        /// </summary>
        private void callRBatch() {
            Process proc = new Process();
            try {
                proc.StartInfo = new ProcessStartInfo();
                proc.StartInfo.FileName = DCEstimator.TheContext.RExeInstalledPath;
                proc.StartInfo.Arguments = "--no-save";
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.Start();

                var sinput = proc.StandardInput;
                sinput.Write(RInputStr);
                sinput.Flush();
                sinput.Close();

                // ReadToEnd blocks until R closes its standard error, which normally happens when
                // R exits. The calling thread therefore waits for the whole run, and the error
                // text is complete before the exit handler reads it.
                ErrorOut = proc.StandardError.ReadToEnd();
                proc.StandardError.Close();
                // RProcess must be set before the Exited handler can run, because handleRExit
                // reads the exit code from it. The previous run's process is released here.
                if (RProcess != null) { RProcess.Dispose(); }
                RProcess = proc;
                // These handlers are attached only after stderr has been read to the end, and
                // BeginErrorReadLine is never called. EnableRaisingEvents is set only after Exited
                // is attached: R has most likely exited by now, and setting it then still raises
                // Exited once.
                proc.ErrorDataReceived += (s, e) => 
                { 
                    MessageBox.Show("Message from process: " + e.Data); 
                };
                proc.Exited += (s,e) => handleRExit(s,e);
                proc.EnableRaisingEvents = true;

                

            } catch(Exception x) {
                MessageBox.Show("R failed to exit gracefully.\n" + x.Message);
                
            }
            
        }

        /// <summary>
        /// The process of the most recent run. handleRExit reads its exit code, so it is replaced
        /// only after the new run's error output has been read.
        /// </summary>
        private Process RProcess { get; set; }

        private string getRStandardInput(string infile) {
            StreamReader file = new StreamReader(infile);
            var text = file.ReadToEnd();
            file.Close();
            return text;
        }
        /// <summary>
        /// Runs on the thread that raises Exited, not the UI thread, which is why results go
        /// through showResults. A positive code shows R's captured error text and only code 0 opens
        /// the results, so a negative code leads to neither.
        /// </summary>
        private void handleRExit(object s, EventArgs e) {
            var exitCode = RProcess.ExitCode;
            if (exitCode > 0) {
                MessageBox.Show(String.Format("R Exited with error code {0}.\nErrors from R:\n{1}", exitCode, ErrorOut));
            }
            if (exitCode == 0) {
                try {
                    showResults();
                } catch (Exception x) {
                    MessageBox.Show("Error on exit.\n" + x.Message);
                }
            }
                
        }
        
        /// <summary>
        /// Parameterless delegate used to hand showResultsWindow to the dispatcher.
        /// </summary>
        private delegate void Results();
        /// <summary>
        /// Dispatcher.Invoke waits for showResultsWindow to finish and passes back any exception it
        /// throws, so the catch in handleRExit reports parse errors from the output files.
        /// </summary>
        private void showResults() {
            // switch to UI thread
            EstimatorWindow.Dispatcher.Invoke(new Results(showResultsWindow));
        }
        /// <summary>
        /// Adds one titled grid for a single package to the end of the panel, with the package's
        /// comments joined into lines.
        /// </summary>
        private void loadGrid(DataPackage dataPackage, string title, StackPanel stkDataPackages) {
            var dataPackageView = new UCDataPackage() { TitleText = title, CommentText = joinComments(dataPackage.Comments) };
            stkDataPackages.Children.Add(dataPackageView);
            dataPackageView.ItemsSource = dataPackage.DataTable.DefaultView;
        }
        /// <summary>
        /// Wraps the single title in a list, so every package in the file gets that same title.
        /// </summary>
        private void loadGrid(string path, string title, StackPanel stkDataPackages) {
            var titles = new List<string>() { title };
            loadGrid(path, titles, stkDataPackages);
        }
        /// <summary>
        /// Parses the file and adds one grid per data package, in file order. Titles are used by
        /// position and the last title covers every extra package: with titles SE and CP, package 0
        /// gets SE, package 1 gets CP, and any later package also gets CP. An empty title list
        /// makes Last throw once a package exists.
        /// </summary>
        private void loadGrid(string path, List<string> titleList, StackPanel stkDataPackages) {

            var parser = new CvsParser(path);
            int i = 0;
            foreach (var dap in parser.DataPackages) {
                var dataPackageView = new UCDataPackage() { TitleText = (i<titleList.Count-1)? titleList[i] : titleList.Last(), CommentText = joinComments(dap.Comments) };
                stkDataPackages.Children.Add(dataPackageView);
                dataPackageView.ItemsSource = dap.DataTable.DefaultView;
                i++;
            }
        }
        /// <summary>
        /// Joins the comments with a newline between each pair and none at the end. For [a, b, c]
        /// this gives three lines, and an empty list gives an empty string.
        /// </summary>
        private string joinComments(List<string> comments) {
            string comment = "";
            var i = 0;
            foreach(var c in comments) {
                if (i++ > 0) { comment += "\n"; }
                comment += c;
            }
            return comment;
        }
        /// <summary>
        /// Builds one results dialog from the three output files in a fixed order: observed and
        /// bootstrap, then SE and CP, then the fatality estimate. A file that is missing or cannot
        /// be parsed throws out of here, and both callers catch the exception and show a message.
        /// </summary>
        private void showResultsWindow() {
            

            var win = new DlgResults();
            //-----------------------------------------------------------------------
            // ObservedAndBootStrap
            //-----------------------------------------------------------------------
            var title = "Results: Observed and BootStraps";
            var path = DCEstimator.TheContext.ObservedAndBootStrapPath;
            
            loadGrid(path,title,win.stkDataPackages);
            
            //-----------------------------------------------------------------------
            // EstimateSize
            //-----------------------------------------------------------------------
            
            path = DCEstimator.TheContext.SECPPath;
            var titles = new List<string>() { "Results: SE", "Results: CP" };
            
            loadGrid(path,titles, win.stkDataPackages);
            //-----------------------------------------------------------------------
            // FatalitiesEstimate
            //-----------------------------------------------------------------------
            path = DCEstimator.TheContext.FatalitiesEstimatePath;
            title = "Results: Fatalities Estimate";
            loadGrid(path,title, win.stkDataPackages);
            
            
            var window = new Window() { Content = win, Title = "Results" };
            window.Show();
              

        }
        /// <summary>
        /// Sets the dialog to 750 by 750, binds it to the shared context and shows it modally, so
        /// the call returns only after the dialog closes.
        /// </summary>
        private void launchDlgForCovariates(string type, Window dlgcovariate, ObservableCollection<string> headers,
                int numCovariates, Grid dynamicGrid, IList<string> covOptionalList, List<string> requiredList) {
                
            dlgcovariate.Width = dlgcovariate.Height = 750;
            dlgcovariate.Loaded += (s0,e0) => { };
            dlgcovariate.DataContext = DCEstimator.TheContext;
            dlgcovariate.ShowDialog();
        }
        /// <summary>
        /// Maps each template placeholder name to its R text. Paths and column names go in as they
        /// are, coefficient lists become c(...) vectors or NA, and models become c("...") or NA.
        /// Alpha uses the invariant culture, so 0.05 stays 0.05 rather than 0,05 under a
        /// comma-decimal locale.
        /// </summary>
        private Dictionary<string, string> getPlaceHolderToValues() {
            // The distribution, left, right and SensoringName columns are passed in their own
            // placeholders, and getCoefList drops them from the covariate lists and from the
            // fatality summary list, so they are not listed twice.
            var carcassPersistenceStaticCoef = new List<string>() { DCEstimator.TheContext.CovCarcassPersistenceFailuretimeDistribution,DCEstimator.TheContext.CovCarcassPersistenceLeft,DCEstimator.TheContext.CovCarcassPersistenceSensoringName,DCEstimator.TheContext.CovCarcassPersistenceRight,DCEstimator.TheContext.CovCarcassPersistenceSensoringName };
            var searchEfficiencyStaticCoef = new List<string>() { DCEstimator.TheContext.CovSEResponse};
           
            // ColQuotedPropSearchOrNA becomes NA when the context holds the Assumed100Pct marker;
            // otherwise it becomes the column name in double quotes.
            Dictionary<string, string> placeHolderToValue = new Dictionary<string, string>
            {
                { "CPPath" , DCEstimator.TheContext.CPPath},
                { "SEPath", DCEstimator.TheContext.SEPath },
                { "CasPath", DCEstimator.TheContext.CasPath }, 
                { "ADPath", DCEstimator.TheContext.ObservedAndBootStrapPath },
                { "FinalPath", DCEstimator.TheContext.FatalitiesEstimatePath },
                { "SECPPath", DCEstimator.TheContext.SECPPath},
                { "CoefListSEOrNA", coefOrNA(getCoefList(DCEstimator.TheContext.ModelCovSE, searchEfficiencyStaticCoef))},
                { "CoefListCPOrNA", coefOrNA(getCoefList(DCEstimator.TheContext.ModelCovCarcassPersistence,carcassPersistenceStaticCoef))},
                { "CasSummary", coefOrNA(getCoefList(DCEstimator.TheContext.FatalitiesSummary, carcassPersistenceStaticCoef))},
                { "CovSEResponse", DCEstimator.TheContext.CovSEResponse },
                { "SEModelOrNA", modelOrNA(DCEstimator.TheContext.SEModel)},
                { "ColLeft", DCEstimator.TheContext.CovCarcassPersistenceLeft},
                { "ColRight", DCEstimator.TheContext.CovCarcassPersistenceRight },
                { "CPResponse", DCEstimator.TheContext.CovCarcassPersistenceSensoringName },
                { "CPModelOrNA", modelOrNA(DCEstimator.TheContext.CPModel)},
                { "ColTurbine", DCEstimator.TheContext.TurbineCol},
                { "ColDate", DCEstimator.TheContext.CovCasDate },
                { "ColLastSearch", DCEstimator.TheContext.CovCasLastSearch},
                { "ColQuotedPlotSizeOrNULL", "NULL" },
                { "ColQuotedPropSearchOrNA", DCEstimator.TheContext.CovCasQuotedPropSearchOrNA == DCEstimator.Assumed100Pct ? "NA" : string.Format("\"{0}\"",DCEstimator.TheContext.CovCasQuotedPropSearchOrNA)},
                { "Alpha", DCEstimator.TheContext.Alpha.ToString(System.Globalization.CultureInfo.InvariantCulture)},
                { "NumSamples", DCEstimator.TheContext.NumBootSample.ToString()},
                { "NumTurbinesSite", DCEstimator.TheContext.NumTurbinesSite.ToString()},
                { "NumTurbinesInStudy", DCEstimator.TheContext.NumTurbinesInStudy.ToString()},
                { "Distn", DCEstimator.TheContext.CovCarcassPersistenceFailuretimeDistribution}
            };
            return placeHolderToValue;
        }
        /// <summary>
        /// For the text "a", "b" this returns c("a", "b"), an R character vector; null or empty
        /// input gives NA.
        /// </summary>
        private string coefOrNA(string coefString) 
        {
            if (string.IsNullOrEmpty(coefString)) { return "NA"; } else { return string.Format("c({0})", coefString); }
        }
        /// <summary>
        /// Wraps a non-empty model in quotes inside c(), so m becomes c("m"); null or empty input
        /// gives NA.
        /// </summary>
        private string modelOrNA(string modelString) 
        {
            if (string.IsNullOrEmpty(modelString)) { return "NA"; } else { return string.Format("c(\"{0}\")", modelString); }
        }
        /// <summary>
        /// Quotes each list item and joins the items with a comma and a space, skipping any item
        /// found in staticCoef. For [Season, Site, Left] with Left static, the result is "Season",
        /// "Site". A null staticCoef skips nothing, and an empty result makes coefOrNA return NA.
        /// </summary>
        private string getCoefList(IList<string> list, List<string> staticCoef)
        {
            string contents = "";
            bool first = true;
            foreach(var item in list)
            {
                if (staticCoef != null && staticCoef.Contains(item)) { continue; }
                if (!first) { contents += ", "; }
                contents += String.Format("\"{0}\"", item);
                first = false;
            }
            return contents;
        }
        /// <summary>
        /// Fills the template through getPlaceHolderText, then reads InputPlaceholder.txt from the
        /// folder of the running assembly and puts the filled text where $Macros appears; the
        /// result becomes RInputStr. A missing InputPlaceholder.txt throws, which handleEventGo
        /// turns into a message before R is started.
        /// </summary>
        private void createInputFile(string placeHolderPath, Dictionary<string, string> placeHolderToValue) {
            var str = getPlaceHolderText(placeHolderToValue);
            var ex = new FileInfo(Assembly.GetExecutingAssembly().Location);
            var ph = getText(ex.Directory.FullName, "InputPlaceholder.txt");
            RInputStr = ph.Replace("$Macros", str);
        }
        /// <summary>
        /// Replaces $name with its value for every dictionary key, one key at a time over the whole
        /// text. string.Replace treats a null replacement as empty, so an unset path or column
        /// removes its placeholder and leaves nothing in its place in the R code.
        /// </summary>
        private string getPlaceHolderText(Dictionary<string, string> placeHolderToValue) {
            string str = Rinput.rInput;
            foreach (string key in placeHolderToValue.Keys) {
                str = str.Replace("$" + key, placeHolderToValue[key]);
            }
            return str;
        }
        
        
        /// <summary>
        /// Adds one grid row per covariate, with a "Covariate n" label in column 0 and a combo box
        /// of headers in column 1. The combos are prefilled in order with covOptionalList entries
        /// not in requiredList, one each, until those run out. With optional [A, B, R] and required
        /// [R], rows 1 and 2 show A and B and row 3 starts empty. Each combo gets the mutual
        /// exclusion handler only after it is prefilled.
        /// </summary>
        private void addCovariates(string type, IList<string> headerList, int numCovariates, Grid dynamicGrid, 
                                    IList<string> covOptionalList, List<string> requiredList) {
        
            var margin = new Thickness(0, 0, 5, 5);
            var tmpModelCovList = covOptionalList.Except(requiredList).ToList();
            
            try {
                
                // Add the combo boxes and textboxes.
                for (int i = 0; i < numCovariates; i++) {
                    // Add the covariate order labels.
                    RowDefinition rd = new RowDefinition();
                    rd.Height = new GridLength(1, GridUnitType.Auto);
                    dynamicGrid.RowDefinitions.Add(rd);
                    TextBlock tb = new TextBlock() { Text = String.Format("Covariate {0}", (i + 1)), Margin = margin };
                    dynamicGrid.Children.Add(tb);
                    // Add the text boxes.
                    Grid.SetRow(tb, i);
                    Grid.SetColumn(tb, 0);

                    var cb = new ComboBox() { Margin = margin, ItemsSource = headerList };
                    if (tmpModelCovList != null && tmpModelCovList.Count() > 0) { cb.SelectedValue = tmpModelCovList[0]; tmpModelCovList.RemoveAt(0); }

                    if (covOptionalList != null) {
                        cb.SelectionChanged += (s, e) => ensureMutualExclusion(covOptionalList, cb, e);
                    }
                    
                    dynamicGrid.Children.Add(cb);
                    // Add the combo boxes.
                    Grid.SetRow(cb, i);
                    Grid.SetColumn(cb, 1);
                }
            } catch (Exception) {
            }
        }
        
        /// <summary>
        /// Set when ensureMutualExclusion clears a refused selection. It stops the nested
        /// SelectionChanged from removing the refused value from the list, where the value still
        /// belongs to another combo.
        /// </summary>
        private bool SettingNull { get; set; }
        /// <summary>
        /// Keeps covOptionalList equal to the values chosen across the combos: a deselected value
        /// is removed and a newly chosen value is added. A value already in the list is refused by
        /// clearing the combo and telling the user. Setting SelectedItem to null raises
        /// SelectionChanged again inside this call with the refused value as removed, and
        /// SettingNull absorbs that once.
        /// </summary>
        private void ensureMutualExclusion(IList<string> covOptionalList, ComboBox cb, SelectionChangedEventArgs e) 
        {
            if (!DlgLoaded) { return; }
            var itemsRemoved = e.RemovedItems;
            foreach(string value in itemsRemoved) { if (SettingNull) { SettingNull = false; } else { covOptionalList.Remove(value); } }
            var itemsAdded = e.AddedItems;
            foreach(string value in itemsAdded) { 
                if (covOptionalList.Contains(value)) { 
                    SettingNull = true; if (cb != null) { cb.SelectedItem = null; } 
                    MessageBox.Show(String.Format("The column '{0}' is already selected. Please select another column.", value)); 
                } 
                else covOptionalList.Add(value);
                
            }
        }
        /// <summary>
        /// Replaces the contents of headerList in place with the comma-separated names on the
        /// stream's first line, so views bound to the list see it cleared and refilled.
        /// </summary>
        public static void readheaderList(IList<string> headerList, Stream strm) {
            headerList.Clear();

            foreach (string val in readHeader(strm)) {
                headerList.Add(val);
            }
        }
        
        /// <summary>
        /// A cancelled dialog clears RExeInstalledPath instead of keeping the earlier choice, and a
        /// chosen path is stored with forward slashes. The filter shows only files named R.exe.
        /// </summary>
        private void getRInstalledExecutable() 
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Filter = "R.exe  | R.exe";
            
            var result = ofd.ShowDialog();

            if (result == true) 
            {
                string path = ofd.FileName.Replace("\\", "/");
                DCEstimator.TheContext.RExeInstalledPath = path;
            } 
            else 
            {
                DCEstimator.TheContext.RExeInstalledPath = null;
            }
        }

        /// <summary>
        /// Returns the picked file with forward slashes, or null on cancel. The header list is
        /// emptied in both cases, so headers from an earlier file never stay beside a new or
        /// cleared path.
        /// </summary>
        private string getInputFile(IList<string> headerList) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Filter = "CSV or Excel | *.csv;*.xsl";
            var result = ofd.ShowDialog();

            if (result == true) {
                string path = ofd.FileName.Replace("\\", "/");
                headerList.Clear();
                return path;
            } else {
                headerList.Clear();
                
                return null;
            }
        }
        /// <summary>
        /// Reads only the first line and splits it at every comma, keeping each piece as it is. An
        /// empty stream gives a null line, and the Split call then throws.
        /// </summary>
        private static List<string> readHeader(Stream stream) {
            StreamReader headerReader = new StreamReader(stream);
            string header = headerReader.ReadLine();
            List<string> headerList = header.Split(',').ToList();
            return headerList;
        }

        
        /// <summary>
        /// The window this controller drives. The constructor sets it, and the handlers use it, as
        /// does showResults to reach the dispatcher.
        /// </summary>
        private EstimatorWindow EstimatorWindow { get; set; }
    }
}
