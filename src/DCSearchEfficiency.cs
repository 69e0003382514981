/*
 * Holds two observable string collections of choices and a string stack, all created empty, with
 * ListsOfChoices grouping the two collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Estimator
{
    public class DCSearchEfficiency
    {
        public DCSearchEfficiency()
        {
            ResponseChoices = new ObservableCollection<string>();
            ModelChoices = new ObservableCollection<string>();
            ModelStack = new Stack<String>();
            // Index 0 is ResponseChoices and index 1 is ModelChoices; ModelStack is not part of
            // the list.
            ListsOfChoices = new List<ObservableCollection<string>>{ ResponseChoices, ModelChoices };
        }

        public List<ObservableCollection<String>> ListsOfChoices { get; set; }

        public ObservableCollection<String> ResponseChoices { get; set; }
        public ObservableCollection<String> ModelChoices { get; set; }

        public Stack<String> ModelStack { get; set; }
    }
}
