/*
 * Turns the estimator window's button clicks into public events, so code outside the window
 * decides what each button does. The constructor builds the controls from the XAML and then
 * attaches one handler per button. Each handler raises its matching event only when a subscriber
 * exists. Subscribers get the clicked button as sender, except for Go, which passes the window
 * itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Estimator
{
    /// <summary>
    /// Delegate types that take no arguments and return nothing.
    /// </summary>
    public delegate void AddSpecialValues();
    public delegate void ClearChoices();

    /// <summary>
    /// Interaction logic for EstimatorWindow.xaml
    /// </summary>
    public partial class EstimatorWindow : Window
    {
        public event EventHandler EventSelectFatality;
        public event EventHandler EventSelectSearchEfficiency;
        public event EventHandler EventSelectCarcassPersistence;
        public event EventHandler EventGo;
        public event EventHandler EventFatalitiesCovariates;
        public event EventHandler EventSearchEfficiencyCovariates;
        public event EventHandler EventCarcassPersistenceCovariates;

        //-- constructors ------------------------

        public EstimatorWindow()
        {
            // Must run before registerListeners, because it creates the button fields, which would
            // still be null when the handlers are attached.
            InitializeComponent();
            registerListeners();
        }//--- end method ---


        /// <summary>
        /// registering them manually avoids trouble with the designer
        /// </summary>
        private void registerListeners()
        {
            this.btnGo.Click += (s, e) =>
                {
                    // The null check keeps a click with no subscriber from throwing a
                    // NullReferenceException; here the sender is the window rather than the
                    // button.
                    if (EventGo != null)
                        this.EventGo(this, e);
                };
            this.btnSelectSearchEfficiency.Click += (s, e) =>
            {
                // From here on the clicked button itself is forwarded as sender, so subscribers
                // see the control rather than the window.
                if (EventSelectSearchEfficiency != null)
                    this.EventSelectSearchEfficiency(s, e);
            };
            this.btnSelectFatality.Click += (s, e) =>
            {
                if (EventSelectFatality != null)
                    this.EventSelectFatality(s, e);
            };
            this.btnModelCP.Click += (s, e) =>
            {
                if (EventCarcassPersistenceCovariates != null)
                    this.EventCarcassPersistenceCovariates(s, e);
            };
            this.btnModelSE.Click += (s, e) =>
            {
                if (EventSearchEfficiencyCovariates != null)
                    this.EventSearchEfficiencyCovariates(s, e);
            };
            this.btnSelectCarcassPersistence.Click += (s, e) =>
            {
                if (EventSelectCarcassPersistence != null)
                    this.EventSelectCarcassPersistence(s, e);
            };
            this.btnFatalitiesCovariates.Click += (s, e) =>
            {
                if (EventFatalitiesCovariates != null)
                    this.EventFatalitiesCovariates(s, e);
            };

        }//--- end method ---

    }//--- end class ---
        

}
