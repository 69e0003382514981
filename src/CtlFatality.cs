/*
 * Drives the fatality column-selection dialog against the shared DCEstimator context. Construction
 * opens the dialog at once: showDialog builds it, fills every choice list with the fatality file's
 * headers through Utils.initData, attaches the selection handlers and then waits in ShowDialog.
 * Utils.initData calls back into clearChoices and addSpecialValues. The handlers keep each column
 * chosen in one place: a newly picked column leaves the other lists, and a released one is put
 * back. An exception from setup or from ShowDialog is shown in a message box rather than thrown to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace Estimator
{
    public class CtlFatality
    {
     

        /// <summary>
        /// Opening the dialog is a side effect of construction, so the constructor returns only
        /// after ShowDialog has returned.
        /// </summary>
        public CtlFatality()
        {
            showDialog();
        }

        /// <summary>
        /// Utils.initData calls this after reading the headers and before priming the lists. Every
        /// list therefore starts empty before the headers are added. It also empties the summary
        /// and resets the turbine column and the four CovCas column choices on the shared context.
        /// </summary>
        private void clearChoices()
        {
            DCEstimator.TheContext.DCFatality.FatalitiesSummary.Clear();
            DCEstimator.TheContext.TurbineCol = null;
            DCEstimator.TheContext.CovCasQuotedPlotSizeOrNULL = null;
            DCEstimator.TheContext.CovCasQuotedPropSearchOrNA = null;
            DCEstimator.TheContext.CovCasDate = null;
            DCEstimator.TheContext.CovCasLastSearch = null;
            foreach( ObservableCollection<String> alist in DCEstimator.TheContext.DCFatality.ListsOfChoices)
            {
                alist.Clear();
            }
        }
        private void initData(ObservableCollection<String> headers, String inputPath, List<ObservableCollection<String>> listsOfChoices)
        {
            // Utils.initData reads headers only while the header collection is empty. A second
            // dialog on the same context therefore keeps the earlier lists and choices instead of
            // reloading them.
            Utils.initData(headers, inputPath, listsOfChoices, new ClearChoices(clearChoices),
                new AddSpecialValues(addSpecialValues));
        }
        /// <summary>
        /// Puts the placeholder options at the top of their own lists. The placeholders go only
        /// into these two lists, and addChoiceToOthers keeps them out of every other list when the
        /// selection later moves away.
        /// </summary>
        public void addSpecialValues()
        {
            // Utils.initData calls this after the headers are added, so inserting at index 0 puts
            // each placeholder ahead of every header.
            DCEstimator.TheContext.DCFatality.PercentSearchableChoices.Insert(0, DCEstimator.Assumed100Pct);
            DCEstimator.TheContext.DCFatality.SizeOfPlotChoices.Insert(0, DCEstimator.NotKnown);
        }

        public void showDialog()
        {
            // A new dialog is made on each call. The DlgFatality property keeps it so the handlers
            // and the summary methods can read its controls.
            DlgFatality = new DlgFatality();
            DlgFatality.DataContext = DCEstimator.TheContext;
            try
            {
                initData(DCEstimator.TheContext.HeadersFatalities, DCEstimator.TheContext.CasPath, DCEstimator.TheContext.DCFatality.ListsOfChoices);
                // This must run before ShowDialog, which does not return until the dialog closes.
                registerListeners();
                DlgFatality.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Unable to open dialog.\n{0}", ex.Message));
            }
        }
        private void registerListeners()
        {
            DlgFatality.btnRemoveSummaryChoice.Click += (s, e) => { summaryListRemove(e); };
            // Summary picks go through summaryListAdd, which refuses repeats before moving the
            // column.
            DlgFatality.cmbSummaryChoice.SelectionChanged += (s, e) => { summaryListAdd(e); };
            // Each combo handler passes its own list as currentList, so the new value stays in
            // that combo and leaves every other list. For example, switching the turbine combo
            // from A to B puts A back into each list lacking it and removes B from every list
            // except TurbineChoices.
            DlgFatality.cmbTurbineName.SelectionChanged += (s, e) =>
            {
                String selectedChoice = (String)DlgFatality.cmbTurbineName.SelectedValue;
                ObservableCollection<String> currentList = DCEstimator.TheContext.DCFatality.TurbineChoices;
                Utils.handleChoiceChange(e, selectedChoice, currentList, DCEstimator.TheContext.DCFatality.ListsOfChoices);
            };
            DlgFatality.cmbPercentSearchable.SelectionChanged += (s, e) => {
                String selectedChoice = (String)DlgFatality.cmbPercentSearchable.SelectedValue;
                ObservableCollection<String> currentList = DCEstimator.TheContext.DCFatality.PercentSearchableChoices;
                Utils.handleChoiceChange(e, selectedChoice, currentList, DCEstimator.TheContext.DCFatality.ListsOfChoices);
            };
            DlgFatality.cmbObservationDate.SelectionChanged += (s, e) =>
            {
                String selectedChoice = (String)DlgFatality.cmbObservationDate.SelectedValue;
                ObservableCollection<String> currentList = DCEstimator.TheContext.DCFatality.DateOfObservationChoices;
                Utils.handleChoiceChange(e, selectedChoice, currentList, DCEstimator.TheContext.DCFatality.ListsOfChoices);
            };
            DlgFatality.cmbPrevious.SelectionChanged += (s, e) =>
            {
                String selectedChoice = (String)DlgFatality.cmbPrevious.SelectedValue;
                ObservableCollection<String> currentList = DCEstimator.TheContext.DCFatality.DateOfPreviousChoices;
                Utils.handleChoiceChange(e, selectedChoice, currentList, DCEstimator.TheContext.DCFatality.ListsOfChoices);
            };
        }
        private DlgFatality DlgFatality {get;set;}

        /// <summary>
        /// Removing a summary column returns it to every choice list. If nothing is selected,
        /// removeValue is null, so Remove and addChoiceToOthers do nothing.
        /// </summary>
        private void summaryListRemove(RoutedEventArgs e)
        {
            String removeValue = (String)DlgFatality.lstSummary.SelectedValue;
            DCEstimator.TheContext.DCFatality.FatalitiesSummary.Remove(removeValue);
            Utils.addChoiceToOthers(removeValue, DCEstimator.TheContext.DCFatality.ListsOfChoices);
        }


        private void summaryListAdd(RoutedEventArgs e0)
        {

            String selectedSummaryChoice = (String)DlgFatality.cmbSummaryChoice.SelectedValue;
            // A cleared selection gives null or empty; there is nothing to add.
            if (String.IsNullOrEmpty(selectedSummaryChoice))
                return;
            // A column already in CovFatalitiesOptional is refused, just as one already in the
            // summary is.
            if (DCEstimator.TheContext.CovFatalitiesOptional.Contains(selectedSummaryChoice))
            {
                MessageBox.Show("That column is already chosen.");
                return;
            }
            if (DCEstimator.TheContext.DCFatality.FatalitiesSummary.Contains(selectedSummaryChoice))
            {
                MessageBox.Show("The column has already been selected.");
                return;
            }
            DCEstimator.TheContext.DCFatality.FatalitiesSummary.Add(selectedSummaryChoice);
            // SummaryChoices is passed as the current list, so the column stays in the summary
            // combo. It leaves every other choice list until summaryListRemove returns it.
            Utils.removeChoiceFromOthers(selectedSummaryChoice, DCEstimator.TheContext.DCFatality.SummaryChoices, DCEstimator.TheContext.DCFatality.ListsOfChoices);
        }

    }
}
