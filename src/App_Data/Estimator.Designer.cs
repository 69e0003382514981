namespace Estimator.App_Data {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class Estimator : DataContext {
    private static MappingSource mappingSource = new AttributeMappingSource();

		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion

		public Estimator(string connection) : 
				base(connection, mappingSource) {
			OnCreated();
		}

		public Estimator(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
			OnCreated();
		}

		public Estimator(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource) {
			OnCreated();
		}

		public Estimator(System.Data.IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource) {
			OnCreated();
		}

    public Table<CovFatalitiesOptional> CovFatalitiesOptional {
			get {
				return this.GetTable<CovFatalitiesOptional>();
			}
		}
		
		public Table<CovSearchEfficiencyOptional> CovSearchEfficiencyOptional {
			get {
				return this.GetTable<CovSearchEfficiencyOptional>();
			}
		}
    
		public Table<DCEstimator> DCEstimator {
			get {
				return this.GetTable<DCEstimator>();
			}
		}
		
		public Table<FatalitiesSummary> FatalitiesSummary {
			get {
				return this.GetTable<FatalitiesSummary>();
			}
		}
	}
}
