/*
 * Holds a window whose constructor loads its XAML and calls an empty registerListeners, and which
 * declares EventCoefChanged. Validator checks an IDataErrorInfo object against the
 * ValidationAttribute annotations on its public properties: isValid walks each property through
 * getError and gathers the messages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Collections.Generic;
using System.Data.Linq;
using System.Windows.Controls;

namespace Estimator
{
    public partial class DlgFatality : Window
    {
        #region constructor
        public DlgFatality()
        {
            InitializeComponent();
            registerListeners();
        }

        private void registerListeners()
        {
        }
        #endregion
        public event EventHandler<SelectionChangedEventArgs> EventCoefChanged;
    }
}

namespace Estimator
{
    public class Validator
    {
        /// <summary>
        /// Collects at most one message per public property, in the order GetProperties returns
        /// them; an empty list means every property passed.
        /// </summary>
        public static List<string> isValid(IDataErrorInfo dc)
        {
            List<string> results = new List<string>();
            // Get the public properties.
            PropertyInfo[] properties = dc.GetType().GetProperties();

            foreach (var pro in properties)
            {
                string error = getError(dc, pro.Name);
                if (!string.IsNullOrEmpty(error))
                {
                    results.Add(error);
                }
            }

            return results;
        }

        /// <summary>
        /// Runs the named property's validation attributes, inherited ones included, one at a time.
        /// Validate throws on failure, and the message of the first exception is returned; null
        /// means all passed.
        /// </summary>
        public static string getError(IDataErrorInfo dc, string columnName)
        {
            PropertyInfo pro = dc.GetType().GetProperty(columnName);

            IEnumerable<ValidationAttribute> attributes =
                       pro.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>();
            // Checking invalid values.
            foreach (ValidationAttribute attribute in attributes)
            {
                try
                {
                    attribute.Validate(pro.GetValue(dc, null), columnName);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }

            return null;
        }
    }
}
