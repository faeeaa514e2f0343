/*
 * Holds back property-change notifications while EditMode is on and raises them when it is
 * switched off. Each name passed to NotifyPropertyChanged during edit mode goes into a set instead
 * of reaching the base class. Leaving edit mode replays every buffered name once.
 * ForwardNotifyPropertyChanged lets a subclass relay another object's PropertyChanged events
 * through this same buffering.
 */
namespace SyviRen.Core.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Utils;

    public abstract class DataModelExtension : NotifyProperty
    {
        /// <summary>
        /// A set, so a property changed several times during one edit is raised only once on exit;
        /// the replay follows set enumeration order, not the order of the changes.
        /// </summary>
        private readonly HashSet<string> changedProperties = new HashSet<string>();
        private bool editMode;

        public bool EditMode
        {
            get { return editMode; }
            set
            {
                // Assigning the current value does nothing, so switching off when already off
                // flushes nothing.
                if (value != editMode)
                {
                    editMode = value;
                    if (editMode)
                    {
                        // Entering edit mode starts from an empty buffer.
                        changedProperties.Clear();
                    }
                    else
                    {
                        EndEditMode();
                    }
                }
            }
        }

        /// <summary>
        /// Default answer for every option set; subclasses may override.
        /// </summary>
        internal virtual bool IsUpToDate(IEnumerable<DataOption> dataOptions)
        {
            return true;
        }

        protected void ForwardNotifyPropertyChanged(
            object sender,
            PropertyChangedEventArgs propertyChangedEventArgs)
        {
            NotifyPropertyChanged(propertyChangedEventArgs.PropertyName);
        }

        protected override void NotifyPropertyChanged(string propertyName)
        {
            if (EditMode)
            {
                changedProperties.Add(propertyName);
            }
            else
            {
                base.NotifyPropertyChanged(propertyName);
            }
        }

        private void EndEditMode()
        {
            // Copied and cleared before raising, so a handler that changes properties cannot alter
            // the set while it is being enumerated.
            var tmpChangedProperties = changedProperties.ToArray();
            changedProperties.Clear();
            foreach (var properties in tmpChangedProperties)
            {
                base.NotifyPropertyChanged(properties);
            }
        }
    }
}
