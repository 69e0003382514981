/*
 * Checks Validator.isValid on the shared DCEstimator.TheContext. setAll fills in paths, column
 * choices and numbers that the first test expects to pass, and the second test breaks some of them
 * and compares the reported messages.
 */
using System.Linq;
using Xunit;

namespace Estimator.Tests
{
    /// <summary>
    /// The checks Go runs on DCEstimator.TheContext before R is started.
    /// </summary>
    public class ValidatorTests
    {
        private static DCEstimator setAll()
        {
            // TheContext is a single shared object, so setAll rewrites every field it sets each
            // time instead of relying on values left by an earlier test.
            var ctx = DCEstimator.TheContext;
            ctx.StudyTitle = "Study";
            ctx.CasPath = ctx.SEPath = ctx.CPPath = "in.csv";
            ctx.SECPPath = ctx.ObservedAndBootStrapPath = ctx.FatalitiesEstimatePath = "out.csv";
            ctx.RExeInstalledPath = "R";
            ctx.CovSEResponse = "Found";
            ctx.CovCarcassPersistenceLeft = "Left";
            ctx.CovCarcassPersistenceRight = "Right";
            ctx.CovCarcassPersistenceSensoringName = "Event";
            ctx.CovCasDate = "Date";
            ctx.CovCasLastSearch = "Previous";
            ctx.TurbineCol = "Turbine";
            ctx.NumTurbinesSite = 100;
            ctx.NumTurbinesInStudy = 10;
            ctx.NumBootSample = 500;
            ctx.Alpha = 0.05;
            return ctx;
        }

        [Fact]
        public void passesWhenEverythingIsSet()
        {
            Assert.Empty(Validator.isValid(setAll()));
        }

        [Fact]
        public void reportsUnsetPathsAndColumnsAndOutOfRangeNumbers()
        {
            var ctx = setAll();
            ctx.CasPath = null;
            // An empty string is expected to count as unset, just as null does.
            ctx.RExeInstalledPath = "";
            ctx.CovSEResponse = null;
            ctx.CovCasDate = null;
            ctx.TurbineCol = null;
            // A turbine count of 0, 10001 bootstrap samples and an alpha of 1 each fall just
            // outside the range that their messages name.
            ctx.NumTurbinesSite = 0;
            ctx.NumBootSample = 10001;
            ctx.Alpha = 1;

            var errors = Validator.isValid(ctx);

            // Both lists are sorted, so only the set of messages is compared and not the order
            // isValid reports them in. The double space in the Turbine message is part of the
            // expected text.
            Assert.Equal(new[] {
                "A path to the Fatality data file is required.",
                "A path to the R installation is required.",
                "A Response column must be chosen. (Specify Searcher Efficiency Model).",
                "A Date column must be chosen (Select Fatality Summary Groups)",
                "A Turbine  column must be chosen (DlgFatalities)",
                "A number greater than 0 is required.",
                "A number between 1 and 10,000 is required.",
                "The alpha value must fall between .001 and .999" }.OrderBy(m => m), errors.OrderBy(m => m));
        }
    }
}
