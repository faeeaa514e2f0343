/*
 * Exposes a time value that a time picker property implementor holds. The constructor registers a
 * callback with that implementor. When the implementor reports a change, the callback raises
 * OnTimeChanged.
 */
using System;

using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class TimePickerElement : UIElement, ITimePickerElement
    {
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        /// <summary>
        /// Chains to the style constructor, which calls base(style) without a style implementor
        /// type.
        /// </summary>
        public TimePickerElement() : this(Style) { }

        /// <summary>
        /// Starts with an empty delegate, so invoking it does nothing when no one has subscribed.
        /// </summary>
        public event EventHandler<TimeSpan> OnTimeChanged = delegate { };

        public TimePickerElement(IUIElementStyleProxy style) : base(style)
        {
            timePickerImp = PropertyImplementorFactory.Instance.MakeProperty<ITimePickerPropertyImp>(this);
            timePickerImp.SetTimeChangedAction(TimeChangedAction);
        }

        public TimeSpan Time
        {
            get => timePickerImp.Time;
            set => timePickerImp.Time = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Listeners should be cleared first because of outer class dependency
                OnTimeChanged = (sender, timeSpan) => { };
                
                timePickerImp?.Dispose();
                timePickerImp = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Passed to the implementor in the constructor. It forwards each new time to subscribers,
        /// with this element as the sender.
        /// </summary>
        private void TimeChangedAction(TimeSpan timeSpan)
        {
            OnTimeChanged?.Invoke(this, timeSpan);
        }

        ITimePickerPropertyImp timePickerImp;
    }
}
