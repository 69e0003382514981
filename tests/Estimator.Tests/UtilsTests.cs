/*
 * Tests the two Utils helpers that keep several column-choice lists in step:
 * removeChoiceFromOthers takes a value chosen in one list out of the other lists, and
 * addChoiceToOthers puts it back.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Estimator.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void aChosenColumnStaysInItsOwnListOnlyAndComesBackOnceWhenReleased()
        {
            var turbine = new ObservableCollection<string> { "Turbine", "Date" };
            var date = new ObservableCollection<string> { "Turbine", "Date" };
            var lists = new List<ObservableCollection<string>> { turbine, date };

            Utils.removeChoiceFromOthers("Turbine", turbine, lists);
            Assert.Equal(new[] { "Turbine", "Date" }, turbine);
            Assert.Equal(new[] { "Date" }, date);

            Utils.addChoiceToOthers("Turbine", lists);
            // Called a second time to show that a released value is added only to lists that lack
            // it. Turbine stays unchanged and date gains Turbine once, at the end.
            Utils.addChoiceToOthers("Turbine", lists);
            Assert.Equal(new[] { "Turbine", "Date" }, turbine);
            Assert.Equal(new[] { "Date", "Turbine" }, date);
        }

        [Fact]
        public void aPlaceholderLeftForAColumnIsNotOfferedInTheOtherLists()
        {
            var percentSearchable = new ObservableCollection<string> { DCEstimator.Assumed100Pct, "Searchable" };
            var date = new ObservableCollection<string> { "Searchable" };
            var lists = new List<ObservableCollection<string>> { percentSearchable, date };

            // Assumed100Pct is a placeholder entry, not a real column, so releasing it must not
            // add it to date.
            Utils.addChoiceToOthers(DCEstimator.Assumed100Pct, lists);

            Assert.Equal(new[] { "Searchable" }, date);
        }
    }
}
