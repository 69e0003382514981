using System;
using System.Windows;
using System.Windows.Controls;
namespace Estimator
{
    public partial class DlgCarcassPersistenceCov : Window
    {
        /// <summary>
        /// Occurs when a choice changes and binding of upstream elements might need to change as well.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> EventCoefChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="DlgCarcassPersistenceCov"/> class.
        /// </summary>
        public DlgCarcassPersistenceCov()
        {
            InitializeComponent();
            registerListeners();
        }

        
        /// <summary>
        /// Forwards every selection change of the four combo boxes to EventCoefChanged. The null
        /// check skips the call when nobody subscribes.
        /// </summary>
        void selectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            if (EventCoefChanged != null)
            {
                EventCoefChanged(sender, e);
            }
        }
        /// <summary>
        /// Registers the listeners.
        /// </summary>
        void registerListeners()
        {
            // Detached on Closed, not Closing, so a close that a later Closing handler, such as a
            // controller's validation, cancels keeps the dialog's handlers.
            Closed += (s, e) =>
            {
                cmbRight.SelectionChanged -= selectionChangedHandler;
                cmbFailureTimeDist.SelectionChanged -= selectionChangedHandler;
                cmbLeft.SelectionChanged -= selectionChangedHandler;
                cmbRespSensoringName.SelectionChanged -= selectionChangedHandler;
            } ;
            cmbFailureTimeDist.SelectionChanged += selectionChangedHandler;
            cmbLeft.SelectionChanged += selectionChangedHandler;
            cmbRight.SelectionChanged += selectionChangedHandler;
            cmbRespSensoringName.SelectionChanged += selectionChangedHandler;
        }
    }
}
