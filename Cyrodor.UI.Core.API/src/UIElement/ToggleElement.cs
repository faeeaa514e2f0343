/*
 * Wraps a toggle switch. Checked state, enabled state and the change callback live in a toggle
 * property implementor made for this instance by PropertyImplementorFactory. The four colors go
 * through the base StyleImplementor, cast to IToggleStyleImplementor. Both constructors pass
 * typeof(IToggleStyleImplementor). The parameterless one shares the static Style among all its
 * instances.
 */
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class ToggleElement : UIElement, IToggleElement
    {
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();


        public bool Checked
        {
            get => toggleImp.Checked;
            set => toggleImp.Checked = value;
        }
        /// <summary>
        /// Overrides the base Enabled so that reads and writes go to the toggle implementor instead
        /// of the base implementation.
        /// </summary>
        public override bool Enabled
        {
            get => toggleImp.Enabled;
            set => toggleImp.Enabled = value;
        }
        /// <summary>
        /// A plain Action property rather than an event, so callers assign it directly; both reads
        /// and writes pass to the toggle implementor.
        /// </summary>
        public Action<bool> OnChange
        {
            get => toggleImp.OnChange;
            set => toggleImp.OnChange = value;
        }
        public Color ThumbColor
        {
            get => ToggleStyleImp.ThumbColor;
            set => ToggleStyleImp.ThumbColor = value;
        }
        public Color TrackColor
        {
            get => ToggleStyleImp.TrackColor;
            set => ToggleStyleImp.TrackColor = value;
        }
        public Color TrackOffBorderColor
        {
            get => ToggleStyleImp.TrackOffBorderColor;
            set => ToggleStyleImp.TrackOffBorderColor = value;
        }
        public Color TrackOffColor
        {
            get => ToggleStyleImp.TrackOffColor;
            set => ToggleStyleImp.TrackOffColor = value;
        }

        public ToggleElement() : base(typeof(IToggleStyleImplementor), Style)
        {
            toggleImp = PropertyImplementorFactory.Instance.MakeProperty<ITogglePropertyImp>(this);
        }
        public ToggleElement(IUIElementStyleProxy style) : base(typeof(IToggleStyleImplementor), style)
        {
            toggleImp = PropertyImplementorFactory.Instance.MakeProperty<ITogglePropertyImp>(this);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toggleImp?.Dispose();
                // After disposal Checked, Enabled and OnChange throw NullReferenceException, since
                // each one dereferences toggleImp.
                toggleImp = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The explicit cast runs on every color access and throws InvalidCastException if
        /// StyleImplementor does not implement IToggleStyleImplementor.
        /// </summary>
        private IToggleStyleImplementor ToggleStyleImp => (IToggleStyleImplementor)StyleImplementor;

        ITogglePropertyImp toggleImp;
    }
}
