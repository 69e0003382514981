/*
 * Validation attribute that accepts a value only when it is an IList with at least one element;
 * null, a non-list object or an empty list all fail.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace Estimator
{
    public class NotEmptyListAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            IList list = value as IList;

            if (value == null || list == null)
            {
                return false;
            }
            if (list.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
}
