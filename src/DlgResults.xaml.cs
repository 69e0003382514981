using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Estimator
{
    public partial class DlgResults : UserControl
    {
        #region constructor / destructor
        public DlgResults()
        {
            InitializeComponent();
            registerListeners();
        }

        private void registerListeners()
        {
        }

        /// <summary>
        /// Hooked to a DataGrid's AutoGeneratingColumn; only DateTime columns are changed, and only
        /// when the generated column is a text column.
        /// </summary>
        private void handleAutoGen(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyType == typeof(DateTime))
            {
                DataGridTextColumn dateColumn = e.Column as DataGridTextColumn;
                // "{0:d}" shows the short date of the current culture, so no time part appears in
                // result tables.
                if (dateColumn != null) dateColumn.Binding.StringFormat = "{0:d}";
            }
        }

        #endregion
    }
}
