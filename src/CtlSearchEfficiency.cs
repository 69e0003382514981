/*
 * Opens the search efficiency dialog on construction and keeps the response and covariate lists in
 * DCEstimator.TheContext in step with it. showDialog binds the dialog to the context, loads
 * headers from SEPath through Utils.initData with clearChoices as the reset callback, gives the
 * compose-model control the model stack, attaches listeners and blocks until the dialog closes.
 * Covariates moved into the model leave ResponseChoices and go back to it when removed, so a
 * column in the model is not offered as the response.
 */
using System;
using System.Collections.Generic;
using System.Windows;
namespace Estimator
{
    class CtlSearchEfficiency
    {
        #region Fields
        DlgSearchEfficiency _dlgSearchEfficiency;
        #endregion

        #region Constructors
        public CtlSearchEfficiency()
        {
            showDialog();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resets the response selection and the covariate model and formula, and empties each
        /// choice list in place so bound controls keep the same collection objects.
        /// </summary>
        void clearChoices()
        {
            DCEstimator.TheContext.CovSEResponse = null;
            DCEstimator.TheContext.ModelCovSE.Clear();
            DCEstimator.TheContext.SEModel = null;
            // A new stack rather than Clear; showDialog hands this stack to the DlgComposeModel
            // after initData.
            DCEstimator.TheContext.DCSearchEfficiency.ModelStack = new Stack<string>();
            foreach (System.Collections.ObjectModel.ObservableCollection<string> choices in DCEstimator.TheContext.DCSearchEfficiency.ListsOfChoices)
            {
                choices.Clear();
            }
        }
        void initData(System.Collections.ObjectModel.ObservableCollection<string> headers, string inputPath, List<System.Collections.ObjectModel.ObservableCollection<string>> listsOfChoices)
        {
            Utils.initData(headers, inputPath, listsOfChoices, clearChoices);
        }
        public void showDialog()
        {
            try
            {
                DlgSearchEfficiency = new DlgSearchEfficiency();
                DlgSearchEfficiency.DataContext = DCEstimator.TheContext;
                // Runs before the stack hand-off and listener registration, so a reset it triggers
                // is neither overwritten nor seen by the handlers.
                initData(DCEstimator.TheContext.HeadersSearchEfficiency, DCEstimator.TheContext.SEPath, DCEstimator.TheContext.DCSearchEfficiency.ListsOfChoices);
                // Handed over after initData, whose clearChoices may replace the stack.
                DlgSearchEfficiency.dlgComposeModel.ModelStack = DCEstimator.TheContext.DCSearchEfficiency.ModelStack;
                registerListeners();
                DlgSearchEfficiency.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any exception from building, loading or showing the dialog ends here as a
                // message box; the constructor does not rethrow.
                MessageBox.Show(string.Format("Unable to open dialog.\n{0}", ex.Message));
                return;
            }
        }
        void registerListeners()
        {
            DlgSearchEfficiency.Closing += (s, e) =>
            {
                Utils.cancelIfNotValid(e, DlgSearchEfficiency.dlgComposeModel);
            };
            DlgSearchEfficiency.cmbRespName.SelectionChanged += (s, e) =>
            {
                string selChoice = (string)DlgSearchEfficiency.cmbRespName.SelectedValue;
                System.Collections.ObjectModel.ObservableCollection<string> choicesToModify = DCEstimator.TheContext.DCSearchEfficiency.ResponseChoices;
                Utils.handleChoiceChange(e, selChoice, choicesToModify, DCEstimator.TheContext.DCSearchEfficiency.ListsOfChoices);

            };
            DlgSearchEfficiency.dlgComposeModel.EventCovariateAdded += (s, e) =>
            {
                string choice = e.Value;
                // ObservableCollection.Remove returns false when the value is absent, so a
                // covariate that was not a response choice leaves the list unchanged.
                DCEstimator.TheContext.DCSearchEfficiency.ResponseChoices.Remove(choice);
            };
            DlgSearchEfficiency.dlgComposeModel.EventCovariateRemoved += (s, e) =>
            {
                string choice = e.Value;
                // The removed covariate goes back at the end of ResponseChoices, not at its former
                // position.
                DCEstimator.TheContext.DCSearchEfficiency.ResponseChoices.Add(choice);
            };
        }
        #endregion

        #region Props
        DlgSearchEfficiency DlgSearchEfficiency
        {
            get { return _dlgSearchEfficiency; }
            set
            {
                _dlgSearchEfficiency = value;
            }
        }
        #endregion
    }
}
