/*
 * Text input element that splits its members between two per-element implementors. Content and
 * callbacks (text, hint, return action, text width and the change listener) go to the edit text
 * property implementor made in the constructor. Font, colors, keyboard and line settings go to the
 * style implementor that the base element builds for the IEditTextStyleImplementor type. Setting a
 * style-backed property changes only this element's style implementor, not the shared Style proxy
 * it started from.
 */
using System;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Text input: the text, hint and callbacks go to the edit text implementor, the look and
    /// keyboard settings to the edit text style implementor.
    /// </summary>
    public class EditTextElement : UIElement, IEditTextElement
    {
        /// <summary>
        /// The starting style for every element built with the parameterless constructor.
        /// </summary>
        public static EditTextElementStyle Style { get; } = new EditTextElementStyle();

        private IEditTextPropertyImp editTextImp;

        public EditTextElement() : this(Style)
        {
        }

        /// <summary>
        /// Whatever proxy is passed, the style implementor type stays IEditTextStyleImplementor,
        /// and the EditTextStyleImp cast depends on that.
        /// </summary>
        public EditTextElement(IUIElementStyleProxy style) : base(typeof(IEditTextStyleImplementor), style)
        {
            editTextImp = PropertyImplementorFactory.Instance.MakeProperty<IEditTextPropertyImp>(this);
        }

        public bool AdjustFontSizeToWidth
        {
            get => EditTextStyleImp.AdjustFontSizeToWidth;
            set => EditTextStyleImp.AdjustFontSizeToWidth = value;
        }

        public bool AllCaps
        {
            get => EditTextStyleImp.AllCaps;
            set => EditTextStyleImp.AllCaps = value;
        }

        public bool AllowOnlyAlphanumericCharacters
        {
            get => EditTextStyleImp.AllowOnlyAlphanumericCharacters;
            set => EditTextStyleImp.AllowOnlyAlphanumericCharacters = value;
        }

        public Font Font
        {
            get => EditTextStyleImp.Font;
            set => EditTextStyleImp.Font = value;
        }

        /// <summary>
        /// The hint text is content, so it lives in the edit text implementor, while HintColor
        /// below lives in the style implementor.
        /// </summary>
        public string Hint
        {
            get => editTextImp.Hint;
            set => editTextImp.Hint = value;
        }

        public Color HintColor
        {
            get => EditTextStyleImp.HintColor;
            set => EditTextStyleImp.HintColor = value;
        }

        public KeyboardAppearance KeyboardAppearance
        {
            get => EditTextStyleImp.KeyboardAppearance;
            set => EditTextStyleImp.KeyboardAppearance = value;
        }

        public KeyboardReturnType KeyboardReturnType
        {
            get => EditTextStyleImp.KeyboardReturnType;
            set => EditTextStyleImp.KeyboardReturnType = value;
        }

        public KeyboardType KeyboardType
        {
            get => EditTextStyleImp.KeyboardType;
            set => EditTextStyleImp.KeyboardType = value;
        }

        public LineBreak LineBreak
        {
            get => EditTextStyleImp.LineBreak;
            set => EditTextStyleImp.LineBreak = value;
        }

        public int LineBreakPosition
        {
            get => EditTextStyleImp.LineBreakPosition;
            set => EditTextStyleImp.LineBreakPosition = value;
        }

        public int Lines
        {
            get => EditTextStyleImp.Lines;
            set => EditTextStyleImp.Lines = value;
        }

        public int MaxCharacter
        {
            get => EditTextStyleImp.MaxCharacter;
            set => EditTextStyleImp.MaxCharacter = value;
        }

        public float MinimumScalingFactor
        {
            get => EditTextStyleImp.MinimumScalingFactor;
            set => EditTextStyleImp.MinimumScalingFactor = value;
        }

        public Action OnReturnAction
        {
            get => editTextImp.OnReturnAction;
            set => editTextImp.OnReturnAction = value;
        }

        public string Text
        {
            get => editTextImp.Text;
            set => editTextImp.Text = value;
        }

        public TextAlignment TextAlignment
        {
            get => EditTextStyleImp.TextAlignment;
            set => EditTextStyleImp.TextAlignment = value;
        }

        public Color TextColor
        {
            get => EditTextStyleImp.TextColor;
            set => EditTextStyleImp.TextColor = value;
        }

        /// <summary>
        /// Read-only value reported by the edit text implementor, not by the style.
        /// </summary>
        public int TextWidth => editTextImp.TextWidth;

        /// <summary>
        /// The callback takes the new text as a string and is stored by the implementor, not by
        /// this element.
        /// </summary>
        public void SetAfterTextChanged(Action<string> editAction)
        {
            editTextImp.SetAfterTextChanged(editAction);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Released before the base call; afterwards Text, Hint, OnReturnAction, TextWidth
                // and SetAfterTextChanged throw NullReferenceException.
                editTextImp?.Dispose();
                editTextImp = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The cast is made on every access. It holds because the base was given the
        /// IEditTextStyleImplementor type, and it would throw InvalidCastException if
        /// StyleImplementor were of another type.
        /// </summary>
        private IEditTextStyleImplementor EditTextStyleImp => (IEditTextStyleImplementor) StyleImplementor;
    }
}
