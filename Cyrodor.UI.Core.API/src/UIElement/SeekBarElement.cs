/*
 * A seek bar element whose value, maximum, buffer position, touch handling and callbacks live in a
 * seek bar property implementor. Track colours, bar height and scrubber size live in the style
 * implementor, cast to ISeekBarStyleImplementor. Every constructor creates the property
 * implementor through CreateImplementor after the base constructor runs, and Dispose releases it.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class SeekBarElement : UIElement, ISeekBarElement
    {
        /// <summary>
        /// A public mutable static field, unlike the read-only style properties of the other
        /// elements; replacing it affects only seek bars built afterwards with the parameterless
        /// constructor.
        /// </summary>
        public static SeekBarElementStyle Style = new SeekBarElementStyle();

        private ISeekBarPropertyImp seekBarImp;

        public SeekBarElement()
            : base(typeof(ISeekBarStyleImplementor), Style)
        {
            this.CreateImplementor(typeof(ISeekBarStyleImplementor), Style);
        }

        public SeekBarElement(IUIElementStyleProxy style)
            : base(typeof(ISeekBarStyleImplementor), style)
        {
            this.CreateImplementor(typeof(ISeekBarStyleImplementor), style);
        }

        public int BufferPosition
        {
            get => this.seekBarImp.BufferPosition;

            // Writes only when the value differs, so setting the same buffer position again makes
            // no call into the implementor.
            set
            {
                if (this.seekBarImp.BufferPosition != value)
                {
                    this.seekBarImp.BufferPosition = value;
                }
            }
        }

        public int Max
        {
            get => this.seekBarImp.Max;

            // Uses the same change check as BufferPosition; Value, by contrast, is always
            // forwarded even when it is unchanged.
            set
            {
                if (this.seekBarImp.Max != value)
                {
                    this.seekBarImp.Max = value;
                }
            }
        }

        public int Value
        {
            get => this.seekBarImp.Value;
            set => this.seekBarImp.Value = value;
        }

        /// <summary>
        /// Creates the property implementor as the public constructors do, but with the subclass's
        /// style implementor type.
        /// </summary>
        protected SeekBarElement(Type styleImpType, IUIElementStyleProxy style)
            : base(styleImpType, style)
        {
            this.CreateImplementor(styleImpType, style);
        }

        /// <summary>
        /// Cast again on each access from the base StyleImplementor; a subclass passing a type that
        /// is not ISeekBarStyleImplementor breaks every style property below.
        /// </summary>
        private ISeekBarStyleImplementor SeekBarStyleImp => (ISeekBarStyleImplementor)StyleImplementor;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.seekBarImp?.Dispose();
                this.seekBarImp = null;
            }

            base.Dispose(disposing);
        }

        private void CreateImplementor(Type elementType, IUIElementStyleProxy style)
        {
            this.seekBarImp = PropertyImplementorFactory.Instance.MakeProperty<ISeekBarPropertyImp>(this);
        }

        public void SetStartTrackingTouchAction(Action<object, int> action)
        {
            this.seekBarImp.SetStartTrackingTouchAction(action);
        }

        public void SetStopTrackingTouchAction(Action<object, int> action)
        {
            this.seekBarImp.SetStopTrackingTouchAction(action);
        }

        public void SetProgressChangedAction(Action<object, int, bool> action)
        {
            this.seekBarImp.SetProgressChangedAction(action);
        }

        public bool ShowScrubber
        {
            get => this.seekBarImp.ShowScrubber;
            set => this.seekBarImp.ShowScrubber = value;
        }

        /// <summary>
        /// Queries the implementor on each call, so the result reflects the current touch state
        /// rather than a cached flag.
        /// </summary>
        public bool IsTrackingTouch()
        {
            return this.seekBarImp.IsTrackingTouch();
        }

        public bool EnableTouch
        {
            get => this.seekBarImp.EnableTouch;
            set => this.seekBarImp.EnableTouch = value;
        }

        /// <summary>
        /// Track colours, BarHeight and ScrubberSize are style values, unlike the property
        /// implementor members above, so they follow the style implementor's handling.
        /// </summary>
        public Color MinimumTrackColor
        {
            get => this.SeekBarStyleImp.MinimumTrackColor;
            set => this.SeekBarStyleImp.MinimumTrackColor = value;
        }

        public Color MaximumTrackColor
        {
            get
            {
                return this.SeekBarStyleImp.MaximumTrackColor;
            }
            set
            {
                this.SeekBarStyleImp.MaximumTrackColor = value;
            }
        }

        public Color BufferingTrackColor
        {
            get
            {
                return this.SeekBarStyleImp.BufferingTrackColor;
            }
            set
            {
                this.SeekBarStyleImp.BufferingTrackColor = value;
            }
        }

        public int BarHeight
        {
            get
            {
                return this.SeekBarStyleImp.BarHeight;
            }

            set
            {
                this.SeekBarStyleImp.BarHeight = value;
            }
        }

        public int ScrubberSize
        {
            get
            {
                return this.SeekBarStyleImp.ScrubberSize;
            }
            set
            {
                this.SeekBarStyleImp.ScrubberSize = value;
            }
        }
    }
}
