/*
 * Holds six observable string collections of choices and a separate summary collection, all
 * created empty in the constructor. ListsOfChoices gathers the six choice collections so they can
 * be handled together in a fixed order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Estimator
{
    public class DCFatality
    {
        public DCFatality()
        {
            SummaryChoices = new ObservableCollection<string>();
            TurbineChoices = new ObservableCollection<string>();
            SizeOfPlotChoices = new ObservableCollection<string>();
            PercentSearchableChoices = new ObservableCollection<string>();
            DateOfObservationChoices = new ObservableCollection<string>();
            DateOfPreviousChoices = new ObservableCollection<string>();

            // The order is Summary, Turbine, SizeOfPlot, PercentSearchable, DateOfObservation,
            // DateOfPrevious, so index 0 through 5 of ListsOfChoices maps to these in turn.
            ListsOfChoices = new List<ObservableCollection<string>> { SummaryChoices, TurbineChoices, SizeOfPlotChoices, PercentSearchableChoices, DateOfObservationChoices, DateOfPreviousChoices};

            // FatalitiesSummary is kept out of ListsOfChoices, so anything that walks that list
            // never touches it.
            FatalitiesSummary = new ObservableCollection<string>();
        }

        public ObservableCollection<string> SummaryChoices { get; set; }
        public ObservableCollection<string> TurbineChoices { get; set; }
        public ObservableCollection<string> SizeOfPlotChoices { get; set; }
        public ObservableCollection<string> PercentSearchableChoices { get; set; }
        public ObservableCollection<string> DateOfObservationChoices { get; set; }
        public ObservableCollection<string> DateOfPreviousChoices { get; set; }

        public ObservableCollection<string> FatalitiesSummary { get; set; }

        public List<ObservableCollection<string>> ListsOfChoices { get; set; }
    }

}
