using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.IO;

namespace Estimator
{
    /// <summary>
    /// Shared helpers for the column-choice dialogs, which keep one chosen column out of every
    /// other list.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Stops a closing window by setting Cancel when the model reports an error. A null or
        /// empty error lets it close.
        /// </summary>
        public static void cancelIfNotValid(CancelEventArgs e, DlgComposeModel dlgComposeModel)
        {
            string error = dlgComposeModel.isValid();
            if (!String.IsNullOrEmpty(error))
            {
                MessageBox.Show(String.Format("The model is in an inconsistent state and can't be closed.\n{0}", error));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The headers list doubles as the done-once flag. Once it holds columns, later calls leave
        /// the choices as they stand, so earlier picks survive the dialog being reopened. A missing
        /// file shows a message and leaves headers empty, so the next call tries again.
        /// </summary>
        public static void initData(ObservableCollection<String> headers, String inputPath, List<ObservableCollection<String>> listsOfChoices, ClearChoices clearChoices, AddSpecialValues addSpecialValues = null)
        {
            //only do it once for a context
            if (headers.Count() == 0)
            {
                if (!File.Exists(inputPath))
                {
                    MessageBox.Show(String.Format("The input file {0} could not be found.", inputPath));
                    return;
                }
                using (var stream = new FileStream(inputPath, FileMode.Open))
                {
                    CtlEstimator.readheaderList(headers, stream);
                }
                clearChoices();


                //for each column name item, prime all the choices with that column name
                foreach (String item in headers)
                {
                    foreach (ObservableCollection<String> alist in listsOfChoices)
                    {
                        alist.Add(item);
                    }
                }
                //best to add this after populating the lists
                //enables the remove to work
                if (addSpecialValues != null)
                {
                    addSpecialValues();
                }
            }
        }

        /// <summary>
        /// RemovedItems holds the value being left. It is offered again everywhere before the new
        /// value is taken out of the other lists, so swapping one column for another keeps each
        /// column in exactly one place.
        /// </summary>
        public static void handleChoiceChange(SelectionChangedEventArgs e, string selectedChoice, ObservableCollection<string> currentList, List<ObservableCollection<string>> listsOfChoices)
        {
            if (e.RemovedItems.Count > 0)
            {
                String previousItem = e.RemovedItems[0] as String;
                addChoiceToOthers(previousItem, listsOfChoices);
            }

            //note, removing eventually causes the choice to be empty on selection removal
            if (!String.IsNullOrEmpty(selectedChoice))
            {
                removeChoiceFromOthers(selectedChoice, currentList, listsOfChoices);
            }
        }

        /// <summary>
        /// Adds the item only where it is missing, so repeated releases never create duplicates.
        /// Order is not kept; a returned item goes to the end. Nothing (null) and the placeholder
        /// options are no columns, so they are never offered in the other lists.
        /// </summary>
        public static void addChoiceToOthers(string previousItem, List<ObservableCollection<String>> listsOfChoices)
        {
            if (previousItem == null || previousItem == DCEstimator.Assumed100Pct || previousItem == DCEstimator.NotKnown) { return; }
            //if there was a previous selection, add it back to the collection of choices
            foreach (ObservableCollection<String> alist in listsOfChoices)
            {
                if (!alist.Contains(previousItem))
                {
                    alist.Add(previousItem);
                }
            }
        }

        /// <summary>
        /// The current list keeps the selected item so its combo box can still show it.
        /// </summary>
        public static void removeChoiceFromOthers(string selectedChoice, ObservableCollection<string> currentList, List<ObservableCollection<string>> listsOfChoices)
        {
            foreach (ObservableCollection<string> alist in listsOfChoices)
            {
                if (alist == currentList)
                    continue; //never remove from the current list
                alist.Remove(selectedChoice);
            }
        }
    }
}
