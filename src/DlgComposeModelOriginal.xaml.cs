/*
 * Lets a user build a model formula as alternating covariates and operators, held as tokens in
 * ModelStack and shown as space-joined text in ModelText. Double-clicking or Add on the choices
 * list puts names into ModelCovariates and raises EventCovariateAdded. Double-clicks on the
 * covariates or operators lists push tokens, and ModelNeedsCov makes a covariate and an operator
 * take turns. The clear buttons empty the stack or pop from it and then rebuild the text. isValid
 * cross-checks the stack against ModelCovariates, and TEventArgs carries the name passed with the
 * add and remove events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Estimator
{
    /// <summary>
    /// Interaction logic for DlgComposeModelOriginal.xaml
    /// </summary>
    public partial class DlgComposeModelOriginal : UserControl
    {

        #region constructor / destructor
        public DlgComposeModelOriginal()
        {
            InitializeComponent();
            registerListeners();
        }

        private string stackAsString()
        {
            // Stack.ToArray lists the top token first, so Reverse restores push order: pushing
            // "a", "+", "b" gives "a + b".
            return String.Join(" ", ModelStack.ToArray().Reverse());
        }

        /// <summary>
        /// Tokens that isValid skips when it checks that every model term is a chosen covariate.
        /// </summary>
        private static List<string> operatorList = new List<string> { "+", ":" };

        /// <summary>
        /// Returns null when the model is consistent, otherwise a message for the first problem
        /// found. Chosen covariates that are missing from the stack are checked before non-operator
        /// tokens that are not in ModelCovariates.
        /// </summary>
        public string isValid()
        {
            foreach (string c in ModelCovariates)
            {
                if (!ModelStack.Contains(c)) return $"The model doesn't use the covariate '{c}'.";
            }

            foreach (string op in ModelStack)
            {
                if (operatorList.Contains(op)) continue;

                if (!ModelCovariates.Contains(op)) return $"The model uses but hasn't chosen the covariate '{op}'.";
            }
            return null;
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, which creates the named lists and
        /// buttons that get handlers here.
        /// </summary>
        private void registerListeners()
        {
            lstCovariates.MouseDoubleClick += (s, e) => { addCovToModel(e); };
            lstCovariateChoices.MouseDoubleClick += (s, e) => { addCovariateChoice(); };
            lstOperators.MouseDoubleClick += (s, e) => { addOpToModel(e); };
            btnClearModel.Click += (s, e) =>
             {
                 ModelStack.Clear();
                 ModelText = stackAsString();
             };
            // Undoes the last token, and pops one more if ModelNeedsCov, read from tbModel's text,
            // says a covariate is now expected. For example, "a + b" loses "b", leaves "a +", then
            // loses "+" to end as "a"; popping "a" alone leaves an empty stack with nothing more
            // to pop.
            btnClearLastModel.Click += (s, e) =>
            {
                if (ModelStack.Count > 0)
                {
                    string lastString = ModelStack.Pop();
                    ModelText = stackAsString();

                    if (ModelNeedsCov)
                    {
                        // If removing this from the model means it needs a covariate, remove the matching operator too
                        if (ModelStack.Count > 0)
                        {
                            ModelStack.Pop();
                        }
                        // Update the model text again since the stack may have changed
                        ModelText = stackAsString();
                    }
                }
            };
            btnAdd.Click += (s, e) => { addCovariateChoice(); };
            // Removes the name from ModelCovariates only. Tokens already on ModelStack stay, so
            // isValid then reports them as used but not chosen.
            btnRemove.Click += (s, e) =>
            {
                string remove = lstCovariates.SelectedItem as string;
                if (!String.IsNullOrEmpty(remove))
                {
                    ModelCovariates.Remove(remove);
                    EventCovariateRemoved?.Invoke(this, new TEventArgs<string>(remove));
                }
            };
        }
        /// <summary>
        /// Both events pass the covariate name and are raised after ModelCovariates has been
        /// changed.
        /// </summary>
        public event EventHandler<TEventArgs<string>> EventCovariateAdded;
        public event EventHandler<TEventArgs<string>> EventCovariateRemoved;
        /// <summary>
        /// An empty or missing selection does nothing. A name already shown in lstCovariates gets a
        /// message instead of being added twice.
        /// </summary>
        private void addCovariateChoice()
        {
            string toAdd = lstCovariateChoices.SelectedItem as string;
            if (!String.IsNullOrEmpty(toAdd))
            {
                if (lstCovariates.Items.Contains(toAdd))
                {
                    MessageBox.Show($"'{toAdd}' is already in the list of Model Covariates.");
                }
                else
                {
                    ModelCovariates.Add(toAdd);
                    EventCovariateAdded?.Invoke(this, new TEventArgs<string>(toAdd));
                }
            }
        }

        /// <summary>
        /// True when the model text is empty or ends with "+" or ":", meaning the next token must
        /// be a covariate; otherwise an operator must come next.
        /// </summary>
        private bool ModelNeedsCov
        {
            get
            {
                if (String.IsNullOrEmpty(tbModel.Text)) return true;
                if (tbModel.Text.EndsWith("+") || tbModel.Text.EndsWith(":")) return true;
                return false;
            }
        }

        private bool ModelNeedsOp
        {
            get { return !ModelNeedsCov; }
        }

        /// <summary>
        /// The selection is read as a ListBoxItem whose Content is the operator string; any other
        /// kind of selection is not pushed.
        /// </summary>
        private void addOpToModel(MouseButtonEventArgs e)
        {
            if (!ModelNeedsOp)
            {
                MessageBox.Show("A covariate is required before another operator can be added.");
                return;
            }

            ListBoxItem item = lstOperators.SelectedItem as ListBoxItem;
            if (item != null)
            {
                ModelStack.Push(item.Content as string);
                ModelText = stackAsString();
            }
        }

        /// <summary>
        /// Pushes the selected covariate only when a covariate is expected, which keeps tokens
        /// alternating.
        /// </summary>
        private void addCovToModel(MouseButtonEventArgs e)
        {
            if (!ModelNeedsCov)
            {
                MessageBox.Show("An operator is required before another covariate can be added.");
                return;
            }
            string item = lstCovariates.SelectedItem as string;
            if (!String.IsNullOrEmpty(item))
            {
                ModelStack.Push(item);
                ModelText = stackAsString();
            }
        }
        #endregion
        #region dependencyproperties
        /// <summary>
        /// Newest token on top. This is a plain property, so the UI sees its changes only through
        /// the ModelText updates made after each push or pop.
        /// </summary>
        public Stack<string> ModelStack { get; set; }
        public static DependencyProperty ModelTextProperty = DependencyProperty.Register("ModelText", typeof(string), typeof(DlgComposeModelOriginal), new PropertyMetadata(null));
        public string ModelText
        {
            get { return this.GetValue(ModelTextProperty) as string; }
            set { this.SetValue(ModelTextProperty, value); }
        }
        /// <summary>
        /// Registered as IEnumerable but read as IList&lt;string&gt;, so the getter yields null for
        /// any stored value that is not an IList&lt;string&gt;.
        /// </summary>
        public static DependencyProperty ModelCovariatesProperty = DependencyProperty.Register("ModelCovariates", typeof(IEnumerable), typeof(DlgComposeModelOriginal), new PropertyMetadata(null));
        public IList<string> ModelCovariates
        {
            get { return this.GetValue(ModelCovariatesProperty) as IList<string>; }
            set { this.SetValue(ModelCovariatesProperty, value); }
        }
        public static DependencyProperty CovariatesSourceProperty = DependencyProperty.Register("CovariatesSource", typeof(IEnumerable), typeof(DlgComposeModelOriginal), new PropertyMetadata(null));
        public IEnumerable CovariatesSource
        {
            get { return this.GetValue(CovariatesSourceProperty) as IEnumerable; }
            set { this.SetValue(CovariatesSourceProperty, value); }
        }
        #endregion
    }

    /// <summary>
    /// EventArgs that carries a single value of type T.
    /// </summary>
    public class TEventArgs<T> : EventArgs
    {
        public TEventArgs(T val)
        {
            this.Value = val;
        }
        private T _value;
        public T Value { get { return _value; } set { _value = value; } }
    }
}
