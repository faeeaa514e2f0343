/*
 * Wraps a text label. Plain text and attributed text each go through their own property
 * implementor, made for this instance by PropertyImplementorFactory. Font, color, alignment, line
 * breaking and scaling go through the base StyleImplementor, cast to ITextStyleImplementor. Both
 * public constructors pass typeof(ITextStyleImplementor). A subclass that calls the protected
 * constructor must still end up with a StyleImplementor of that type, or every style property
 * fails.
 */
using System;

using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class TextElement : UIElement, ITextElement
    {
        /// <summary>
        /// Not readonly, and the parameterless constructor reads it only at construction time.
        /// Reassigning it changes the style of elements built afterwards, not of elements that
        /// already exist.
        /// </summary>
        public static TextElementStyle Style = new TextElementStyle();

        public int TextWidth => textImp.TextWidth;

        public bool AdjustFontSizeToWidth
        {
            get => TextStyleImp.AdjustFontSizeToWidth;
            set => TextStyleImp.AdjustFontSizeToWidth = value;
        }

        public AttributedText AttributedText
        {
            set
            {
                // The setter has no getter. These four layout values are read before the
                // assignment so the lines below can write them back.
                LineBreak lineBreak = this.LineBreak;
                int lineBreakPosition = this.LineBreakPosition;
                int lines = this.Lines;
                TextAlignment textAlignment = this.TextAlignment;

                attributedTextImp.AttributedText = value;

                // Restored after the new text is applied so the label keeps its layout;
                // LineBreakPosition is written before LineBreak because its setter forces LineBreak
                // to None.
                this.LineBreakPosition = lineBreakPosition;
                this.LineBreak = lineBreak;
                this.Lines = lines;
                this.TextAlignment = textAlignment;
            }
        }

        public Font Font
        {
            get => TextStyleImp.Font;
            set => TextStyleImp.Font = value;
        }

        public LineBreak LineBreak
        {
            get => TextStyleImp.LineBreak;
            set => TextStyleImp.LineBreak = value;
        }
        public int LineBreakPosition
        {
            get => TextStyleImp.LineBreakPosition;
            // Clears LineBreak to None before storing the position. For example, setting
            // LineBreakPosition to 20 leaves LineBreak as None, so LineBreak must be set again
            // afterwards to keep a break mode.
            set
            {
                LineBreak = LineBreak.None;
                TextStyleImp.LineBreakPosition = value;
            }
        }
        public int Lines
        {
            get => TextStyleImp.Lines;
            set => TextStyleImp.Lines = value;
        }

        public float MinimumScalingFactor
        {
            get => TextStyleImp.MinimumScalingFactor;
            set => TextStyleImp.MinimumScalingFactor = value;
        }

        public string Text
        {
            get => textImp.Text;
            set => textImp.Text = value;
        }

        public TextAlignment TextAlignment
        {
            get => TextStyleImp.TextAlignment;
            set => TextStyleImp.TextAlignment = value;
        }

        public Color TextColor
        {
            get => TextStyleImp.TextColor;
            set => TextStyleImp.TextColor = value;
        }

        public TextElement() : base(typeof(ITextStyleImplementor), Style)
        {
            textImp = PropertyImplementorFactory.Instance.MakeProperty<ITextPropertyImp>(this);
            attributedTextImp = PropertyImplementorFactory.Instance.MakeProperty<IAttributedTextPropertyImp>(this);
        }
        public TextElement(IUIElementStyleProxy style) : base(typeof(ITextStyleImplementor), style)
        {
            textImp = PropertyImplementorFactory.Instance.MakeProperty<ITextPropertyImp>(this);
            attributedTextImp = PropertyImplementorFactory.Instance.MakeProperty<IAttributedTextPropertyImp>(this);
        }

        /// <summary>
        /// TextStyleImp casts StyleImplementor on every style access, so the type chosen here must
        /// lead to an ITextStyleImplementor.
        /// </summary>
        protected TextElement(Type styleImpType, IUIElementStyleProxy style) : base(styleImpType, style)
        {
            textImp = PropertyImplementorFactory.Instance.MakeProperty<ITextPropertyImp>(this);
            attributedTextImp = PropertyImplementorFactory.Instance.MakeProperty<IAttributedTextPropertyImp>(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                textImp?.Dispose();
                textImp = null;
                
                // After disposal both fields are null, so Text, TextWidth and the AttributedText
                // setter throw NullReferenceException.
                attributedTextImp?.Dispose();
                attributedTextImp = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The explicit cast runs on every access and throws InvalidCastException if
        /// StyleImplementor does not implement ITextStyleImplementor.
        /// </summary>
        private ITextStyleImplementor TextStyleImp => (ITextStyleImplementor)StyleImplementor;

        ITextPropertyImp textImp;
        IAttributedTextPropertyImp attributedTextImp;
    }
}
