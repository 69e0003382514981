/*
 * Holds the single shared state behind the estimator dialogs: chosen columns, model settings,
 * counts and file paths, reached through the lazily created TheContext. The file paths and the
 * three turbine and bootstrap counts live in the application settings, and each setter saves them
 * at once, so they survive restarts. The other values live in fields and last only for the
 * process. Most setters raise PropertyChanged for binding, and IDataErrorInfo passes each property
 * name to Validator.getError. The Range and Required attributes carry the limits and messages.
 * checkPaths drops stored paths whose files no longer exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Estimator
{
    public class DCEstimator : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Backing fields for the values kept only in memory; the persisted properties read and
        /// write Properties.Settings instead.
        /// </summary>
        private string _SEModel;
        private string _ResponseSE;
        private string _covCarcassPersistenceFailuretimeDistribution;
        private string _covCarcassPersistenceSensoringName;
        private string _covCarcassPersistenceRight;
        private string _covCarcassPersistenceLeft;
        private string _TurbineCol;
        private string _covCasQuotedPlotSizeOrNULL;
        private string _covCasQuotedPropSearchOrNA;
        private string _covCasLastSearch;
        private string _covCasDate;
        private string _CPModel;
        /// <summary>
        /// Four failure time distribution names exposed through FailureTimeList. The list is built
        /// here, but its setter can replace it without raising PropertyChanged.
        /// </summary>
        private List<string> _FailureTimeList = new List<string>() { "weibull", "exponential", "loglogistic", "lognormal" };
        /// <summary>
        /// StudyTitle starts with a non-empty title and Alpha at 0.05, inside its 0.001 to 0.999
        /// range. Both therefore hold acceptable values before the user edits them.
        /// </summary>
        private string _StudyTitle = "Demo Title";
        private double _alpha = 0.05;

        /// <summary>
        /// Private, so callers reach the one instance through TheContext. It builds the three
        /// per-dialog contexts and the header and model collections. The three Optional collections
        /// are set in TheContext's object initializer instead.
        /// </summary>
        private DCEstimator()
        {
            DCFatality = new DCFatality();
            DCSearchEfficiency = new DCSearchEfficiency();
            DCCarcassPersistence = new DCCarcassPersistence();
            ModelCovCarcassPersistence = new ObservableCollection<string>();
            ModelCovSE = new ObservableCollection<string>();
            TurbineColItems = new ObservableCollection<string>();
            HeadersFatalities = new ObservableCollection<string>();
            HeadersCarcassPersistence = new ObservableCollection<string>();
            HeadersSearchEfficiency = new ObservableCollection<string>();
            NumSearcherCovariates = 0;
        }

        public int NumberOfUniqueTurbines { get; set; }

        public DCFatality DCFatality { get; set; }

        public DCCarcassPersistence DCCarcassPersistence { get; set; }

        public DCSearchEfficiency DCSearchEfficiency { get; set; }

        public List<string> FailureTimeList
        {
            get { return _FailureTimeList; }
            set { _FailureTimeList = value; }
        }

        /// <summary>
        /// Stored under a settings key with a leading underscore; the (int) unboxing needs that
        /// setting to hold an int. The Range accepts any positive count, so 0 or -3 produces this
        /// message.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "A number greater than 0 is required.")]
        public int NumTurbinesSite
        {
            get { return (int)Properties.Settings.Default["_NumTurbinesSite"]; }
            set
            {
                Properties.Settings.Default["_NumTurbinesSite"] = value;
                // Save runs on every assignment, so the settings are written at once rather than
                // at exit.
                Properties.Settings.Default.Save();
                OnPropertyChanged("NumTurbinesSite");
            }
        }

        [Range(1, int.MaxValue, ErrorMessage = "A number greater than 0 is required.")]
        public int NumTurbinesInStudy
        {
            get { return (int)Properties.Settings.Default["_NumTurbinesInStudy"]; }
            set
            {
                Properties.Settings.Default["_NumTurbinesInStudy"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("NumTurbinesInStudy");
            }
        }

        /// <summary>
        /// Example: 10000 is accepted, and 10001 produces this message.
        /// </summary>
        [Range(1, 10000, ErrorMessage = "A number between 1 and 10,000 is required.")]
        public int NumBootSample
        {
            get { return (int)Properties.Settings.Default["_NumBootSample"]; }
            set
            {
                Properties.Settings.Default["_NumBootSample"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("NumBootSample");
            }
        }

        /// <summary>
        /// Kept in a field rather than the settings, so it returns to its default on each start.
        /// </summary>
        [Required(ErrorMessage = "A title is required.")]
        public string StudyTitle
        {
            get { return _StudyTitle; }
            set
            {
                _StudyTitle = value;
                OnPropertyChanged("StudyTitle");
            }
        }

        [Required(ErrorMessage = "A path to the SE and CP estimates file is required.")]
        public string SECPPath
        {
            // Read with as string, so a null or non-string setting yields null rather than an
            // exception.
            get { return Properties.Settings.Default["_SECPPath"] as string; }
            set
            {
                Properties.Settings.Default["_SECPPath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("SECPPath");
            }
        }

        [Required(ErrorMessage = "A path to the observed and bootstrap  file is required.")]
        public string ObservedAndBootStrapPath
        {
            get { return Properties.Settings.Default["_ObservedAndBootStrapPath"] as string; }
            set
            {
                Properties.Settings.Default["_ObservedAndBootStrapPath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("ObservedAndBootStrapPath");
            }
        }

        [Required(ErrorMessage = "A path to the fatalities estimate file is required.")]
        public string FatalitiesEstimatePath
        {
            get { return Properties.Settings.Default["_FatalitiesEstimatePath"] as string; }
            set
            {
                Properties.Settings.Default["_FatalitiesEstimatePath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("FatalitiesEstimatePath");
            }
        }

        /// <summary>
        /// Example: the default 0.05 passes, while 0 or 1 falls outside the Range.
        /// </summary>
        [Range(0.001, 0.999, ErrorMessage = "The alpha value must fall between .001 and .999")]
        [Required(ErrorMessage = "An alpha value is required.")]
        public double Alpha
        {
            get { return _alpha; }
            set
            {
                _alpha = value;
                OnPropertyChanged("Alpha");
            }
        }

        public string SEModel
        {
            get { return _SEModel; }
            set
            {
                _SEModel = value;
                OnPropertyChanged("SEModel");
            }
        }

        /// <summary>
        /// Backed by _ResponseSE. The property name, not the field name, is what PropertyChanged
        /// reports and what the indexer receives.
        /// </summary>
        [Required(ErrorMessage = "A Response column must be chosen. (Specify Searcher Efficiency Model).")]
        public string CovSEResponse
        {
            get { return _ResponseSE; }
            set
            {
                _ResponseSE = value;
                OnPropertyChanged("CovSEResponse");
            }
        }

        public string CovCarcassPersistenceFailuretimeDistribution
        {
            get { return _covCarcassPersistenceFailuretimeDistribution; }
            set
            {
                _covCarcassPersistenceFailuretimeDistribution = value;
                OnPropertyChanged("CovCarcassPersistenceFailuretimeDistribution");
            }
        }

        [Required(ErrorMessage = "A Response Column/Sensoring Name column must be chosen (Specify Carcass Persistence Model)")]
        public string CovCarcassPersistenceSensoringName
        {
            get { return _covCarcassPersistenceSensoringName; }
            set
            {
                _covCarcassPersistenceSensoringName = value;
                OnPropertyChanged("CovCarcassPersistenceSensoringName");
            }
        }

        [Required(ErrorMessage = "A Right Censoring column must be chosen (Specify Carcass Persistence Model)")]
        public string CovCarcassPersistenceRight
        {
            get { return _covCarcassPersistenceRight; }
            set
            {
                _covCarcassPersistenceRight = value;
                OnPropertyChanged("CovCarcassPersistenceRight");
            }
        }

        [Required(ErrorMessage = "A Left Censoring column must be chosen (Specify Carcass Persistence Model)")]
        public string CovCarcassPersistenceLeft
        {
            get { return _covCarcassPersistenceLeft; }
            set
            {
                _covCarcassPersistenceLeft = value;
                OnPropertyChanged("CovCarcassPersistenceLeft");
            }
        }

        /// <summary>
        /// CtlFatality.clearChoices resets this to null along with the four CovCas columns below.
        /// Reloading the fatality headers therefore leaves the required ones empty until they are
        /// chosen again.
        /// </summary>
        [Required(ErrorMessage = "A Turbine  column must be chosen (DlgFatalities)")]
        public string TurbineCol
        {
            get { return _TurbineCol; }
            set
            {
                _TurbineCol = value;
                OnPropertyChanged("TurbineCol");
            }
        }

        /// <summary>
        /// Carries no Required attribute, unlike the date and last search columns.
        /// </summary>
        public string CovCasQuotedPlotSizeOrNULL
        {
            get { return _covCasQuotedPlotSizeOrNULL; }
            set
            {
                _covCasQuotedPlotSizeOrNULL = value;
                OnPropertyChanged("CovCasQuotedPlotSizeOrNULL");
            }
        }

        public string CovCasQuotedPropSearchOrNA
        {
            get { return _covCasQuotedPropSearchOrNA; }
            set
            {
                _covCasQuotedPropSearchOrNA = value;
                OnPropertyChanged("CovCasQuotedPropSearchOrNA");
            }
        }

        [Required(ErrorMessage = "A Last Search column must be chosen (Select Fatality Summary Groups)")]
        public string CovCasLastSearch
        {
            get { return _covCasLastSearch; }
            set
            {
                _covCasLastSearch = value;
                OnPropertyChanged("CovCasLastSearch");
            }
        }

        [Required(ErrorMessage = "A Date column must be chosen (Select Fatality Summary Groups)")]
        public string CovCasDate
        {
            get { return _covCasDate; }
            set
            {
                _covCasDate = value;
                OnPropertyChanged("CovCasDate");
            }
        }

        [Required(ErrorMessage = "A path to the Searcher Efficiency data file is required.")]
        public string SEPath
        {
            // This and RExeInstalledPath use a direct (string) cast, which throws if the setting
            // holds another type. A null setting still comes through as null.
            get { return (string)Properties.Settings.Default["_SEPath"]; }
            set
            {
                Properties.Settings.Default["_SEPath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("SEPath");
            }
        }

        /// <summary>
        /// checkPaths tests this with File.Exists, so it has to name the executable file itself,
        /// not its folder.
        /// </summary>
        [Required(ErrorMessage = "A path to the R installation is required.")]
        public string RExeInstalledPath
        {
            get { return (string)Properties.Settings.Default["_RExeInstalledPath"]; }
            set
            {
                Properties.Settings.Default["_RExeInstalledPath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("RExeInstalledPath");
            }
        }

        [Required(ErrorMessage = "A path to the Fatality data file is required.")]
        public string CasPath
        {
            get { return Properties.Settings.Default["_CasPath"] as string; }
            set
            {
                Properties.Settings.Default["_CasPath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("CasPath");
            }
        }

        public string CPModel
        {
            get { return _CPModel; }
            set
            {
                _CPModel = value;
                OnPropertyChanged("CPModel");
            }
        }

        [Required(ErrorMessage = "A path to the Carcass Persistence data file is required.")]
        public string CPPath
        {
            get { return Properties.Settings.Default["_CPPath"] as string; }
            set
            {
                Properties.Settings.Default["_CPPath"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("CPPath");
            }
        }

        /// <summary>
        /// These counts are plain auto-properties, so bindings are not told when they change.
        /// </summary>
        public int NumSearcherCovariates { get; set; }

        public int NumFatalityCovariates { get; set; }

        public int NumCarcassPersistenceCovariates { get; set; }

        /// <summary>
        /// The first get creates the instance with empty optional-covariate collections, and later
        /// gets return that same object. Setting null makes the next get build a fresh one. Setting
        /// another instance replaces the context for every later caller, while dialogs already
        /// given the old object as DataContext keep it.
        /// </summary>
        public static DCEstimator TheContext
        {
            get
            {
                if (_theContext == null)
                {
                    _theContext = new DCEstimator()
                    {
                        CovFatalitiesOptional = new List<string>(),
                        CovSearchEfficiencyOptional = new ObservableCollection<string>(),
                        CovCarcassPersistenceOptional = new ObservableCollection<string>()
                    };
                }
                return _theContext;
            }
            set { _theContext = value; }
        }

        /// <summary>
        /// A List rather than an ObservableCollection, so bindings do not see items added to it.
        /// CtlFatality.summaryListAdd refuses columns already in it.
        /// </summary>
        public List<string> CovFatalitiesOptional { get; set; }

        /// <summary>
        /// Forwards to DCFatality, so this property and the summary CtlFatality edits are one
        /// collection. The setter replaces DCFatality's collection and raises no PropertyChanged.
        /// </summary>
        public ObservableCollection<string> FatalitiesSummary
        {
            get { return DCFatality.FatalitiesSummary; }
            set { DCFatality.FatalitiesSummary = value; }
        }

        public ObservableCollection<string> ModelCovCarcassPersistence { get; set; }

        public ObservableCollection<string> ModelCovSE { get; set; }

        public ObservableCollection<string> CovCarcassPersistenceOptional { get; set; }

        public ObservableCollection<string> CovSearchEfficiencyOptional { get; set; }

        public ObservableCollection<string> TurbineColItems { get; set; }

        public ObservableCollection<string> HeadersCarcassPersistence { get; set; }

        public ObservableCollection<string> HeadersSearchEfficiency { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null test and
        /// the call cannot leave a null to invoke.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Always null: errors are reported per property through the indexer only.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// WPF calls this with a bound property's name, such as "Alpha", and treats a null or empty
        /// result as no error.
        /// </summary>
        public string this[string columnName]
        {
            get { return Validator.getError(this, columnName); }
        }

        /// <summary>
        /// File.Exists is false for a null, empty, missing or directory path, and each such stored
        /// path is set to null. Every assignment goes through its setter, so it saves the settings
        /// and raises PropertyChanged separately; seven failing paths mean seven saves. It checks
        /// TheContext, not this.
        /// </summary>
        internal void checkPaths()
        {
            if (!File.Exists(TheContext.CasPath))
            {
                TheContext.CasPath = null;
            }
            if (!File.Exists(TheContext.CPPath))
            {
                TheContext.CPPath = null;
            }
            if (!File.Exists(TheContext.SEPath))
            {
                TheContext.SEPath = null;
            }
            if (!File.Exists(TheContext.FatalitiesEstimatePath))
            {
                TheContext.FatalitiesEstimatePath = null;
            }
            if (!File.Exists(TheContext.SECPPath))
            {
                TheContext.SECPPath = null;
            }
            if (!File.Exists(TheContext.ObservedAndBootStrapPath))
            {
                TheContext.ObservedAndBootStrapPath = null;
            }
            if (!File.Exists(TheContext.RExeInstalledPath))
            {
                TheContext.RExeInstalledPath = null;
            }
        }

        /// <summary>
        /// Stays empty until Utils.initData reads the fatality file's headers, and that emptiness
        /// is what makes initData load them. Once it is filled, later fatality dialogs reuse the
        /// existing lists.
        /// </summary>
        public ObservableCollection<string> HeadersFatalities { get; set; }

        private static DCEstimator _theContext = null;
        /// <summary>
        /// CtlFatality.addSpecialValues inserts these placeholders, and Utils.addChoiceToOthers
        /// compares against them by value. A real column header with the same text would therefore
        /// never be returned to the other lists.
        /// </summary>
        public static string NotKnown = "Not Known";
        public static string Assumed100Pct = "Assumed to be 100%";
    }
}
