/*
 * Holds four observable string collections of choices and a string stack, all created empty in the
 * constructor so that none of the properties starts out null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Estimator
{
    public class DCCarcassPersistence
    {
        public DCCarcassPersistence()
        {
            ResponseChoices = new ObservableCollection<string>();
            ModelChoices = new ObservableCollection<string>();
            ModelStack = new Stack<String>();
            LeftChoices = new ObservableCollection<string>();
            RightChoices = new ObservableCollection<string>();
            // The list holds these same four collection objects, in this order; assigning a new
            // collection to a property later leaves the list still pointing at the old one.
            ListsOfChoices = new List<ObservableCollection<string>> { ResponseChoices, ModelChoices, LeftChoices, RightChoices };
        }

        public List<ObservableCollection<String>> ListsOfChoices { get; set; }

        public ObservableCollection<String> ResponseChoices { get; set; }
        public ObservableCollection<String> ModelChoices { get; set; }
        public ObservableCollection<String> LeftChoices { get; set; }
        public ObservableCollection<String> RightChoices { get; set; }

        public Stack<String> ModelStack { get; set; }
    }
}
