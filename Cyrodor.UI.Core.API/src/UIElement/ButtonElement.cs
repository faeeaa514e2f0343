/*
 * Exposes a button whose text content and text styling travel by two separate routes: Text goes to
 * a text property implementor made by the property factory, while font, colours, alignment, line
 * breaking and scaling go to the style implementor the base UIElement holds. Each constructor
 * picks the style implementor type and style proxy handed to the base, with the shared static
 * Style as the default, and builds its own text implementor. Dispose releases that text
 * implementor before the base cleanup runs.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    using Graphic;
    using Property.Interface;
    using Property.Interface.Implementor;
    using Style;
    using Style.Interface;
    using Style.Interface.Implementor;
    using System;
    using Factory;

    public class ButtonElement : UIElement, IButtonElement
    {
        /// <summary>
        /// One style instance shared by every ButtonElement made with the parameterless
        /// constructor.
        /// </summary>
        public static ButtonElementStyle Style { get; } = new ButtonElementStyle();

        private ITextPropertyImp textImp;

        /// <summary>
        /// The cast assumes the base built its style implementor from the type passed to it, so any
        /// type given to the protected constructor must implement IButtonStyleImplementor or every
        /// styled property throws InvalidCastException.
        /// </summary>
        private IButtonStyleImplementor ButtonStyleImp
        {
            get
            {
                return (IButtonStyleImplementor) this.StyleImplementor;
            }
        }

        public bool AdjustFontSizeToWidth
        {
            get
            {
                return this.ButtonStyleImp.AdjustFontSizeToWidth;
            }

            set
            {
                this.ButtonStyleImp.AdjustFontSizeToWidth = value;
            }
        }

        public Font Font
        {
            get
            {
                return this.ButtonStyleImp.Font;
            }

            set
            {
                this.ButtonStyleImp.Font = value;
            }
        }

        public LineBreak LineBreak
        {
            get
            {
                return this.ButtonStyleImp.LineBreak;
            }

            set
            {
                this.ButtonStyleImp.LineBreak = value;
            }
        }

        public int LineBreakPosition
        {
            get
            {
                return this.ButtonStyleImp.LineBreakPosition;
            }

            // Setting a position always forces LineBreak to None first, so reading LineBreak
            // afterwards gives None whatever mode was set before.
            set
            {
                this.LineBreak = LineBreak.None;
                this.ButtonStyleImp.LineBreakPosition = value;
            }
        }

        public int Lines
        {
            get
            {
                return this.ButtonStyleImp.Lines;
            }

            set
            {
                this.ButtonStyleImp.Lines = value;
            }
        }

        public float MinimumScalingFactor
        {
            get
            {
                return this.ButtonStyleImp.MinimumScalingFactor;
            }

            set
            {
                this.ButtonStyleImp.MinimumScalingFactor = value;
            }
        }

        /// <summary>
        /// Text is read and written through the text property implementor rather than the style
        /// implementor.
        /// </summary>
        public string Text
        {
            get
            {
                return this.textImp.Text;
            }

            set
            {
                this.textImp.Text = value;
            }
        }

        public TextAlignment TextAlignment
        {
            get
            {
                return this.ButtonStyleImp.TextAlignment;
            }

            set
            {
                this.ButtonStyleImp.TextAlignment = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return this.ButtonStyleImp.TextColor;
            }

            set
            {
                this.ButtonStyleImp.TextColor = value;
            }
        }

        public ButtonElement()
            : base(typeof(IButtonStyleImplementor), Style, null)
        {
            this.textImp = PropertyImplementorFactory.Instance.MakeProperty<ITextPropertyImp>(this);
        }

        public ButtonElement(IUIElementStyleProxy style)
            : base(typeof(IButtonStyleImplementor), style, null)
        {
            this.textImp = PropertyImplementorFactory.Instance.MakeProperty<ITextPropertyImp>(this);
        }

        public void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            this.ButtonStyleImp.SetBackgroundColorForState(backgroundColor, state);
        }

        public void SetTextColorForState(Color textColor, ControlElementState state)
        {
            this.ButtonStyleImp.SetTextColorForState(textColor, state);
        }

        /// <summary>
        /// Lets a subclass supply its own style implementor type and style proxy while still
        /// getting the text implementor.
        /// </summary>
        protected ButtonElement(Type styleImpType, IUIElementStyleProxy style)
            : base(styleImpType, style, null)
        {
            this.textImp = PropertyImplementorFactory.Instance.MakeProperty<ITextPropertyImp>(this);
        }

        protected override void Dispose(bool disposing)
        {
            // The text implementor is released only on explicit disposal and is nulled so a second
            // call skips it; the base cleanup runs in either case.
            if (disposing)
            {
                if (null != this.textImp)
                {
                    this.textImp.Dispose();
                    this.textImp = null;
                }
            }

            base.Dispose(disposing);
        }
    } // end class
}
