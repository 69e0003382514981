/*
 * User control that loads its XAML and then calls registerListeners, which attaches no handlers.
 */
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

        #endregion
    }
}
