/*
 * Builds a model formula one token at a time from covariates and the operators + and : inside a
 * WPF user control. Double-clicking a covariate or an operator pushes it onto ModelStack, and each
 * change rebuilds ModelText from the stack in entry order. Covariates and operators must
 * alternate, judged from the end of tbModel.Text: an empty model, or one ending in + or :, accepts
 * only a covariate. ModelCovariates holds each distinct covariate once, and the added and removed
 * events fire as a name first enters or fully leaves the model. Clearing the last entry pops one
 * token, and if that token was a covariate, also the operator before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Estimator
{
    /// <summary>
    /// Interaction logic for DlgComposeModel.xaml
    /// </summary>
    public partial class DlgComposeModel : UserControl
    {
        private static List<string> operatorList = new List<string>() { "+", ":" };

        /// <summary>
        /// ModelStack and ModelCovariates must be assigned by the owner before the user interacts;
        /// nothing in this control creates them.
        /// </summary>
        public DlgComposeModel()
        {
            InitializeComponent();
            lstCovariateChoices.MouseDoubleClick += (s, e) =>
            {
                // Double-clicking anywhere in the list uses whatever item is currently selected;
                // with none selected it does nothing.
                if (lstCovariateChoices.SelectedItem == null) { return; }
                string selectedCovariate = lstCovariateChoices.SelectedItem.ToString();
                addCovToModel(selectedCovariate);
            };
            lstOperators.MouseDoubleClick += (s, e) =>
            {
                addOpToModel(e);
            };
            btnClearModel.Click += (s, e) =>
            {
                // Each pass pops one entry, or a covariate with its operator, and the loop stops
                // once the stack is empty, raising one removal event per distinct covariate.
                while (ModelStack.Count > 0)
                {
                    clearLast();
                }
            };

            btnClearLastModel.Click += (s, e) =>
            {
                clearLast();
            };
        }
        private void clearLast()
        {
            if (ModelStack.Count > 0)
            {
                string saveLast = ModelStack.Pop(); //save the last value like a covariate
                ModelText = stackAsString(); //update the display
                // Trace: with A + B, popping B leaves "A +", which needs a covariate, so B was a
                // covariate and the + before it goes too, leaving "A". With A +, popping + leaves
                // "A", which needs none, so only the operator goes.
                if (ModelNeedsCov)
                {
                    // The covariate leaves ModelCovariates, and the removal event fires, only when
                    // no copy of it remains elsewhere in the model. A duplicate still in use keeps
                    // it counted.
                    if (!ModelStack.Contains(saveLast))
                    {
                        ModelCovariates.Remove(saveLast);
                        if (EventCovariateRemoved != null)
                        {
                            EventCovariateRemoved(this, new TEventArgs<string>(saveLast));
                        }
                    }
                    // Covers a lone covariate: popping A from [A] leaves nothing more to pop.
                    if (ModelStack.Count > 0)
                    {
                        ModelStack.Pop();
                    }
                    ModelText = stackAsString();
                }

            }
        }
        private void addOpToModel(System.Windows.Input.MouseButtonEventArgs e)
        {
            // On an empty model ModelNeedsCov is true, so an operator can never come first.
            if (!ModelNeedsOp)
            {
                MessageBox.Show("A covariate is required before another operator can be added.");
                return;
            }
            // Only a selected ListBoxItem is pushed, and its Content string becomes the token
            // shown in the model.
            var selectedOperator = (lstOperators.SelectedItem as ListBoxItem);
            if (selectedOperator != null)
            {
                ModelStack.Push(selectedOperator.Content as string);
                ModelText = stackAsString();
            }
        }
        private void addCovToModel(string selectedCovariate)
        {
            if (!ModelNeedsCov)
            {
                MessageBox.Show("An operator is required before another covariate can be added.");
                return;
            }
            if (!String.IsNullOrEmpty(selectedCovariate))
            {
                // The covariate joins ModelCovariates, and the added event fires, only on the first
                // occurrence. Repeats are still pushed, which keeps each add matched to the
                // removal check in clearLast.
                if (!ModelStack.Contains(selectedCovariate))
                {
                    ModelCovariates.Add(selectedCovariate);
                    if (EventCovariateAdded != null)
                    {
                        EventCovariateAdded(this, new TEventArgs<string>(selectedCovariate));
                    }
                }
                ModelStack.Push(selectedCovariate);
                ModelText = stackAsString();
            }
        }

        /// <summary>
        /// Reads tbModel.Text rather than ModelStack, so every add and clear decision depends on
        /// what that box currently shows.
        /// </summary>
        private bool ModelNeedsCov
        {
            get
            {
                if (string.IsNullOrEmpty(tbModel.Text))
                {
                    return true;
                }
                else if (tbModel.Text.EndsWith("+") || tbModel.Text.EndsWith(":"))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Stack.ToArray lists the top item first, so Reverse restores entry order: pushing A, +, B
        /// gives "A + B".
        /// </summary>
        private string stackAsString()
        {
            return String.Join(" ", ModelStack.ToArray().Reverse());
        }
        private bool ModelNeedsOp
        {
            get
            {
                return !ModelNeedsCov;
            }
        }

        public Stack<string> ModelStack
        {
            get;
            set;
        }

        /// <summary>
        /// User has added a covariate to the model.
        /// </summary>
        public event EventHandler<TEventArgs<string>> EventCovariateAdded;
        /// <summary>
        /// User has removed a covariate from the model.
        /// </summary>
        public event EventHandler<TEventArgs<string>> EventCovariateRemoved;

        #region properties
        public static DependencyProperty ModelTextProperty = DependencyProperty.Register("ModelText", typeof(string), typeof(DlgComposeModel), new PropertyMetadata(null));
        public string ModelText
        {
            get { return GetValue(ModelTextProperty) as string; }
            set { SetValue(ModelTextProperty, value); }
        }

        /// <summary>
        /// Registered as IEnumerable, but the getter casts to IList&lt;string&gt;, so a value of
        /// any other type reads as null; adds and removes also need a list that allows changes.
        /// </summary>
        public static DependencyProperty ModelCovariatesProperty = DependencyProperty.Register("ModelCovariates", typeof(System.Collections.IEnumerable), typeof(DlgComposeModel), new PropertyMetadata(null));
        public IList<string> ModelCovariates
        {
            get { return GetValue(ModelCovariatesProperty) as IList<string>; }
            set { SetValue(ModelCovariatesProperty, value); }
        }

        public static DependencyProperty CovariatesSourceProperty = DependencyProperty.Register("CovariatesSource", typeof(System.Collections.IEnumerable), typeof(DlgComposeModel), new PropertyMetadata(null));
        public System.Collections.IEnumerable CovariatesSource
        {
            get { return GetValue(CovariatesSourceProperty) as System.Collections.IEnumerable; }
            set { SetValue(CovariatesSourceProperty, value); }
        }

        #endregion
        #region Validation
        public string isValid()
        {
            return null;
        }
        #endregion
    }
}
