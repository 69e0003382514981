/*
 * Opens the carcass persistence covariate dialog as soon as the controller is constructed, and
 * keeps the shared DCEstimator.TheContext in step with what the user picks. showDialog builds the
 * dialog, binds it to the context, loads headers from CPPath through Utils.initData with
 * clearChoices as the reset callback, gives the compose-model control the model stack, attaches
 * listeners and then blocks in ShowDialog. Each combo box change and each covariate added to or
 * removed from the model goes to a Utils helper together with ListsOfChoices.
 */
using System;
using System.Collections.Generic;
using System.Windows;
namespace Estimator
{
    class CtlCarcassPersistence
    {
        #region Fields
        /// <summary>
        /// Holds the dialog that showDialog creates; the listeners read it through the property
        /// each time their events fire.
        /// </summary>
        DlgCarcassPersistenceCov _dlgCarcassPersistenceCov;
        #endregion
        #region Constructors
        /// <summary>
        /// Opening is part of construction: ShowDialog is modal, so the constructor returns only
        /// after the user closes the dialog.
        /// </summary>
        public CtlCarcassPersistence()
        {
            showDialog();
        }
        #endregion
        #region Methods
        public void showDialog()
        {
            try
            {
                DlgCarcassPersistenceCov = new DlgCarcassPersistenceCov();
                // The whole shared context is the binding source, so the dialog's bindings read
                // and write TheContext directly.
                DlgCarcassPersistenceCov.DataContext = DCEstimator.TheContext;
                initData(DCEstimator.TheContext.HeadersCarcassPersistence, DCEstimator.TheContext.CPPath, DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices);
                // Handed over after initData, whose clearChoices may replace the stack.
                DlgCarcassPersistenceCov.dlgComposeModel.ModelStack = DCEstimator.TheContext.DCCarcassPersistence.ModelStack;
                // Listeners are attached only after initData has filled the lists, so selection
                // changes during loading never reach the handlers below.
                registerListeners();
                DlgCarcassPersistenceCov.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any exception from building, loading or showing the dialog ends here as a
                // message box, so the constructor itself does not throw.
                MessageBox.Show(string.Format("Unable to open dialog.\n{0}", ex.Message));
                return;
            }
        }
        void initData(System.Collections.ObjectModel.ObservableCollection<string> headers, string inputPath, List<System.Collections.ObjectModel.ObservableCollection<string>> listsOfChoices)
        {
            Utils.initData(headers, inputPath, listsOfChoices, clearChoices);
        }
        /// <summary>
        /// Resets every carcass persistence selection in the context: the sensoring name, left and
        /// right picks, the model lists and formula, and each choice list.
        /// </summary>
        void clearChoices()
        {
            DCEstimator.TheContext.CovCarcassPersistenceSensoringName = null;
            DCEstimator.TheContext.CovCarcassPersistenceLeft = null;
            DCEstimator.TheContext.CovCarcassPersistenceRight = null;
            DCEstimator.TheContext.CovCarcassPersistenceSensoringName = null;
            DCEstimator.TheContext.ModelCovCarcassPersistence.Clear();
            DCEstimator.TheContext.DCCarcassPersistence.ModelChoices.Clear();
            DCEstimator.TheContext.CPModel = null;
            // Replaces the stack rather than clearing it; showDialog hands this stack to the
            // DlgComposeModel after initData.
            DCEstimator.TheContext.DCCarcassPersistence.ModelStack = new Stack<string>();
            // Each list is emptied in place rather than replaced, so controls bound to these
            // ObservableCollection instances keep their bindings.
            foreach (System.Collections.ObjectModel.ObservableCollection<string> choices in DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices)
            {
                choices.Clear();
            }
        }
        void registerListeners()
        {
            DlgCarcassPersistenceCov.Closing += (s, e) =>
            {
                // Utils.cancelIfNotValid is given the Closing event args and the compose-model
                // control, so it can set Cancel and keep the dialog open.
                Utils.cancelIfNotValid(e, DlgCarcassPersistenceCov.dlgComposeModel);
            };
            DlgCarcassPersistenceCov.cmbRespSensoringName.SelectionChanged += (s, e) =>
            {
                // The three combo handlers differ only in the combo box read and the collection
                // passed as choicesToModify.
                string selChoice = (string)DlgCarcassPersistenceCov.cmbRespSensoringName.SelectedValue;
                System.Collections.ObjectModel.ObservableCollection<string> choicesToModify = DCEstimator.TheContext.DCCarcassPersistence.ResponseChoices;
                Utils.handleChoiceChange(e, selChoice, choicesToModify, DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices);
            };
            DlgCarcassPersistenceCov.cmbRight.SelectionChanged += (s, e) =>
            {
                string selChoice = (string)DlgCarcassPersistenceCov.cmbRight.SelectedValue;
                System.Collections.ObjectModel.ObservableCollection<string> choicesToModify = DCEstimator.TheContext.DCCarcassPersistence.RightChoices;
                Utils.handleChoiceChange(e, selChoice, choicesToModify, DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices);
            };
            DlgCarcassPersistenceCov.cmbLeft.SelectionChanged += (s, e) =>
            {
                string selChoice = (string)DlgCarcassPersistenceCov.cmbLeft.SelectedValue;
                System.Collections.ObjectModel.ObservableCollection<string> choicesToModify = DCEstimator.TheContext.DCCarcassPersistence.LeftChoices;
                Utils.handleChoiceChange(e, selChoice, choicesToModify, DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices);
            };
            DlgCarcassPersistenceCov.dlgComposeModel.EventCovariateAdded += (s, e) =>
            {
                string choice = e.Value;
                var choices = DCEstimator.TheContext.DCCarcassPersistence.ModelChoices;
                Utils.removeChoiceFromOthers(choice, choices, DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices);
            };
            DlgCarcassPersistenceCov.dlgComposeModel.EventCovariateRemoved += (s, e) =>
            {
                string choice = e.Value;
                Utils.addChoiceToOthers(choice, DCEstimator.TheContext.DCCarcassPersistence.ListsOfChoices);
                // After Utils.addChoiceToOthers, the released covariate is also appended to
                // ResponseChoices, at the end rather than at its former position.
                DCEstimator.TheContext.DCCarcassPersistence.ResponseChoices.Add(choice);
            };
        }
        #endregion
        #region Props
        DlgCarcassPersistenceCov DlgCarcassPersistenceCov
        {
            get { return _dlgCarcassPersistenceCov; }
            set
            {
                _dlgCarcassPersistenceCov = value;
            }
        }
        #endregion
    }
}
