using System;
using System.Windows;
using System.Windows.Controls;


namespace Estimator
{
    public partial class UCDataPackage : UserControl
    {
        /// <summary>
        /// Registered without metadata, so each defaults to null and has no change callback. The
        /// XAML reads them through ElementName=ucDataPackage, not DataContext.
        /// </summary>
        public static DependencyProperty CommentTextProperty =
                        DependencyProperty.Register("CommentText", typeof(string), typeof(UCDataPackage));
        public static DependencyProperty TitleTextProperty =
                        DependencyProperty.Register("TitleText", typeof(string), typeof(UCDataPackage));

        public static DependencyProperty ItemsSourceProperty =
                       DependencyProperty.Register("ItemsSource", typeof(object), typeof(UCDataPackage));

        public UCDataPackage()
        {
            InitializeComponent();
            dgData.AutoGeneratingColumn += handleAutoGen;
        }

        /// <summary>
        /// Hooked to dgData's AutoGeneratingColumn; only DateTime columns are changed, and only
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

        /// <summary>
        /// Gets or sets the comment text.
        /// </summary>
        public string CommentText
        {
            // The as-cast yields null while the property is unset.
            get { return GetValue(CommentTextProperty) as string; }
            set { this.SetValue(CommentTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title text.
        /// </summary>
        public string TitleText
        {
            get { return GetValue(TitleTextProperty) as string; }
            set { this.SetValue(TitleTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the items source.
        /// </summary>
        public object ItemsSource
        {
            // Typed object, so the value is not checked here and the DataGrid binding receives it
            // as is.
            get { return GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

    }
}
