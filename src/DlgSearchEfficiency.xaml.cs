/*
 * A dialog window passes each selection change in its cmbRespName combo box on to outside
 * subscribers through one public event, and stops doing so once the window closes. Rinput holds a
 * static R script template that reads three comma-separated tables and sets output paths, column
 * names and bootstrap and model settings from $-prefixed placeholder tokens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LumenWorks.Framework.IO.Csv;

namespace Estimator
{
    public partial class DlgSearchEfficiency : Window
    {
        /// <summary>
        /// Raised with the combo box's own sender and SelectionChangedEventArgs, so subscribers see
        /// the same arguments the control produced.
        /// </summary>
        public event System.EventHandler<System.Windows.Controls.SelectionChangedEventArgs> EventCoefChanged;

        public DlgSearchEfficiency()
        {
            InitializeComponent();
            registerListeners();
        }

        private void selectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw a
            // NullReferenceException.
            if (EventCoefChanged != null)
            {
                EventCoefChanged(sender, e);
            }
        }

        /// <summary>
        /// Called once from the constructor after InitializeComponent, since cmbRespName must exist
        /// before a handler can be attached.
        /// </summary>
        void registerListeners()
        {
            // Detaching on Closed means a closed dialog no longer raises EventCoefChanged.
            this.Closed += (sender2, e2) =>
            {
                cmbRespName.SelectionChanged -= selectionChangedHandler;
            };
            cmbRespName.SelectionChanged += selectionChangedHandler;
        }

        private void dlgComposeModel_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }


    public class Rinput
    {

        public Rinput()
        {
        }

        /// <summary>
        /// Verbatim string, so each doubled quote becomes one quote in the R code; the $ tokens
        /// stay literal text within this class.
        /// </summary>
        public static string rInput = @"

###  Changes to allow user defined models

#********************************************************************************

## The following lines load the data we need.
CP<-read.table(""$CPPath"", header = TRUE,
		sep = "","", quote = ""\""'"", dec = ""."") 

SE<-read.table(""$SEPath"", header = TRUE,
		sep = "","", quote = ""\""'"", dec = ""."") 

Cas<-read.table(""$CasPath"", header = TRUE,
		sep = "","", quote = ""\""'"", dec = ""."") 

### File paths and file names for output:
write.path.SECP=""$SECPPath"" 

###  all observed and bootstrapped values
write.path.AD=""$ADPath"" 

### path and filename for requested and Turbine summaries
write.path.Final=""$FinalPath"" 

date.col<- ""$ColDate""			

prev.date.col<- ""$ColLastSearch""	

num.boot.samples<- $NumSamples		

Num.Total.Turbines.Site<- $NumTurbinesSite	
Num.Turbines.in.Study<-  $NumTurbinesInStudy 	

alpha<- $Alpha				

coef.list.SE<- $CoefListSEOrNA  #c( $CoefListSE )	
coef.list.CP<- $CoefListCPOrNA #c(  $CoefListCP )	

## users must specify a model:
SE.model.covariates<- $SEModelOrNA
CP.model.covariates<- $CPModelOrNA  

turbine.col<- ""$ColTurbine""		

response.col.SE<-""$CovSEResponse"" 

event.col<- ""$CPResponse""		

distn<- ""$Distn""			
Left.col<- ""$ColLeft""			
Right.col<- ""$ColRight""		

#The line below represents a column name from the Cas data, which will tell us,
# for each turbine, the proportion of the area that is searchable.
propsrch<- $ColQuotedPropSearchOrNA

# The line below tells us which columns from the Cas data they want the data summarized by
summary.list<-c(  $CasSummary )

# The line below gives the name of the search plot area column from the Cas data.
# The user drop down menu should include something like ""Not Known"", and if that
# is selected the word NULL should be dropped thee (without quotes)
Avg.SearchPlot.Size<- $ColQuotedPlotSizeOrNULL

#**************************************************************************************


";

    }
}
