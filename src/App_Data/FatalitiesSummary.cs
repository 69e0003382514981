/*
 * Maps a single-column table to objects whose only field, Item, is the string primary key of up to
 * 100 characters and may not be null. Setting Item follows the same order as the DCEstimator
 * properties: the Changing hook, PropertyChanging, the store, PropertyChanged, then the Changed
 * hook. PropertyChanging fires before the write, so a tracking DataContext can capture the old
 * value.
 */
namespace Estimator.App_Data {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public partial class FatalitiesSummary : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged {
		
		/// <summary>
		/// Shared by every change notice; its empty name tells listeners only that some property is
		/// about to change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private string _Item;
		
        #region Extensibility Method Definitions
        partial void OnLoaded();
        partial void OnValidate(System.Data.Linq.ChangeAction action);
        partial void OnCreated();
        partial void OnItemChanging(string value);
        partial void OnItemChanged();
        #endregion
		
		public FatalitiesSummary() {
			OnCreated();
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as non-null for LINQ to SQL; the setter itself does no
		/// null check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Item", DbType="NVarChar(100) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Item {
			get {
				return this._Item;
			}
			set {
				if ((this._Item != value)) {
					this.OnItemChanging(value);
					this.SendPropertyChanging();
					this._Item = value;
					this.SendPropertyChanged("Item");
					this.OnItemChanged();
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
