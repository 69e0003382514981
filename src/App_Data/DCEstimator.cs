/*
 * Holds one row of estimator settings as a LINQ to SQL entity. The TableAttribute has no name, so
 * the class maps to a table of the same name, and each public property maps to one column whose
 * value lives in the private field named by its Storage setting. Sixteen of the twenty-three
 * columns are strings of up to 100 or 200 characters; the rest are five nullable ints, one
 * nullable double and the int key. Each setter follows one order: stop if unchanged, call the
 * Changing hook, raise PropertyChanging, store, raise PropertyChanged with the property name, then
 * call the Changed hook.
 */
namespace Estimator.App_Data {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public partial class DCEstimator : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged {
		
		/// <summary>
		/// Created once and reused for every PropertyChanging notice in this class. Its property
		/// name is empty, so a listener learns only that this object is about to change, not which
		/// property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing store for the primary key; as a plain int it starts at 0 until assigned.
		/// </summary>
		private int _ItemId;
		
		/// <summary>
		/// String fields start as null; the 100- or 200-character limits in the column mappings are
		/// not checked anywhere in this class.
		/// </summary>
		private string _CovSEResponse;
		
		private string _CovCasKwh;
		
		private string _CasPath;
		
		private string _CPPath;
		
		private string _SEPath;
		
		private string _OutputPath;
		
		/// <summary>
		/// Nullable fields start as null, which these columns accept because their DbType has no
		/// NOT NULL.
		/// </summary>
		private System.Nullable<int> _NumTurbinesSite;
		
		private System.Nullable<int> _NumTurbinesInStudy;
		
		private System.Nullable<double> _Alpha;
		
		private System.Nullable<int> _NumBootSample;
		
		private System.Nullable<int> _NumSearcherCovariates;
		
		private System.Nullable<int> _NumCarcassPersistenceCovariates;
		
		private string _CovCarcassPersistenceFailuretimeDistribution;
		
		private string _CovCarcassPersistenceSensoringName;
		
		private string _CovCarcassPersistenceRight;
		
		private string _CovCarcassPersistenceLeft;
		
		private string _CovCasDate;
		
		private string _CovCasLastSearch;
		
		private string _CovCasQuotedPropSearchOrNA;
		
		private string _CovCasQuotedPlotSizeOrNULL;
		
		private string _TurbineCol;
		
		private string _RExeInstalledPath;
		
        #region Extensibility Method Definitions
        /// <summary>
        /// OnLoaded and OnValidate are not called from this file; LINQ to SQL invokes them, when
        /// given a body, after a row is loaded and before changes are submitted.
        /// </summary>
        partial void OnLoaded();
        /// <summary>
        /// The ChangeAction argument names the pending change: insert, update, delete or none.
        /// </summary>
        partial void OnValidate(System.Data.Linq.ChangeAction action);
        /// <summary>
        /// Called from the constructor, so a body runs for each instance, including those LINQ to
        /// SQL creates while reading rows, before any field is filled.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Each property has a Changing hook that gets the incoming value while the old one is
        /// still stored, and a Changed hook that runs after the new value and PropertyChanged are
        /// in place; a hook with no body has no effect.
        /// </summary>
        partial void OnItemIdChanging(int value);
        partial void OnItemIdChanged();
        partial void OnCovSEResponseChanging(string value);
        partial void OnCovSEResponseChanged();
        partial void OnCovCasKwhChanging(string value);
        partial void OnCovCasKwhChanged();
        partial void OnCasPathChanging(string value);
        partial void OnCasPathChanged();
        partial void OnCPPathChanging(string value);
        partial void OnCPPathChanged();
        partial void OnSEPathChanging(string value);
        partial void OnSEPathChanged();
        partial void OnOutputPathChanging(string value);
        partial void OnOutputPathChanged();
        partial void OnNumTurbinesSiteChanging(System.Nullable<int> value);
        partial void OnNumTurbinesSiteChanged();
        partial void OnNumTurbinesInStudyChanging(System.Nullable<int> value);
        partial void OnNumTurbinesInStudyChanged();
        partial void OnAlphaChanging(System.Nullable<double> value);
        partial void OnAlphaChanged();
        partial void OnNumBootSampleChanging(System.Nullable<int> value);
        partial void OnNumBootSampleChanged();
        partial void OnNumSearcherCovariatesChanging(System.Nullable<int> value);
        partial void OnNumSearcherCovariatesChanged();
        partial void OnNumCarcassPersistenceCovariatesChanging(System.Nullable<int> value);
        partial void OnNumCarcassPersistenceCovariatesChanged();
        partial void OnCovCarcassPersistenceFailuretimeDistributionChanging(string value);
        partial void OnCovCarcassPersistenceFailuretimeDistributionChanged();
        partial void OnCovCarcassPersistenceSensoringNameChanging(string value);
        partial void OnCovCarcassPersistenceSensoringNameChanged();
        partial void OnCovCarcassPersistenceRightChanging(string value);
        partial void OnCovCarcassPersistenceRightChanged();
        partial void OnCovCarcassPersistenceLeftChanging(string value);
        partial void OnCovCarcassPersistenceLeftChanged();
        partial void OnCovCasDateChanging(string value);
        partial void OnCovCasDateChanged();
        partial void OnCovCasLastSearchChanging(string value);
        partial void OnCovCasLastSearchChanged();
        partial void OnCovCasQuotedPropSearchOrNAChanging(string value);
        partial void OnCovCasQuotedPropSearchOrNAChanged();
        partial void OnCovCasQuotedPlotSizeOrNULLChanging(string value);
        partial void OnCovCasQuotedPlotSizeOrNULLChanged();
        partial void OnTurbineColChanging(string value);
        partial void OnTurbineColChanged();
        partial void OnRExeInstalledPathChanging(string value);
        partial void OnRExeInstalledPathChanged();
        #endregion
		
		public DCEstimator() {
			OnCreated();
		}
		
		/// <summary>
		/// The primary key, a non-null int. Because LINQ to SQL fills the Storage field directly,
		/// loading a row does not pass through this setter or raise its events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ItemId {
			get {
				return this._ItemId;
			}
			set {
				// Trace: with _ItemId at 5, assigning 5 does nothing at all; assigning 7 runs the
				// five steps below in order, and listeners see the name ItemId.
				if ((this._ItemId != value)) {
					this.OnItemIdChanging(value);
					// PropertyChanging must fire before the field is written; a tracker that
					// copies the object's state on this notice would otherwise record the new
					// value as the original.
					this.SendPropertyChanging();
					this._ItemId = value;
					// The string must match the property name exactly, or listeners cannot tie the
					// notice to this property.
					this.SendPropertyChanged("ItemId");
					this.OnItemIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable string column of up to 100 characters. The != test compares string contents, so
		/// assigning an equal but separate string raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovSEResponse", DbType="NVarChar(100)")]
		public string CovSEResponse {
			get {
				return this._CovSEResponse;
			}
			set {
				if ((this._CovSEResponse != value)) {
					this.OnCovSEResponseChanging(value);
					this.SendPropertyChanging();
					this._CovSEResponse = value;
					this.SendPropertyChanged("CovSEResponse");
					this.OnCovSEResponseChanged();
				}
			}
		}
		
		/// <summary>
		/// Going from null to an empty string counts as a change and raises both notices, since
		/// null != "" is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCasKwh", DbType="NVarChar(100)")]
		public string CovCasKwh {
			get {
				return this._CovCasKwh;
			}
			set {
				if ((this._CovCasKwh != value)) {
					this.OnCovCasKwhChanging(value);
					this.SendPropertyChanging();
					this._CovCasKwh = value;
					this.SendPropertyChanged("CovCasKwh");
					this.OnCovCasKwhChanged();
				}
			}
		}
		
		/// <summary>
		/// This and the next three path columns allow 200 characters, twice the width of the other
		/// string columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CasPath", DbType="NVarChar(200)")]
		public string CasPath {
			get {
				return this._CasPath;
			}
			set {
				if ((this._CasPath != value)) {
					this.OnCasPathChanging(value);
					this.SendPropertyChanging();
					this._CasPath = value;
					this.SendPropertyChanged("CasPath");
					this.OnCasPathChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting null over a non-null value is a change and raises both notices; the column
		/// accepts NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CPPath", DbType="NVarChar(200)")]
		public string CPPath {
			get {
				return this._CPPath;
			}
			set {
				if ((this._CPPath != value)) {
					this.OnCPPathChanging(value);
					this.SendPropertyChanging();
					this._CPPath = value;
					this.SendPropertyChanged("CPPath");
					this.OnCPPathChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEPath", DbType="NVarChar(200)")]
		public string SEPath {
			get {
				return this._SEPath;
			}
			set {
				if ((this._SEPath != value)) {
					this.OnSEPathChanging(value);
					this.SendPropertyChanging();
					this._SEPath = value;
					this.SendPropertyChanged("SEPath");
					this.OnSEPathChanged();
				}
			}
		}
		
		/// <summary>
		/// Stores whatever string is assigned; no path format or existence is checked in this
		/// class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutputPath", DbType="NVarChar(200)")]
		public string OutputPath {
			get {
				return this._OutputPath;
			}
			set {
				if ((this._OutputPath != value)) {
					this.OnOutputPathChanging(value);
					this.SendPropertyChanging();
					this._OutputPath = value;
					this.SendPropertyChanged("OutputPath");
					this.OnOutputPathChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int column. Trace: from null, assigning 12 makes null != 12 true, so the hooks
		/// run and PropertyChanged carries NumTurbinesSite; assigning null to a null field compares
		/// equal and does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumTurbinesSite", DbType="Int")]
		public System.Nullable<int> NumTurbinesSite {
			get {
				return this._NumTurbinesSite;
			}
			set {
				// For Nullable<int>, != is true when exactly one side is null or both hold
				// different numbers.
				if ((this._NumTurbinesSite != value)) {
					this.OnNumTurbinesSiteChanging(value);
					this.SendPropertyChanging();
					this._NumTurbinesSite = value;
					this.SendPropertyChanged("NumTurbinesSite");
					this.OnNumTurbinesSiteChanged();
				}
			}
		}
		
		/// <summary>
		/// No relation to NumTurbinesSite is enforced here; either may be null, or larger than the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumTurbinesInStudy", DbType="Int")]
		public System.Nullable<int> NumTurbinesInStudy {
			get {
				return this._NumTurbinesInStudy;
			}
			set {
				if ((this._NumTurbinesInStudy != value)) {
					this.OnNumTurbinesInStudyChanging(value);
					this.SendPropertyChanging();
					this._NumTurbinesInStudy = value;
					this.SendPropertyChanged("NumTurbinesInStudy");
					this.OnNumTurbinesInStudyChanged();
				}
			}
		}
		
		/// <summary>
		/// Maps a SQL Float to a nullable double with no range check, so negatives and zero are
		/// stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Alpha", DbType="Float")]
		public System.Nullable<double> Alpha {
			get {
				return this._Alpha;
			}
			set {
				// Exact double comparison: because NaN never equals itself, assigning NaN over NaN
				// counts as a change every time.
				if ((this._Alpha != value)) {
					this.OnAlphaChanging(value);
					this.SendPropertyChanging();
					this._Alpha = value;
					this.SendPropertyChanged("Alpha");
					this.OnAlphaChanged();
				}
			}
		}
		
		/// <summary>
		/// No lower bound is enforced; zero or a negative count is stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumBootSample", DbType="Int")]
		public System.Nullable<int> NumBootSample {
			get {
				return this._NumBootSample;
			}
			set {
				if ((this._NumBootSample != value)) {
					this.OnNumBootSampleChanging(value);
					this.SendPropertyChanging();
					this._NumBootSample = value;
					this.SendPropertyChanged("NumBootSample");
					this.OnNumBootSampleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumSearcherCovariates", DbType="Int")]
		public System.Nullable<int> NumSearcherCovariates {
			get {
				return this._NumSearcherCovariates;
			}
			set {
				if ((this._NumSearcherCovariates != value)) {
					this.OnNumSearcherCovariatesChanging(value);
					this.SendPropertyChanging();
					this._NumSearcherCovariates = value;
					this.SendPropertyChanged("NumSearcherCovariates");
					this.OnNumSearcherCovariatesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumCarcassPersistenceCovariates", DbType="Int")]
		public System.Nullable<int> NumCarcassPersistenceCovariates {
			get {
				return this._NumCarcassPersistenceCovariates;
			}
			set {
				if ((this._NumCarcassPersistenceCovariates != value)) {
					this.OnNumCarcassPersistenceCovariatesChanging(value);
					this.SendPropertyChanging();
					this._NumCarcassPersistenceCovariates = value;
					this.SendPropertyChanged("NumCarcassPersistenceCovariates");
					this.OnNumCarcassPersistenceCovariatesChanged();
				}
			}
		}
		
		/// <summary>
		/// Every string column from here through TurbineCol is nullable and 100 characters wide.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCarcassPersistenceFailuretimeDistribution", DbType="NVarChar(100)")]
		public string CovCarcassPersistenceFailuretimeDistribution {
			get {
				return this._CovCarcassPersistenceFailuretimeDistribution;
			}
			set {
				if ((this._CovCarcassPersistenceFailuretimeDistribution != value)) {
					this.OnCovCarcassPersistenceFailuretimeDistributionChanging(value);
					this.SendPropertyChanging();
					this._CovCarcassPersistenceFailuretimeDistribution = value;
					this.SendPropertyChanged("CovCarcassPersistenceFailuretimeDistribution");
					this.OnCovCarcassPersistenceFailuretimeDistributionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCarcassPersistenceSensoringName", DbType="NVarChar(100)")]
		public string CovCarcassPersistenceSensoringName {
			get {
				return this._CovCarcassPersistenceSensoringName;
			}
			set {
				if ((this._CovCarcassPersistenceSensoringName != value)) {
					this.OnCovCarcassPersistenceSensoringNameChanging(value);
					this.SendPropertyChanging();
					this._CovCarcassPersistenceSensoringName = value;
					this.SendPropertyChanged("CovCarcassPersistenceSensoringName");
					this.OnCovCarcassPersistenceSensoringNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Right and Left are independent columns; nothing here requires both to be set together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCarcassPersistenceRight", DbType="NVarChar(100)")]
		public string CovCarcassPersistenceRight {
			get {
				return this._CovCarcassPersistenceRight;
			}
			set {
				if ((this._CovCarcassPersistenceRight != value)) {
					this.OnCovCarcassPersistenceRightChanging(value);
					this.SendPropertyChanging();
					this._CovCarcassPersistenceRight = value;
					this.SendPropertyChanged("CovCarcassPersistenceRight");
					this.OnCovCarcassPersistenceRightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCarcassPersistenceLeft", DbType="NVarChar(100)")]
		public string CovCarcassPersistenceLeft {
			get {
				return this._CovCarcassPersistenceLeft;
			}
			set {
				if ((this._CovCarcassPersistenceLeft != value)) {
					this.OnCovCarcassPersistenceLeftChanging(value);
					this.SendPropertyChanging();
					this._CovCarcassPersistenceLeft = value;
					this.SendPropertyChanged("CovCarcassPersistenceLeft");
					this.OnCovCarcassPersistenceLeftChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCasDate", DbType="NVarChar(100)")]
		public string CovCasDate {
			get {
				return this._CovCasDate;
			}
			set {
				if ((this._CovCasDate != value)) {
					this.OnCovCasDateChanging(value);
					this.SendPropertyChanging();
					this._CovCasDate = value;
					this.SendPropertyChanged("CovCasDate");
					this.OnCovCasDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCasLastSearch", DbType="NVarChar(100)")]
		public string CovCasLastSearch {
			get {
				return this._CovCasLastSearch;
			}
			set {
				if ((this._CovCasLastSearch != value)) {
					this.OnCovCasLastSearchChanging(value);
					this.SendPropertyChanging();
					this._CovCasLastSearch = value;
					this.SendPropertyChanged("CovCasLastSearch");
					this.OnCovCasLastSearchChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored exactly as assigned; this class adds or checks no content in the string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCasQuotedPropSearchOrNA", DbType="NVarChar(100)")]
		public string CovCasQuotedPropSearchOrNA {
			get {
				return this._CovCasQuotedPropSearchOrNA;
			}
			set {
				if ((this._CovCasQuotedPropSearchOrNA != value)) {
					this.OnCovCasQuotedPropSearchOrNAChanging(value);
					this.SendPropertyChanging();
					this._CovCasQuotedPropSearchOrNA = value;
					this.SendPropertyChanged("CovCasQuotedPropSearchOrNA");
					this.OnCovCasQuotedPropSearchOrNAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CovCasQuotedPlotSizeOrNULL", DbType="NVarChar(100)")]
		public string CovCasQuotedPlotSizeOrNULL {
			get {
				return this._CovCasQuotedPlotSizeOrNULL;
			}
			set {
				if ((this._CovCasQuotedPlotSizeOrNULL != value)) {
					this.OnCovCasQuotedPlotSizeOrNULLChanging(value);
					this.SendPropertyChanging();
					this._CovCasQuotedPlotSizeOrNULL = value;
					this.SendPropertyChanged("CovCasQuotedPlotSizeOrNULL");
					this.OnCovCasQuotedPlotSizeOrNULLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TurbineCol", DbType="NVarChar(100)")]
		public string TurbineCol {
			get {
				return this._TurbineCol;
			}
			set {
				if ((this._TurbineCol != value)) {
					this.OnTurbineColChanging(value);
					this.SendPropertyChanging();
					this._TurbineCol = value;
					this.SendPropertyChanged("TurbineCol");
					this.OnTurbineColChanged();
				}
			}
		}
		
		/// <summary>
		/// The last mapped column, a 200-character string like the four path columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RExeInstalledPath", DbType="NVarChar(200)")]
		public string RExeInstalledPath {
			get {
				return this._RExeInstalledPath;
			}
			set {
				if ((this._RExeInstalledPath != value)) {
					this.OnRExeInstalledPathChanging(value);
					this.SendPropertyChanging();
					this._RExeInstalledPath = value;
					this.SendPropertyChanged("RExeInstalledPath");
					this.OnRExeInstalledPathChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped property's field changes, always with the shared empty-name
		/// arguments.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field changes, naming the property that changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber the call returns at once; being virtual, it lets a derived class see
		/// every property change.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, it allocates fresh arguments on each call, because each
		/// notice carries its own property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
