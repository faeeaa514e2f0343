/*
 * Cell model with two change-notifying string properties and an optional secondary action that is
 * released on disposal.
 */
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.List.Model
{
    public class CellModel : ListItemData, ICellModel
    {
        public string PropertyName
        {
            get => propertyName;
            set
            {
                // Assigning the current value raises no change event; string == compares content,
                // so an equal copy is skipped as well.
                if (value == propertyName)
                    return;
                propertyName = value;
                OnPropertyChanged(nameof(PropertyName));
            }
        }

        public string PropertyValue
        {
            get => propertyValue;
            set
            {
                if (value == propertyValue)
                    return;
                propertyValue = value;
                OnPropertyChanged(nameof(PropertyValue));
            }
        }

        public Action<object> SecondaryAction { get; set; }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, then the action is dropped so the objects it captured are
            // no longer referenced from here.
            base.Dispose(disposing);
            SecondaryAction = null;
        }
        private string propertyName;

        private string propertyValue;
    }
}
